/*
 * Plays keyframed 2D animations on the child objects of a "Parts" transform, using data imported
 * from Flash. Named track lists are registered with AddAnimation and loaded into one reusable
 * DTFlashAnimation when played. Each Update turns scaled elapsed time into a frame count at 30
 * frames per second. UpdateAnimationForward then advances each track's current and next keyframe
 * and dispatches their events, and UpdateParts interpolates position, rotation, scale and alpha
 * onto the matching parts and hides the rest. An event handler may start or stop an animation in
 * the middle of this; m_bAnimChanged tells the loops to stop using the old state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class DTFlashAnimator : DTMonoBehaviour
{
	[NonSerialized]
	static public string Event_AnimEnded = "Event_AnimEnded";
	[NonSerialized]
	static public string Event_AnimEvent = "Event_AnimEvent";
	/// <summary>
	/// Gap between the base draw layers of consecutive tracks in managed mode.
	/// </summary>
	[NonSerialized]
	static public int DrawLayerSpread = 10000;

	/// <summary>
	/// Flash positions are multiplied by this value divided by 1000, so with 1 a Flash x of 500
	/// becomes a local x of 0.5.
	/// </summary>
	public float m_fFlashToUnityScale = 1;
	/// <summary>
	/// Multiplies Time.deltaTime: 2 plays twice as fast and 0 freezes time while still counting as
	/// playing.
	/// </summary>
	public float m_fAnimationSpeed = 1;

	public string m_szDefaultAnim;
	public bool m_bLoopAnim = true;
   	public bool m_bResetAnimOnActivate;

	/// <summary>
	/// When true, tracks are ordered by PackedSprite draw layers; when false, by local z spaced
	/// m_fNonManagedSpread apart.
	/// </summary>
	public bool m_bIsManaged = true;
	public float m_fNonManagedSpread = 5;
	public bool m_b2D = false;

	private Transform m_Parts;
	/// <summary>
	/// m_AllParts and m_AllNamedParts are parallel lists: index i in one matches index i in the
	/// other, and RemoveParts depends on that.
	/// </summary>
	private List<object> m_AllParts;
	private Hashtable m_NamedParts;
	private List<object> m_AllNamedParts;
	/// <summary>
	/// Rebuilt on every UpdateParts call; it holds the unique names posed this pass.
	/// </summary>
	private Hashtable m_ActiveParts;
	private Hashtable m_Anims = new Hashtable();
	private string m_szCurrentAnim;
	private DTFlashAnimation m_CurrentAnim;
	/// <summary>
	/// Scaled seconds since the animation started; m_fTime is the same span in whole frames,
	/// rounded up.
	/// </summary>
	private float m_fCummulativeTime;
	private float m_fTime;
	/// <summary>
	/// Cleared at the top of Update and set by PlayAnimFromData and StopAnim, so Update can tell
	/// that an event handler changed the animation during this tick.
	/// </summary>
	private bool m_bAnimChanged;
	private bool m_bPlaying;

	private DTFlashAnimationEvent m_AnimEvent;
	private DTEvent m_AnimEndedEvent;

	public override void Awake()
	{
		// pick up animated parts
		m_Parts = transform.Find("Parts");
		InitAnimatedParts();

		// temporary animation for working with live datas
		m_CurrentAnim = (DTFlashAnimation)ScriptableObject.CreateInstance(typeof(DTFlashAnimation));
	}

	/// <summary>
	/// Must run before AddParts or any playback, because it creates the tables those use.
	/// </summary>
	public virtual void InitAnimatedParts()
	{
		m_NamedParts = new Hashtable();
		m_AllNamedParts = new List<object>();
		m_AllParts = new List<object>();
		AddParts(m_Parts);
		m_ActiveParts = new Hashtable();

		m_AnimEvent = new DTFlashAnimationEvent();
		m_AnimEndedEvent = new DTEvent();
		m_AnimEndedEvent.Init(Event_AnimEnded);
	}

	/// <summary>
	/// Duplicate object names get suffixes, so three parts named "Arm" are stored as "Arm", "Arm_2"
	/// and "Arm_3". UpdateParts uses the same scheme to send several tracks with one object name to
	/// different parts. Only the table keys change; the GameObject names stay the same.
	/// </summary>
	public virtual void AddParts(Transform parts)
	{
		foreach (Transform part in parts)
		{
			string szName = part.gameObject.name;

			// part names can be duplicated, renaming named parts
			string szActualName = szName;
			int iDuplicateNumber = 1;
			while (m_NamedParts.ContainsKey(szActualName))
			{
				iDuplicateNumber += 1;
				szActualName = szName + "_" + iDuplicateNumber;
			}
			m_NamedParts[szActualName] = part.gameObject.GetComponent(typeof(DTFlashAnimationPart)) as DTFlashAnimationPart;
			m_AllNamedParts.Add(szActualName);
			m_AllParts.Add(part);

			// move parts out of sight by default
			part.position = new Vector3(-9999, part.position.y, part.position.z);
		}

		// define parent part for all parts that are not a child already
		for (int iParts = 0; iParts < m_AllParts.Count; iParts++)
		{
			Transform part = m_AllParts[iParts] as Transform;
			// Parts passed in from another transform are reparented under m_Parts, so that all
			// parts share one local space.
			if (part.parent != m_Parts)
			{
				part.parent = m_Parts;
			}
		}
	}

	/// <summary>
	/// Each part is found by a linear search, and removing it at the same index in both lists keeps
	/// them parallel. Only the first match is removed, and parts that are not found are ignored.
	/// </summary>
	public virtual void RemoveParts(List<object> parts, bool bDestroy)
	{
		for (int iParts = 0; iParts < parts.Count; iParts++)
		{
			Transform part = parts[iParts] as Transform;
			for (int i = 0; i < m_AllNamedParts.Count; i++)
			{
				Transform currentPart = (Transform)m_AllParts[i];
				if (currentPart == part)
				{
					m_AllParts.RemoveAt(i);

					string szActualName = (string)m_AllNamedParts[i];
					m_AllNamedParts.RemoveAt(i);
					m_NamedParts.Remove(szActualName);

					if (bDestroy)
					{
						TryDestroyMaterialRecursively(part.transform);
						Destroy(part.gameObject);
					}
					break;
				}
			}
		}
	}

	public override void OnEnable()
	{
	   if (m_bResetAnimOnActivate)
	      StartDefaultAnim();
	}

	public override void Start()
	{
			StartDefaultAnim();
	}

	public virtual void StartDefaultAnim()
	{
		// An empty name, or one that is not registered yet, does nothing. An animation added after
		// Start will only play by default if this method is called again.
		if (m_szDefaultAnim != string.Empty)
		{
			if (m_Anims.ContainsKey(m_szDefaultAnim))
			{
				PlayAnim(m_szDefaultAnim);
			}
		}
	}

	public virtual void AddAnimation(string szAnimName, List<string> trackDatas)
	{
		// Hashtable.Add throws if the name is already registered. Copying the list keeps later
		// changes to the caller's list out of the stored data.
		m_Anims.Add(szAnimName, new List<object>(trackDatas));
	}

	public virtual string GetCurrentAnim()
	{
		return m_szCurrentAnim;
	}

	public virtual void PlayAnim(string szName)
	{
		// Only the object's own active flag is checked; while it is inactive, play requests are
		// dropped rather than queued.
		if (!gameObject.activeSelf)
		{
			return;
		}

		if (m_Anims.ContainsKey(szName))
		{
			List<object> trackDatas = m_Anims[szName] as List<object>;
			PlayAnimFromData(szName, trackDatas);
		}
	}

	/// <summary>
	/// The order matters. The data is loaded first, then time is cleared, ResetAnim selects the
	/// frames at time 0, their events fire, and UpdateParts poses the parts at once so the first
	/// rendered frame is correct. The flag is set last so that an Update currently dispatching an
	/// event stops working on the old animation.
	/// </summary>
	public virtual void PlayAnimFromData(string szName, List<object> animData)
	{
		if (!gameObject.activeSelf)
		{
			return;
		}

		m_szCurrentAnim = szName;

		m_CurrentAnim.LoadData(animData);
		m_fCummulativeTime = 0;
		m_fTime = 0;

		ResetAnim();
		TriggerInitialEvents();
		UpdateParts();

		m_bAnimChanged = true;
		m_bPlaying = true;
	}

	/// <summary>
	/// Parts keep their current pose and time is kept, so ResumeAnim continues from the same frame.
	/// </summary>
	public virtual void StopAnim()
	{
		m_bPlaying = false;
		m_bAnimChanged = true;
	}

	public virtual void StopAnimRecursively()
	{
		StopAnimRecursively(transform);
	}

	/// <summary>
	/// Visits this transform and every descendant, stopping each animator found.
	/// </summary>
	public virtual void StopAnimRecursively(Transform transform)
	{
		DTFlashAnimator animator = transform.GetComponent(typeof(DTFlashAnimator)) as DTFlashAnimator;
		if (animator)
		{
			animator.StopAnim();
		}

		foreach (Transform child in transform)
		{
			StopAnimRecursively(child);
		}
	}

	public virtual void ResetAnimRecursively()
	{
		ResetAnimRecursively(transform);
	}

	public virtual void ResetAnimRecursively(Transform transform)
	{
		DTFlashAnimator animator = transform.GetComponent(typeof(DTFlashAnimator)) as DTFlashAnimator;
		if (animator)
		{
			animator.ResetAnim();
		}

		foreach (Transform child in transform)
		{
			ResetAnimRecursively(child);
		}
	}

	public virtual void ResumeAnim()
	{
		m_bPlaying = true;
	}

	/// <summary>
	/// A track's first keyframe becomes current only if it starts at time 0. With keyframes at 0,
	/// 10 and 20, current is index 0 and next is the frame at 10. With keyframes at 5 and 10, the
	/// track stays at -1 and null until UpdateAnimationForward reaches time 5.
	/// </summary>
	public virtual void ResetAnim()
	{
		DTFlashAnimationKeyFrame keyFrame = null;

		for (int i = 0; i < m_CurrentAnim.m_Tracks.Count; i++)
		{
			DTFlashAnimationTrack track = (DTFlashAnimationTrack)m_CurrentAnim.m_Tracks[i];
			track.m_iCurrentFrame = -1;
			track.m_CurrentFrame = null;
			track.m_NextFrame = null;

			if (track.m_KeyFrames.Count > 0)
			{
				keyFrame = track.m_KeyFrames[0] as DTFlashAnimationKeyFrame;
				if (keyFrame.m_fTime == 0)
				{
					track.m_iCurrentFrame = 0;
					track.m_CurrentFrame = keyFrame;
				}

				if (track.m_iCurrentFrame != -1 && track.m_iCurrentFrame < track.m_KeyFrames.Count - 1)
				{
					keyFrame = track.m_KeyFrames[track.m_iCurrentFrame + 1] as DTFlashAnimationKeyFrame;
					track.m_NextFrame = keyFrame;
				}
			}
		}
	}

	/// <summary>
	/// UpdateAnimationForward fires events only when it moves into a frame, so the events of frames
	/// that ResetAnim made current at time 0 are fired here.
	/// </summary>
	public virtual void TriggerInitialEvents()
	{
		int iNumTracks = m_CurrentAnim.m_Tracks.Count;
		for (int i = 0; i < iNumTracks; i++)
		{
			DTFlashAnimationTrack track = (DTFlashAnimationTrack)m_CurrentAnim.m_Tracks[i];
			if (track.m_CurrentFrame && track.m_CurrentFrame.m_Events != null && track.m_CurrentFrame.m_Events.Count > 0)
			{
				for (int j = 0; j < track.m_CurrentFrame.m_Events.Count; j++)
				{
					string szEventName = track.m_CurrentFrame.m_Events[j] as string;
					DispatchAnimEvent(szEventName);
				}
			}
		}
	}

	public override void Update()
	{
		m_bAnimChanged = false;

		if (m_CurrentAnim && m_bPlaying)
		{
			float deltaTime = Time.deltaTime * m_fAnimationSpeed;

			m_fCummulativeTime += deltaTime;
			// .033333335 seconds is one frame at 30 fps. For example, 0.05 seconds gives 1.5,
			// which rounds up to frame 2. Any positive time is therefore at least frame 1.
			m_fTime = Mathf.Ceil(m_fCummulativeTime / .033333335f);

			// if the end, back to start
			UpdateAnimationForward();

			// Duration is in frames. The ended event fires on every pass, looping or not. When
			// looping, the duration is subtracted from both counters so the overshoot carries
			// over: frame 31 of a 30-frame animation becomes frame 1, and the same 1 second comes
			// off the seconds counter. The wrap is skipped if a handler already changed the
			// animation.
			if (m_fTime >= m_CurrentAnim.m_fDuration)
			{
				m_bPlaying = m_bLoopAnim;
				DispatchEvent(m_AnimEndedEvent);

				if (!m_bAnimChanged && m_bLoopAnim)
				{
					m_fCummulativeTime -= (m_CurrentAnim.m_fDuration * .033333335f);
					m_fTime -= m_CurrentAnim.m_fDuration;
					ResetAnim();
					TriggerInitialEvents();
					UpdateAnimationForward();
				}
			}

			// If a handler started another animation, PlayAnimFromData has already posed the
			// parts. If it stopped the animation, the parts keep their last pose.
			if (!m_bAnimChanged)
			{
				UpdateParts();
			}
		}
	}

	/// <summary>
	/// The while loop goes through every keyframe passed this tick, so a long frame that skips
	/// several keyframes still fires each one's events in order. The method returns at once when an
	/// event changes the animation, and the remaining tracks are left unadvanced.
	/// </summary>
	public virtual void UpdateAnimationForward()
	{
		int iNumTracks = m_CurrentAnim.m_Tracks.Count;
		for (int i = 0; i < iNumTracks; i++)
		{
			DTFlashAnimationTrack track = (DTFlashAnimationTrack)m_CurrentAnim.m_Tracks[i];

			// initial keyframes
			if (!track.m_CurrentFrame)
			{
				DTFlashAnimationKeyFrame keyFrame = track.m_KeyFrames[0] as DTFlashAnimationKeyFrame;
				if (m_fTime >= keyFrame.m_fTime)
				{
					track.m_iCurrentFrame = 0;
					track.m_CurrentFrame = keyFrame;

					if (track.m_CurrentFrame.m_Events != null && track.m_CurrentFrame.m_Events.Count > 0)
					{
						for (int j = 0; j < track.m_CurrentFrame.m_Events.Count; j++)
						{
							DispatchAnimEvent(track.m_CurrentFrame.m_Events[j] as string);
							if (m_bAnimChanged) return;
						}
					}
				}

				if (track.m_iCurrentFrame != -1 && track.m_iCurrentFrame < track.m_KeyFrames.Count - 1)
				{
					keyFrame = track.m_KeyFrames[track.m_iCurrentFrame + 1] as DTFlashAnimationKeyFrame;
					track.m_NextFrame = keyFrame;
				}
			}

			// all consecutive keyframes
			while (track.m_NextFrame && m_fTime >= track.m_NextFrame.m_fTime)
			{
				track.m_iCurrentFrame += 1;
				track.m_CurrentFrame = (DTFlashAnimationKeyFrame)track.m_KeyFrames[track.m_iCurrentFrame];

				if (track.m_iCurrentFrame < track.m_KeyFrames.Count - 1)
				{
					track.m_NextFrame = (DTFlashAnimationKeyFrame)track.m_KeyFrames[track.m_iCurrentFrame + 1];
				}
				else
				{
					// discard this track, it's already ended
					track.m_NextFrame = null;
				}

				// frame event
				if (track.m_CurrentFrame.m_Events != null && track.m_CurrentFrame.m_Events.Count > 0)
				{
					for (int j = 0; j < track.m_CurrentFrame.m_Events.Count; j++)
					{
						DispatchAnimEvent(track.m_CurrentFrame.m_Events[j] as string);
						if (m_bAnimChanged) return;
					}
				}
			}
		}
	}

	/// <summary>
	/// Only tracks whose current keyframe names an object pose anything. A part with no m_Transform
	/// is skipped before it is recorded, so the loop at the end hides it.
	/// </summary>
	public virtual void UpdateParts()
	{
		m_ActiveParts.Clear();

		int iNumTracks = m_CurrentAnim.m_Tracks.Count;
		for (int i = 0; i < iNumTracks; i++)
		{
			DTFlashAnimationTrack track = m_CurrentAnim.m_Tracks[i] as DTFlashAnimationTrack;
			if (track.m_CurrentFrame && track.m_CurrentFrame.m_szObjectName != string.Empty)
			{
				int iDuplicateNumber = 1;
				string szActualName = track.m_CurrentFrame.m_szObjectName;
				string szTarget = szActualName;
				DTFlashAnimationPart part = m_NamedParts[szTarget] as DTFlashAnimationPart;
				// If a second track names "Arm" in the same pass, "Arm" is already active, so
				// "Arm_2" is tried next. When no further part exists, part becomes null and the
				// track is skipped.
				while (part != null && m_ActiveParts.ContainsKey(szTarget))
				{
					iDuplicateNumber += 1;
					szTarget = szActualName + "_" + iDuplicateNumber;
					part = m_NamedParts[szTarget] as DTFlashAnimationPart;
				}

				if (part)
				{
					if (!part.m_Transform)
					{
						// parts just need transform
						continue;
					}

					if (!part.gameObject.activeSelf)
					{
						part.gameObject.SetActive(true);
					}

					m_ActiveParts[szTarget] = part;

					if (m_bIsManaged)
					{
						// With 3 tracks and a spread of 10000, tracks 0, 1 and 2 get base layers
						// 30000, 20000 and 10000, so earlier tracks get higher layers.
						int drawLayer = m_CurrentAnim.m_Tracks.Count * DrawLayerSpread - i * DrawLayerSpread;
						SetDrawLayerRecursively(part.m_Transform, drawLayer, 0);
					}
					else
					{
						float z = i * m_fNonManagedSpread;
						part.m_Transform.localPosition = new Vector3(part.m_Transform.localPosition.x, part.m_Transform.localPosition.y, z);
					}

					Vector2 vPosition = GetPosition(track);
					float fRotation = GetRotation(track);
					Vector2 vScale = GetScale(track);
					float fAlpha = GetAlpha(track);

					Vector3 localPosition = part.m_Transform.localPosition;
					// x and y are replaced, while z keeps the value set just above in non-managed
					// mode.
					localPosition.x = vPosition.x * (m_fFlashToUnityScale / 1000);
					localPosition.y = vPosition.y * (m_fFlashToUnityScale / 1000);
					part.m_Transform.localPosition = localPosition;

					Quaternion rotation = part.m_Transform.localRotation;
					// Only the z rotation comes from the data; any x or y rotation is discarded.
					rotation.eulerAngles = new Vector3(0, 0, fRotation);
					part.m_Transform.localRotation = rotation;

					Vector3 localScale = part.m_Transform.localScale;
					localScale.x = vScale.x;
					localScale.y = vScale.y;
					part.m_Transform.localScale = localScale;

					SetAlphaRecursively(part, fAlpha);
				}
			}
		}

		// whatever wasn't activated, disable gameObject
		int iNumNamedParts = m_AllNamedParts.Count;
		for (int i = 0; i < iNumNamedParts; i++)
		{
			string szName = m_AllNamedParts[i] as string;
			if (!m_ActiveParts.ContainsKey(szName))
			{
				DTFlashAnimationPart part = m_NamedParts[szName] as DTFlashAnimationPart;
				if (part.gameObject.activeSelf)
				{
					part.gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// iDrawLayer keeps adding up across siblings, so each child's offset is added on top of those
	/// of the siblings before it. In 2D mode a child at z -0.05 adds 5. Otherwise each child adds
	/// its depth: direct children of a part add 0, and the children one level below add 1 each.
	/// </summary>
	public virtual void SetDrawLayerRecursively(Transform parent, int iDrawLayer, int iDepth)
	{
		PackedSprite spt = parent.GetComponent(typeof(PackedSprite)) as PackedSprite;
		if (spt && spt.managed && spt.manager)
		{
			spt.SetDrawLayer(iDrawLayer);
		}

		foreach (Transform child in parent)
		{
			if (m_b2D)
			{
				iDrawLayer += (int)Mathf.Round(-child.localPosition.z * 100);
			}
			else
			{
				iDrawLayer += iDepth;
			}
			SetDrawLayerRecursively(child, iDrawLayer, iDepth + 1);
		}
	}

	/// <summary>
	/// Linear interpolation with t = (time - current time) / (next time - current time). With
	/// current x 0 at frame 10 and next x 100 at frame 20, frame 15 gives t 0.5 and x 50. The
	/// current values are held when there is no next frame or the next frame names no object.
	/// </summary>
	public virtual Vector2 GetPosition(DTFlashAnimationTrack track)
	{
		Vector2 vPosition =
				(!track.m_NextFrame ||
						track.m_NextFrame.m_szObjectName == string.Empty) ?
				new Vector2(track.m_CurrentFrame.m_fPosX, track.m_CurrentFrame.m_fPosY) :
				new Vector2((1 - ((m_fTime - track.m_CurrentFrame.m_fTime) / (track.m_NextFrame.m_fTime - track.m_CurrentFrame.m_fTime))) * track.m_CurrentFrame.m_fPosX +
				((m_fTime - track.m_CurrentFrame.m_fTime) / (track.m_NextFrame.m_fTime - track.m_CurrentFrame.m_fTime)) * track.m_NextFrame.m_fPosX,
				(1 - ((m_fTime - track.m_CurrentFrame.m_fTime) / (track.m_NextFrame.m_fTime - track.m_CurrentFrame.m_fTime))) * track.m_CurrentFrame.m_fPosY +
				((m_fTime - track.m_CurrentFrame.m_fTime) / (track.m_NextFrame.m_fTime - track.m_CurrentFrame.m_fTime)) * track.m_NextFrame.m_fPosY);
		return vPosition;
	}

	/// <summary>
	/// DeltaAngle takes the shortest signed difference. From 350 to 10 that is +20, so halfway
	/// gives 360, which is the same as 0, instead of turning back through 180.
	/// </summary>
	public virtual float GetRotation(DTFlashAnimationTrack track)
	{
		float fRotation =
				(!track.m_NextFrame ||
						track.m_NextFrame.m_szObjectName == string.Empty) ?
				track.m_CurrentFrame.m_fRot :
						track.m_CurrentFrame.m_fRot + 
				((m_fTime - track.m_CurrentFrame.m_fTime) / (track.m_NextFrame.m_fTime - track.m_CurrentFrame.m_fTime)) * Mathf.DeltaAngle(track.m_CurrentFrame.m_fRot, track.m_NextFrame.m_fRot);
		return fRotation;
	}

	public virtual Vector2 GetScale(DTFlashAnimationTrack track)
	{
		Vector2 vScale =
				(!track.m_NextFrame ||
						track.m_NextFrame.m_szObjectName == string.Empty) ?
				new Vector2(track.m_CurrentFrame.m_fScaleX, track.m_CurrentFrame.m_fScaleY) :
				new Vector2((1 - ((m_fTime - track.m_CurrentFrame.m_fTime) / (track.m_NextFrame.m_fTime - track.m_CurrentFrame.m_fTime))) * track.m_CurrentFrame.m_fScaleX +
				((m_fTime - track.m_CurrentFrame.m_fTime) / (track.m_NextFrame.m_fTime - track.m_CurrentFrame.m_fTime)) * track.m_NextFrame.m_fScaleX,
				(1 - ((m_fTime - track.m_CurrentFrame.m_fTime) / (track.m_NextFrame.m_fTime - track.m_CurrentFrame.m_fTime))) * track.m_CurrentFrame.m_fScaleY +
				((m_fTime - track.m_CurrentFrame.m_fTime) / (track.m_NextFrame.m_fTime - track.m_CurrentFrame.m_fTime)) * track.m_NextFrame.m_fScaleY);
		return vScale;
	}

	/// <summary>
	/// Interpolated in the data's percentage units; SetAlphaRecursively converts the result.
	/// </summary>
	public virtual float GetAlpha(DTFlashAnimationTrack track)
	{
		float fAlpha =
				(!track.m_NextFrame ||
						track.m_NextFrame.m_szObjectName == string.Empty) ?
				track.m_CurrentFrame.m_fAlpha :
				((1 - ((m_fTime - track.m_CurrentFrame.m_fTime) / (track.m_NextFrame.m_fTime - track.m_CurrentFrame.m_fTime))) * track.m_CurrentFrame.m_fAlpha +
				((m_fTime - track.m_CurrentFrame.m_fTime) / (track.m_NextFrame.m_fTime - track.m_CurrentFrame.m_fTime)) * track.m_NextFrame.m_fAlpha);
		return fAlpha;
	}

	public virtual void DispatchAnimEvent(string szEvent)
	{
		// One event object is reused for every dispatch and refilled with the new event name each
		// time.
		m_AnimEvent.Init(DTFlashAnimator.Event_AnimEvent, szEvent);
		DispatchEvent(m_AnimEvent);
	}

	public virtual void SetAlphaRecursively(DTFlashAnimationPart partObject, float fAlpha)
	{
		// the alpha of the data is a percentage
		partObject.m_fAlpha = fAlpha / 100;
		// For example, 50 becomes 0.5 and is written into the material color of every object in
		// m_Hierarchy that has a renderer.
		foreach (GameObject each in partObject.m_Hierarchy)
		{
			if (each.renderer)
			{
				Color color = each.renderer.material.color;
				color.a = partObject.m_fAlpha;
				each.renderer.material.color = color;
			}
		}
	}
}
