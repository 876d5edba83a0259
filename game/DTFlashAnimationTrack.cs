using UnityEngine;
using System.Collections.Generic;

// A track of key frames
public class DTFlashAnimationTrack : ScriptableObject {
	
	//the list of key frames
	public List<object>	m_KeyFrames;
	
	//the index of current key frame
	public int	m_iCurrentFrame;
	
	//the current key frame, which is a worker frame, it will be updated during run time
	public DTFlashAnimationKeyFrame	m_CurrentFrame;
	
	//the next key frame
	public DTFlashAnimationKeyFrame	m_NextFrame;
	
	//initialization
	public DTFlashAnimationTrack() {
		//init the current time and frame
		m_iCurrentFrame = -1;
		
		//init the key frame array
		m_KeyFrames = new List<object>();
	}
	
}
