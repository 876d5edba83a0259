/*
 * Holds a named event and the DTMonoBehaviour that sent it, set through Init and SetSender.
 */
using UnityEngine;

public class DTEvent {
	
	string		m_szName;
	DTMonoBehaviour		m_Sender;
	
	virtual public void Init(string szName) {
		m_szName = szName;
	}
	
	virtual public string GetName() {
		return m_szName;
	}
	
	virtual public void SetSender( DTMonoBehaviour sender ) {
		m_Sender = sender;
	}
	
	virtual public DTMonoBehaviour GetSender() {
		return m_Sender;
	}
}
