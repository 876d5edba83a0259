/*
 * Plays keyframe-track animations by positioning, rotating, scaling and tinting child part objects
 * every frame. Awake gathers the children of "Parts" into name-keyed tables, AddAnimation
 * registers track data by name, and PlayAnim loads that data into one reused animation object and
 * rewinds its tracks. Update advances a step counter, UpdateAnimationForward moves each track
 * through its keyframes and dispatches their events, and UpdateParts applies the interpolated
 * keyframe values to the matching parts and hides the rest. Event handlers may start or stop an
 * animation in the middle of this; m_bAnimChanged records that, so work on the replaced animation
 * stops there.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[Serializable]
public class DTFlashAnimator2 : DTMonoBehaviour
{
    public float m_fFlashToUnityScale;
    public float m_fAnimationSpeed;
    public string m_szDefaultAnim;
    public bool m_bLoopAnim;
    public bool m_bResetAnimOnActivate;
    public bool m_bIsManaged;
    public int m_iBaseManagedLayer;
    public float m_fNonManagedSpread;
    public bool m_b2D;
    public AudioSource m_SyncSound;
    /// <summary>
    /// Container whose children are the animated parts; Awake finds it by name.
    /// </summary>
    Transform m_Parts;
    /// <summary>
    /// m_AllParts and m_AllNamedParts are parallel lists, so index i in each refers to the same
    /// part, which RemoveParts relies on; m_NamedParts maps each unique name to that part's
    /// DTFlashAnimationPart2.
    /// </summary>
    List<object> m_AllParts;
    Hashtable m_NamedParts;
    List<object> m_AllNamedParts;
    /// <summary>
    /// Names of the parts placed by the current UpdateParts pass; rebuilt on each call and used to
    /// hide every other part.
    /// </summary>
    Hashtable m_ActiveParts;
    /// <summary>
    /// Maps an animation name to the track data given to AddAnimation.
    /// </summary>
    Hashtable m_Anims;
    string m_szCurrentAnim;
    DTFlashAnimation2 m_CurrentAnim;
    /// <summary>
    /// m_fCummulativeTime is in seconds; m_fTime is derived from it as a whole number of
    /// 0.0333333351 s steps and is compared with keyframe times and m_fDuration.
    /// </summary>
    float m_fCummulativeTime;
    float m_fTime;
    /// <summary>
    /// Set by PlayAnimFromData and StopAnim and cleared at the start of each Update, so Update and
    /// UpdateAnimationForward can tell that an event handler switched or stopped the animation.
    /// </summary>
    bool m_bAnimChanged;
    bool m_bPlaying;
    /// <summary>
    /// The same instance is re-initialised and passed on for every animation event.
    /// </summary>
    DTFlashAnimationEvent2 m_AnimEvent;
    DTEvent m_AnimEndedEvent;
    [NonSerialized]
    public static string Event_AnimEnded = "Event_AnimEnded";
    [NonSerialized]
    public static string Event_AnimEvent = "Event_AnimEvent";
    public DTFlashAnimator2()
    {
        m_fFlashToUnityScale = 1;
        m_fAnimationSpeed = 1;
        m_bLoopAnim = true;
        m_bIsManaged = true;
        m_fNonManagedSpread = 5;
        m_Anims = new Hashtable();
    }
    public override void Awake()
    {
        m_Parts = transform.Find("Parts");
        InitAnimatedParts();
        // Empty animation, so Update and ResetAnim have an object to work on before PlayAnim loads
        // any data.
        m_CurrentAnim = (DTFlashAnimation2)ScriptableObject.CreateInstance(typeof(DTFlashAnimation2));
    }
    public virtual void InitAnimatedParts()
    {
        m_NamedParts = new Hashtable();
        m_AllNamedParts = new List<object>();
        m_AllParts = new List<object>();
        // AddParts needs the three tables created just above.
        AddParts(m_Parts);
        m_ActiveParts = new Hashtable();
        m_AnimEvent = new DTFlashAnimationEvent2();
        m_AnimEndedEvent = new DTEvent();
        m_AnimEndedEvent.Init(Event_AnimEnded);
    }
    public virtual void AddParts(Transform parts)
    {
        foreach (Transform part in parts)
        {
            string szBaseName = part.gameObject.name;
            string szName = szBaseName;
            int iSuffix = 1;
            // Duplicate child names get suffixes: three children named "arm" become "arm", "arm_2"
            // and "arm_3", the scheme UpdateParts uses to find a second instance of a symbol.
            while (m_NamedParts.ContainsKey(szName))
            {
                iSuffix++;
                szName = szBaseName + "_" + iSuffix;
            }
            // Stores null when the child has no DTFlashAnimationPart2; UpdateParts warns about
            // such names later.
            m_NamedParts[szName] = part.gameObject.GetComponent(typeof(DTFlashAnimationPart2)) as DTFlashAnimationPart2;
            m_AllNamedParts.Add(szName);
            m_AllParts.Add(part);
            Vector3 position = part.position;
            // Parks the part far along x until UpdateParts gives it a real position.
            position.x = -9999;
            part.position = position;
        }
        // Reparenting runs in a separate pass after the enumeration, so the loop above doesn't
        // walk a child list that is changing; parts taken from another transform end up under
        // m_Parts.
        for (int i = 0; i < m_AllParts.Count; i++)
        {
            Transform part = m_AllParts[i] as Transform;
            if (part.parent != m_Parts) part.parent = m_Parts;
        }
    }
    public virtual void RemoveParts(List<object> parts, bool bDestroy)
    {
        for (int i = 0; i < parts.Count; i++)
        {
            Transform part = parts[i] as Transform;
            // Stops at the first match; a transform that was never added is ignored.
            for (int j = 0; j < m_AllNamedParts.Count; j++)
            {
                Transform knownPart = (Transform)m_AllParts[j];
                if (knownPart == part)
                {
                    m_AllParts.RemoveAt(j);
                    string szName = (string)m_AllNamedParts[j];
                    m_AllNamedParts.RemoveAt(j);
                    m_NamedParts.Remove(szName);
                    if (bDestroy) Destroy(part.gameObject);
                    break;
                }
            }
        }
    }
    public override void OnEnable()
    {
        // Restarting on every enable is opt-in; Start plays the default once in any case.
        if (m_bResetAnimOnActivate) StartDefaultAnim();
    }
    public override void Start()
    {
        StartDefaultAnim();
    }
    public virtual void StartDefaultAnim()
    {
        // Warns only when a default name is set but was never registered.
        if (m_szDefaultAnim != string.Empty)
            if (m_Anims.ContainsKey(m_szDefaultAnim)) PlayAnim(m_szDefaultAnim);
            else Debug.LogWarning(this + ": The default animation " + m_szDefaultAnim + " was not found.");
    }
    public virtual void AddAnimation(string szAnimName, List<string> trackDatas)
    {
        m_Anims.Add(szAnimName, trackDatas);
    }
    public virtual string GetCurrentAnim()
    {
        return m_szCurrentAnim;
    }
    public virtual void PlayAnim(string szName)
    {
        // Requests on a deactivated object are dropped, not queued.
        if (!gameObject.activeSelf) return;
        if (m_Anims.ContainsKey(szName))
        {
            // AddAnimation stores a List<string>, which the first cast doesn't match, so the
            // strings are copied into a new List<object> on every call; data stored as a
            // List<object> is passed on as is.
            List<object> animData = m_Anims[szName] as List<object>;
            List<string> trackDatas = m_Anims[szName] as List<string>;
            if (animData == null && trackDatas != null)
            {
                animData = new List<object>();
                foreach (string szTrackData in trackDatas) animData.Add(szTrackData);
            }
            PlayAnimFromData(szName, animData);
        }
        else Debug.LogWarning(this + ": The animation " + szName + " was not found.");
    }
    public virtual void PlayAnimFromData(string szName, List<object> animData)
    {
        if (!gameObject.activeSelf) return;
        m_szCurrentAnim = szName;
        // Order matters: load, rewind tracks, fire the events of frames current at time 0, then
        // place parts.
        m_CurrentAnim.LoadData(animData);
        ResetAnim();
        TriggerInitialEvents();
        UpdateParts();
        // Tells an Update that is in the middle of dispatching events to stop working on the
        // replaced animation.
        m_bAnimChanged = true;
        m_bPlaying = true;
    }
    public virtual void StopAnim()
    {
        // Parts keep their last pose; Update does nothing while m_bPlaying is false.
        m_bPlaying = false;
        m_bAnimChanged = true;
    }
    public virtual void StopAnimRecursively()
    {
        StopAnimRecursively(transform);
    }
    /// <summary>
    /// Walks the given transform and all its descendants depth first, stopping every animator
    /// found, this one included.
    /// </summary>
    public virtual void StopAnimRecursively(Transform transform)
    {
        DTFlashAnimator2 animator = transform.GetComponent(typeof(DTFlashAnimator2)) as DTFlashAnimator2;
        if (animator) animator.StopAnim();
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
        DTFlashAnimator2 animator = transform.GetComponent(typeof(DTFlashAnimator2)) as DTFlashAnimator2;
        // Only rewinds; it neither fires initial events nor repositions parts.
        if (animator) animator.ResetAnim();
        foreach (Transform child in transform)
        {
            ResetAnimRecursively(child);
        }
    }
    public virtual void ResetAnim()
    {
        m_fCummulativeTime = 0;
        m_fTime = 0;
        for (int i = 0; i < m_CurrentAnim.m_Tracks.Count; i++)
        {
            DTFlashAnimationTrack2 track = (DTFlashAnimationTrack2)m_CurrentAnim.m_Tracks[i];
            // -1 with null frames marks a track that hasn't started; UpdateAnimationForward enters
            // its first keyframe once m_fTime reaches it.
            track.m_iCurrentFrame = -1;
            track.m_CurrentFrame = null;
            track.m_NextFrame = null;
            if (track.m_KeyFrames.Count > 0)
            {
                DTFlashAnimationKeyFrame2 keyFrame = track.m_KeyFrames[0] as DTFlashAnimationKeyFrame2;
                // Only a first keyframe at time 0 is current at once; with a first key at 5, the
                // track shows nothing, and its part stays hidden, for the first 5 steps.
                if (keyFrame.m_fTime == 0)
                {
                    track.m_iCurrentFrame = 0;
                    track.m_CurrentFrame = keyFrame;
                }
                if (track.m_iCurrentFrame != -1 && track.m_iCurrentFrame < track.m_KeyFrames.Count - 1)
                {
                    track.m_NextFrame = track.m_KeyFrames[track.m_iCurrentFrame + 1] as DTFlashAnimationKeyFrame2;
                }
            }
        }
    }
    /// <summary>
    /// UpdateAnimationForward dispatches events only on entering a frame, so the events of frames
    /// already current after ResetAnim are fired here.
    /// </summary>
    public virtual void TriggerInitialEvents()
    {
        int iTrackCount = m_CurrentAnim.m_Tracks.Count;
        for (int iTrack = 0; iTrack < iTrackCount; iTrack++)
        {
            DTFlashAnimationTrack2 track = (DTFlashAnimationTrack2)m_CurrentAnim.m_Tracks[iTrack];
            if (track.m_CurrentFrame && track.m_CurrentFrame.m_Events != null && track.m_CurrentFrame.m_Events.Count > 0)
            {
                for (int iEvent = 0; iEvent < track.m_CurrentFrame.m_Events.Count; iEvent++)
                {
                    DispatchAnimEvent(track.m_CurrentFrame.m_Events[iEvent] as string);
                }
            }
        }
    }
    public override void Update()
    {
        m_bAnimChanged = false;
        if (m_CurrentAnim && m_bPlaying)
        {
            float fDeltaTime = Time.deltaTime * m_fAnimationSpeed;
            // While the sync sound plays, its playback position replaces accumulated time so the
            // animation follows the audio; m_fAnimationSpeed then has no effect.
            if (m_SyncSound && m_SyncSound.isPlaying) m_fCummulativeTime = m_SyncSound.time;
            else m_fCummulativeTime += fDeltaTime;
            // Ceil yields whole steps: 0.05 s / 0.0333333351 = 1.5, giving 2.
            m_fTime = Mathf.Ceil(m_fCummulativeTime / 0.0333333351f);
            UpdateAnimationForward();
            // The ended event fires on every pass, looping or not; a non-looping animation stops
            // here.
            if (m_fTime >= m_CurrentAnim.m_fDuration)
            {
                m_bPlaying = m_bLoopAnim;
                DispatchEvent(m_AnimEndedEvent);
                // Wraps only if no handler started or stopped an animation; subtracting the
                // duration keeps the overshoot: duration 30, cumulative 1.02 s gives time 31,
                // which becomes about 0.02 s and time 1, then the tracks rewind, time-0 events
                // fire and the tracks catch up.
                if (!m_bAnimChanged && m_bLoopAnim)
                {
                    m_fCummulativeTime -= m_CurrentAnim.m_fDuration * 0.0333333351f;
                    m_fTime -= m_CurrentAnim.m_fDuration;
                    ResetAnim();
                    TriggerInitialEvents();
                    UpdateAnimationForward();
                }
            }
            // Skipped after a handler change, because PlayAnimFromData has already placed the
            // parts or StopAnim wants them left as they are.
            if (!m_bAnimChanged) UpdateParts();
        }
    }
    public virtual void UpdateAnimationForward()
    {
        int iTrackCount = m_CurrentAnim.m_Tracks.Count;
        for (int iTrack = 0; iTrack < iTrackCount; iTrack++)
        {
            DTFlashAnimationTrack2 track = (DTFlashAnimationTrack2)m_CurrentAnim.m_Tracks[iTrack];
            // A track not yet started enters its first keyframe once time reaches it and then
            // picks its next frame.
            if (!track.m_CurrentFrame)
            {
                DTFlashAnimationKeyFrame2 firstFrame = track.m_KeyFrames[0] as DTFlashAnimationKeyFrame2;
                if (m_fTime >= firstFrame.m_fTime)
                {
                    track.m_iCurrentFrame = 0;
                    track.m_CurrentFrame = firstFrame;
                    if (track.m_CurrentFrame.m_Events != null && track.m_CurrentFrame.m_Events.Count > 0)
                    {
                        for (int iEvent = 0; iEvent < track.m_CurrentFrame.m_Events.Count; iEvent++)
                        {
                            DispatchAnimEvent(track.m_CurrentFrame.m_Events[iEvent] as string);
                            // Returning at once leaves the remaining tracks and events of the
                            // replaced animation unprocessed.
                            if (m_bAnimChanged) return;
                        }
                    }
                }
                if (track.m_iCurrentFrame != -1 && track.m_iCurrentFrame < track.m_KeyFrames.Count - 1)
                {
                    track.m_NextFrame = track.m_KeyFrames[track.m_iCurrentFrame + 1] as DTFlashAnimationKeyFrame2;
                }
            }
            // Steps through every keyframe passed since the last update and dispatches each one's
            // events in order, so a long frame skips none; on the last keyframe m_NextFrame
            // becomes null and the track holds.
            while (track.m_NextFrame && m_fTime >= track.m_NextFrame.m_fTime)
            {
                track.m_iCurrentFrame = track.m_iCurrentFrame + 1;
                track.m_CurrentFrame = (DTFlashAnimationKeyFrame2)track.m_KeyFrames[track.m_iCurrentFrame];
                if (track.m_iCurrentFrame < track.m_KeyFrames.Count - 1)
                {
                    track.m_NextFrame = (DTFlashAnimationKeyFrame2)track.m_KeyFrames[track.m_iCurrentFrame + 1];
                }
                else track.m_NextFrame = null;
                if (track.m_CurrentFrame.m_Events != null && track.m_CurrentFrame.m_Events.Count > 0)
                {
                    for (int iEvent = 0; iEvent < track.m_CurrentFrame.m_Events.Count; iEvent++)
                    {
                        DispatchAnimEvent(track.m_CurrentFrame.m_Events[iEvent] as string);
                        if (m_bAnimChanged) return;
                    }
                }
            }
        }
    }
    public virtual void UpdateParts()
    {
        m_ActiveParts.Clear();
        int iTrackCount = m_CurrentAnim.m_Tracks.Count;
        for (int iTrack = 0; iTrack < iTrackCount; iTrack++)
        {
            DTFlashAnimationTrack2 track = m_CurrentAnim.m_Tracks[iTrack] as DTFlashAnimationTrack2;
            // A frame with an empty object name shows nothing; its part stays out of m_ActiveParts
            // and is hidden below.
            if (track.m_CurrentFrame && track.m_CurrentFrame.m_szObjectName != string.Empty)
            {
                int iSuffix = 1;
                string szObjectName = track.m_CurrentFrame.m_szObjectName;
                string szPartName = szObjectName;
                DTFlashAnimationPart2 part = m_NamedParts[szPartName] as DTFlashAnimationPart2;
                if (!part) Debug.LogWarning("Animated Part " + szPartName + " not found.");
                // When two tracks show the same symbol, the first takes "arm", the second finds it
                // active and tries "arm_2", and so on; if no such part exists, part becomes null
                // and the track is skipped without a warning.
                while (part != null && m_ActiveParts.ContainsKey(szPartName))
                {
                    iSuffix++;
                    szPartName = szObjectName + "_" + iSuffix;
                    part = m_NamedParts[szPartName] as DTFlashAnimationPart2;
                }
                if (part)
                {
                    // Such a part is not recorded as active, so the pass below hides it.
                    if (!part.m_Transform) continue;
                    if (!part.gameObject.activeSelf) part.gameObject.SetActive(true);
                    m_ActiveParts[szPartName] = part;
                    if (m_bIsManaged)
                    {
                        // Layer follows track order: base 0 with 3 tracks gives track 0 layer 3000
                        // and track 2 layer 1000, leaving 1000 layers per track for children.
                        int iDrawLayer = m_iBaseManagedLayer + m_CurrentAnim.m_Tracks.Count * 1000 - iTrack * 1000;
                        PackedSprite sprite = part.GetComponent(typeof(PackedSprite)) as PackedSprite;
                        if (sprite && sprite.managed && sprite.manager) sprite.SetDrawLayer(iDrawLayer);
                        int iChild = 0;
                        foreach (Transform child in part.m_Transform)
                        {
                            PackedSprite childSprite = child.GetComponent(typeof(PackedSprite)) as PackedSprite;
                            if (childSprite && childSprite.managed && childSprite.manager)
                            {
                                // In 2D a child's z sets its offset inside the track's layer (z
                                // -0.03 gives +3); otherwise child order does, the first child
                                // getting +1.
                                if (m_b2D) childSprite.SetDrawLayer((int)(iDrawLayer + Mathf.Round(-child.localPosition.z * 100)));
                                else childSprite.SetDrawLayer(iDrawLayer + (iChild + 1));
                            }
                            iChild++;
                        }
                    }
                    else
                    {
                        Vector3 spreadPosition = part.m_Transform.localPosition;
                        // Without managed sprites tracks are spread in depth instead: spread 5
                        // puts track 2 at z 10.
                        spreadPosition.z = iTrack * m_fNonManagedSpread;
                        part.m_Transform.localPosition = spreadPosition;
                    }
                    Vector2 position = GetPosition(track);
                    float fRotation = GetRotation(track);
                    Vector2 scale = GetScale(track);
                    float fAlpha = GetAlpha(track);
                    float fBrightness = GetBrightness(track);
                    Vector2 transformOffset = GetTransform(track);
                    Vector2 offset = default(Vector2);
                    // Keyframe units become Unity units through m_fFlashToUnityScale / 1000: with
                    // scale 1, an x of 500 becomes 0.5.
                    offset.x = transformOffset.x * (m_fFlashToUnityScale / 1000f);
                    offset.y = transformOffset.y * (m_fFlashToUnityScale / 1000f);
                    if (part.m_Sprite) part.m_Sprite.SetOffset(offset);
                    // A part that is itself an animator also has the offset added to its position.
                    if (part.GetComponent(typeof(DTFlashAnimator2))) position += offset;
                    Vector3 localPosition = part.m_Transform.localPosition;
                    localPosition.x = position.x * (m_fFlashToUnityScale / 1000f);
                    localPosition.y = position.y * (m_fFlashToUnityScale / 1000f);
                    part.m_Transform.localPosition = localPosition;
                    Quaternion localRotation = part.m_Transform.localRotation;
                    // Only z rotation is kept; x and y become 0.
                    localRotation.eulerAngles = new Vector3(0, 0, fRotation);
                    part.m_Transform.localRotation = localRotation;
                    Vector3 localScale = part.m_Transform.localScale;
                    localScale.x = scale.x;
                    localScale.y = scale.y;
                    part.m_Transform.localScale = localScale;
                    // Brightness and alpha come on a 0 to 100 scale; SetColor divides by 100.
                    SetColor(part, new Color(fBrightness, fBrightness, fBrightness, fAlpha));
                }
            }
        }
        // Hides every named part that no track placed in this pass.
        int iNamedCount = m_AllNamedParts.Count;
        for (int i = 0; i < iNamedCount; i++)
        {
            string szName = m_AllNamedParts[i] as string;
            if (!m_ActiveParts.ContainsKey(szName))
            {
                DTFlashAnimationPart2 part = m_NamedParts[szName] as DTFlashAnimationPart2;
                if (part && part.gameObject.activeSelf) part.gameObject.SetActive(false);
                else if (!part) Debug.LogWarning(szName + " does not have a DTFlashAnimationPart2 component.");
            }
        }
    }
    public virtual Vector2 GetPosition(DTFlashAnimationTrack2 track)
    {
        Vector2 position;
        // Interpolates only when the current frame tweens and a next frame exists and shows
        // something, otherwise holds the current key; with keys at 10 and 20 and m_fTime 15, the
        // ratio is 0.5.
        if (!track.m_NextFrame || track.m_NextFrame.m_szObjectName == string.Empty || !track.m_CurrentFrame.m_bTween) position = new Vector2(track.m_CurrentFrame.m_fPosX, track.m_CurrentFrame.m_fPosY);
        else
        {
            float fRatio = (m_fTime - track.m_CurrentFrame.m_fTime) / (track.m_NextFrame.m_fTime - track.m_CurrentFrame.m_fTime);
            position = new Vector2((1 - fRatio) * track.m_CurrentFrame.m_fPosX + fRatio * track.m_NextFrame.m_fPosX, (1 - fRatio) * track.m_CurrentFrame.m_fPosY + fRatio * track.m_NextFrame.m_fPosY);
        }
        return position;
    }
    public virtual float GetRotation(DTFlashAnimationTrack2 track)
    {
        float fRotation;
        if (!track.m_NextFrame || track.m_NextFrame.m_szObjectName == string.Empty || !track.m_CurrentFrame.m_bTween) fRotation = track.m_CurrentFrame.m_fRot;
        else
        {
            float fRatio = (m_fTime - track.m_CurrentFrame.m_fTime) / (track.m_NextFrame.m_fTime - track.m_CurrentFrame.m_fTime);
            // DeltaAngle takes the short way round: from 350 to 10 is +20, so ratio 0.5 gives 360,
            // not 180.
            fRotation = track.m_CurrentFrame.m_fRot + fRatio * Mathf.DeltaAngle(track.m_CurrentFrame.m_fRot, track.m_NextFrame.m_fRot);
        }
        return fRotation;
    }
    public virtual Vector2 GetScale(DTFlashAnimationTrack2 track)
    {
        Vector2 scale;
        if (!track.m_NextFrame || track.m_NextFrame.m_szObjectName == string.Empty || !track.m_CurrentFrame.m_bTween) scale = new Vector2(track.m_CurrentFrame.m_fScaleX, track.m_CurrentFrame.m_fScaleY);
        else
        {
            float fRatio = (m_fTime - track.m_CurrentFrame.m_fTime) / (track.m_NextFrame.m_fTime - track.m_CurrentFrame.m_fTime);
            scale = new Vector2((1 - fRatio) * track.m_CurrentFrame.m_fScaleX + fRatio * track.m_NextFrame.m_fScaleX, (1 - fRatio) * track.m_CurrentFrame.m_fScaleY + fRatio * track.m_NextFrame.m_fScaleY);
        }
        return scale;
    }
    public virtual float GetAlpha(DTFlashAnimationTrack2 track)
    {
        float fAlpha;
        if (!track.m_NextFrame || track.m_NextFrame.m_szObjectName == string.Empty || !track.m_CurrentFrame.m_bTween) fAlpha = track.m_CurrentFrame.m_fAlpha;
        else
        {
            float fRatio = (m_fTime - track.m_CurrentFrame.m_fTime) / (track.m_NextFrame.m_fTime - track.m_CurrentFrame.m_fTime);
            fAlpha = (1 - fRatio) * track.m_CurrentFrame.m_fAlpha + fRatio * track.m_NextFrame.m_fAlpha;
        }
        return fAlpha;
    }
    public virtual float GetBrightness(DTFlashAnimationTrack2 track)
    {
        float fBrightness;
        if (!track.m_NextFrame || track.m_NextFrame.m_szObjectName == string.Empty || !track.m_CurrentFrame.m_bTween) fBrightness = track.m_CurrentFrame.m_fBrightness;
        else
        {
            float fRatio = (m_fTime - track.m_CurrentFrame.m_fTime) / (track.m_NextFrame.m_fTime - track.m_CurrentFrame.m_fTime);
            fBrightness = (1 - fRatio) * track.m_CurrentFrame.m_fBrightness + fRatio * track.m_NextFrame.m_fBrightness;
        }
        return fBrightness;
    }
    public virtual Vector2 GetTransform(DTFlashAnimationTrack2 track)
    {
        // Taken from the current key only, never interpolated.
        return new Vector2(track.m_CurrentFrame.m_fTransformX, track.m_CurrentFrame.m_fTransformY);
    }
    public virtual void DispatchAnimEvent(string szEvent)
    {
        m_AnimEvent.Init(Event_AnimEvent, szEvent);
        DispatchEvent(m_AnimEvent);
    }
    public virtual void SetColor(DTFlashAnimationPart2 partObject, Color color)
    {
        // Brightness 100 and alpha 50 become (1, 1, 1, 0.5).
        partObject.m_Color = color / 100f;
        UpdateColorRecursively(partObject);
    }
    public virtual void UpdateColorRecursively(DTFlashAnimationPart2 partObject)
    {
        if (partObject.m_Renderer)
        {
            Color color = GetHierarchicColor(partObject);
            // A tint halves the RGB, so white maps to 0.5 grey, and keeps alpha; for plain white,
            // reassigning sharedMaterial puts the renderer back on the shared material.
            if (color != new Color(1f, 1f, 1f, 1f)) partObject.m_Renderer.material.color = new Color(color.r * 0.5f, color.g * 0.5f, color.b * 0.5f, color.a);
            else
            {
                partObject.m_Renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1f);
                partObject.m_Renderer.material = partObject.m_Renderer.sharedMaterial;
            }
        }
        // Children's colours depend on this part's through GetHierarchicColor, so they are
        // refreshed after it.
        foreach (Transform child in partObject.m_Transform)
        {
            DTFlashAnimationPart2 childPart = child.GetComponent(typeof(DTFlashAnimationPart2)) as DTFlashAnimationPart2;
            if (childPart) UpdateColorRecursively(childPart);
        }
    }
    public virtual Color GetHierarchicColor(DTFlashAnimationPart2 partObject)
    {
        Color color = partObject.m_Color;
        // Looks two levels up, since a part's parent is a Parts container whose parent is the part
        // holding the nested animator; colours multiply, so alpha 0.5 under alpha 0.5 gives 0.25.
        if (partObject.transform.parent && partObject.transform.parent.parent)
        {
            DTFlashAnimationPart2 parentPart = partObject.transform.parent.parent.GetComponent(typeof(DTFlashAnimationPart2)) as DTFlashAnimationPart2;
            if (parentPart)
            {
                Color parentColor = GetHierarchicColor(parentPart);
                color *= parentColor;
            }
        }
        return color;
    }
}
