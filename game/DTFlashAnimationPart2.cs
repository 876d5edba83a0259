using UnityEngine;
using System.Collections.Generic;

//A FlashAnimationPart is a target object of a FlashAnimationClip
//The animation clip will animate the target object's transform and material
public class DTFlashAnimationPart2 : MonoBehaviour {

	//the animation targets
	[System.NonSerializedAttribute()]
	public Transform		m_Transform;
	
	[System.NonSerializedAttribute()]
	public Renderer		m_Renderer;


	[System.NonSerializedAttribute()]
	public Color		m_Color;
	
	[System.NonSerializedAttribute()]
	public SpriteBase	m_Sprite;
	List<object>	m_Hierarchy;

	public DTFlashAnimationPart2() {
		// Opaque white (1, 1, 1, 1) until changed.
		m_Color = new Color(1f, 1,1,1);

		m_Hierarchy = new List<object>();
	}
	
	/// <summary>
	/// The targets are non-serialized, so they are looked up again on every Awake.
	/// </summary>
	virtual public void Awake () {
		//store the animation targets
		m_Transform = transform;
		m_Renderer = renderer;

		// Null when the object has no SpriteBase component.
		m_Sprite = (SpriteBase)GetComponent(typeof(SpriteBase));
	}
}
