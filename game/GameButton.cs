/*
 * Per-button data read by Game: label, clip, resting position.
 */
using System;
using UnityEngine;

[Serializable()]
public class GameButton : DTMonoBehaviour {
	public string m_Text;
	public AudioClip m_Sound;
	
	/// <summary>
	/// Not serialized; Game.Start fills it at runtime.
	/// </summary>
	[NonSerialized]
	public Vector3 m_vLocation;
}
