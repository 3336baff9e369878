/*
 * Click relay on a GameObject. Get returns the listener already on the object or adds one, so
 * repeated calls share a single onClick. OnPointerClick invokes onClick with the object, and does
 * nothing while it is null.
 */
using UnityEngine;

public class EventTriggerListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onClick;

    public static EventTriggerListener Get(GameObject go)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null)
        {
            listener = go.AddComponent<EventTriggerListener>();
        }
        return listener;
    }

    public void OnPointerClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }
}
