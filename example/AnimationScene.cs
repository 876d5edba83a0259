using System.Collections.Generic;
using UnityEngine;

// What a scene with a Flash animation holds: an object with a child "Parts", a part for each object
// that the file names, the player with the file as its default animation, and a script for its events
public class AnimationScene : MonoBehaviour
{
	public static GameObject Build(bool bVersion2, string szFile) {
		List<string> lines = new List<string>();
		foreach (string szLine in FileIO.ReadFileToStrings(szFile)) lines.Add(szLine);
		GameObject animation = new GameObject("Animation");
		Transform parts = new GameObject("Parts").transform;
		parts.parent = animation.transform;
		foreach (string szName in PartNames(bVersion2, new List<object>(lines))) {
			GameObject part = new GameObject(szName);
			part.transform.parent = parts;
			part.AddComponent<Renderer>();
			part.AddComponent(bVersion2 ? typeof(DTFlashAnimationPart2) : typeof(DTFlashAnimationPart));
		}
		animation.AddComponent<AnimationScene>();
		if (bVersion2) {
			DTFlashAnimator2 animator = animation.AddComponent<DTFlashAnimator2>();
			animator.AddAnimation(szFile, lines);
			animator.m_szDefaultAnim = szFile;
		}
		else {
			DTFlashAnimator animator = animation.AddComponent<DTFlashAnimator>();
			animator.AddAnimation(szFile, lines);
			animator.m_szDefaultAnim = szFile;
		}
		return animation;
	}

	// the object names as the animation's own loader reads them
	static HashSet<string> PartNames(bool bVersion2, List<object> data) {
		HashSet<string> names = new HashSet<string>();
		if (bVersion2) {
			DTFlashAnimation2 anim = (DTFlashAnimation2)ScriptableObject.CreateInstance(typeof(DTFlashAnimation2));
			anim.LoadData(data);
			foreach (DTFlashAnimationTrack2 track in anim.m_Tracks)
				foreach (DTFlashAnimationKeyFrame2 keyFrame in track.m_KeyFrames) names.Add(keyFrame.m_szObjectName);
		}
		else {
			DTFlashAnimation anim = (DTFlashAnimation)ScriptableObject.CreateInstance(typeof(DTFlashAnimation));
			anim.LoadData(data);
			foreach (DTFlashAnimationTrack track in anim.m_Tracks)
				foreach (DTFlashAnimationKeyFrame keyFrame in track.m_KeyFrames) names.Add(keyFrame.m_szObjectName);
		}
		names.Remove(string.Empty);
		return names;
	}

	public void Event_AnimEvent(DTEvent evt) {
		DTFlashAnimationEvent animEvent = evt as DTFlashAnimationEvent;
		Debug.Log("event " + (animEvent != null ? animEvent.GetEventType() : ((DTFlashAnimationEvent2)evt).GetEventType()));
	}

	public void Event_AnimEnded(DTEvent evt) {
		Debug.Log("animation ended");
	}
}
