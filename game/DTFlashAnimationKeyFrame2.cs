/*
 * One key frame as filled by DTFlashAnimation2.LoadData: time, target name, transform and position
 * pairs, rotation, scale, alpha, brightness, tween flag and optional events.
 */
using UnityEngine;
using System.Collections.Generic;

public class DTFlashAnimationKeyFrame2 : ScriptableObject {

	public float	m_fTime;
	public string	m_szObjectName;
	public float	m_fTransformX;
	public float	m_fTransformY;
	public float 	m_fPosX;
	public float	m_fPosY;
	public float	m_fRot;
	public float	m_fScaleX;
	public float	m_fScaleY;
	public float	m_fAlpha;
	public float	m_fBrightness;
	public bool     m_bTween;

	public List<object>	m_Events;
	   
	public DTFlashAnimationKeyFrame2() {
		m_szObjectName = string.Empty;
	}
}
