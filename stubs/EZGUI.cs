// Stand-in for EZ GUI and SpriteManager 2: the pointer record, the action button that turns a tap into a call,
// and the sprites on which the Flash players set offsets and draw layers. Nothing is drawn.
using UnityEngine;

public struct POINTER_INFO
{
	public enum INPUT_EVENT { PRESS, RELEASE, RELEASE_OFF, TAP, MOVE, MOVE_OFF, DRAG }

	public INPUT_EVENT evt;
	public Vector3 devicePos;
	public Vector3 origPos;
}

public class UIActionBtn : MonoBehaviour
{
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke;
	public bool controlIsEnabled = true;

	// a tap while enabled calls the method
	virtual public void OnInput(ref POINTER_INFO ptr) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && controlIsEnabled && scriptWithMethodToInvoke)
			scriptWithMethodToInvoke.Invoke(methodToInvoke, 0);
	}
}

public class SpriteManager : MonoBehaviour
{
}

public class SpriteBase : MonoBehaviour
{
	public Vector2 m_vOffset;

	virtual public void SetOffset(Vector2 offset) {
		m_vOffset = offset;
	}
}

public class PackedSprite : SpriteBase
{
	public bool managed;
	public SpriteManager manager;
	public int m_iDrawLayer;

	virtual public void SetDrawLayer(int layer) {
		m_iDrawLayer = layer;
	}
}
