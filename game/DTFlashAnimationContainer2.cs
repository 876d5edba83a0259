using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//The container object of Flash Animation, it holds all the flash animation of a flash object
//A flash object can be something like a background image, it can contain animation for paritcle,
//alpha, translation, rotation, scaling and so on
public class DTFlashAnimationContainer2 : DTMonoBehaviour {
	
	//contain all the anim of a flash object
	private Hashtable	m_Anims;
	  
	public DTFlashAnimationContainer2() {
		m_Anims = new Hashtable();
	}
		                                                        
	// Use this for initialization
	virtual public new void Awake () {
		
	}
	
	virtual public void AddAnimation( string szAnimName, List<object> trackDatas )  {
		// Hashtable.Add throws ArgumentException if the name is already registered.
		m_Anims.Add( szAnimName, trackDatas );
	}
	
	virtual public List<object> GetAnimation( string szAnimName ) {
		
		List<object> kAnim;
		
		// A missing name logs a warning and returns null, so callers must check the result.
		if( m_Anims.ContainsKey(szAnimName) ) {
			kAnim = ( m_Anims[szAnimName] as List<object> );
		}
		else {
			Debug.LogWarning(this+": The default animation "+szAnimName+" was not found.");
			kAnim = null;
		}
		
		return kAnim;		
	}
}
