/*
 * Same as DTFlashAnimationEvent: a DTEvent carrying a type string set with its name.
 */
using UnityEngine;

public class DTFlashAnimationEvent2 : DTEvent {
	
	private string		m_szEventType;
	   
	virtual public void Init(string szName, string szEventType) {
		base.Init(szName);
		m_szEventType = szEventType;
	}
	
	virtual public string GetEventType() {
		return m_szEventType;
	}
}
