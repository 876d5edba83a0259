/*
 * Maps pointer events to named calls on an owner MonoBehaviour: press sends OnButtonDown, release,
 * release-off or tap sends OnButtonUp, and movement sends OnButtonMove. SetOwner must run before
 * OnInput, since every branch invokes on m_Owner.
 */
using UnityEngine;

public class ZGItemButtonDelegate
{
    private MonoBehaviour m_Owner;

    private static float DragThreshold = 15.0f;

    public void SetOwner(MonoBehaviour owner)
    {
        m_Owner = owner;
    }

    public void OnInput(ref POINTER_INFO ptr)
    {		
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS)
        {
            m_Owner.Invoke("OnButtonDown", 0.0f);
        }
        else if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF
            || ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            m_Owner.Invoke("OnButtonUp", 0.0f);
        }
        else if (ptr.evt == POINTER_INFO.INPUT_EVENT.MOVE || ptr.evt == POINTER_INFO.INPUT_EVENT.MOVE_OFF
            || ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG)
        {
            // Either axis alone can trigger it: start (100, 100) moved to (105, 120) fires, since
            // the y distance 20 reaches 15.
            if (Mathf.Abs(ptr.devicePos.x - ptr.origPos.x) >= DragThreshold
                || Mathf.Abs(ptr.devicePos.y - ptr.origPos.y) >= DragThreshold)
            {
                m_Owner.Invoke("OnButtonMove", 0.0f);
            }
        }
    }
}
