using UnityEngine;
using System.Collections.Generic;

//A FlashAnimationPart is a target object of a FlashAnimationClip
//The animation clip will animate the target object's transform and material
public class DTFlashAnimationPart : MonoBehaviour {

	//the three animation targets
	[System.NonSerializedAttribute()]
	public Transform		m_Transform;
	
	[System.NonSerializedAttribute()]
	public Renderer		m_Renderer;

	[System.NonSerializedAttribute()]
	public float	m_fAlpha;
	
	public List<object>	m_Hierarchy;

	public DTFlashAnimationPart() {
		// Fully opaque until an animator writes an alpha.
		m_fAlpha = 1f;

		m_Hierarchy = new List<object>();
	}
	
	virtual public void Awake () {
		//store the animation targets
		m_Transform = transform;
		m_Renderer = renderer;
		
		// Caches this object and all its descendants, depth first, so alpha can reach every
		// renderer without walking the tree each frame.
		StoreHierarchy( m_Hierarchy, m_Transform );
	}
	
	virtual public void StoreHierarchy(List<object> hierarchy, Transform transform) {
		m_Hierarchy.Add( transform.gameObject );
		foreach( Transform child in transform ) {
			StoreHierarchy( hierarchy, child );
		}
	}
}
