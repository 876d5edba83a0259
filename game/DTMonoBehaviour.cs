using UnityEngine;

// The base of the studio's behaviours: the engine's calls, and events sent up the hierarchy
public class DTMonoBehaviour : MonoBehaviour {
	
	virtual public void Awake() {
	}
	
	virtual public void OnEnable() {
	}
	
	virtual public void Start() {
	}
	
	virtual public void Update() {
	}
	
	//sends the event to the scripts on this object and above it, in a method of the event's name
	virtual public void DispatchEvent(DTEvent evt) {
		// The sender is set before the message goes out, so every receiver up the hierarchy gets
		// the event already stamped with this behaviour.
		evt.SetSender(this);
		SendMessageUpwards(evt.GetName(), evt, SendMessageOptions.DontRequireReceiver);
	}
	
	//destroys the material of each renderer in the hierarchy
	virtual public void TryDestroyMaterialRecursively(Transform parent) {
		// Objects without a renderer are skipped, but the loop below still visits their children.
		if (parent.renderer) {
			Destroy(parent.renderer.material);
		}
		foreach (Transform child in parent) {
			TryDestroyMaterialRecursively(child);
		}
	}
}
