using System;
using UnityEngine;

[Serializable()]
public class PreGameLoading : MonoBehaviour {
	public string m_szSceneToGo;
	/// <summary>
	/// Private variables
	/// </summary>
	private bool m_bGoToGame;
	
	/// <summary>
	/// Shitty and hacktastic game loading, but hey, at least it works.
	/// </summary>
	public virtual void Update() {
		if ( m_bGoToGame )
			Application.LoadLevel(m_szSceneToGo);
		// The flag flips every frame, so the scene loads on the second Update, after one frame has
		// been drawn.
		m_bGoToGame = !m_bGoToGame;
	}
}
