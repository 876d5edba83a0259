using UnityEngine;
using System.Collections.Generic;

// A track of key frames
public class DTFlashAnimationTrack2 : ScriptableObject {
	
	//the list of key frames
	public List<object>	m_KeyFrames;
	
	//the index of current key frame
	public int	m_iCurrentFrame;
	
	//the current key frame, which is a worker frame, it will be updated during run time
	public DTFlashAnimationKeyFrame2	m_CurrentFrame;
	
	//the next key frame
	public DTFlashAnimationKeyFrame2	m_NextFrame;
	
	//initialization
	public DTFlashAnimationTrack2() {
		//init the current time and frame
		m_iCurrentFrame = -1;
		
		//init the key frame array
		m_KeyFrames = new List<object>();
	}
	
}
