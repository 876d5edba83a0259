using UnityEngine;

public class BasicGame : DTMonoBehaviour {
	
	private static BasicGame	m_Instance;
	
	// Use this for initialization
	virtual public new void Awake () {

		// Each Awake overwrites the instance, so the most recently awakened BasicGame is the one
		// GetInstance returns.
		m_Instance = this;
		DontDestroyOnLoad(this.gameObject);

		// Init runs from Awake, so subclass setup finishes before any Start.
		Init();
	}

    // Use this for initialization
    virtual public new void Start () {
		
	}
	
	virtual public void Init() {
		
	}
	
	// Update is called once per frame
	virtual public new void Update () {
		
	}
	
	/// <summary>
	/// Null until some BasicGame has run Awake.
	/// </summary>
	static public BasicGame GetInstance() {
		return m_Instance;
	}

	virtual public new bool IsSoundOn() {
		return true;
	}
}
