/*
 * Turns EventTrigger pointer callbacks into two assignable delegates. Get returns the object's
 * existing listener or adds one, so repeated calls share a single component. Each press or release
 * calls onDown or onUp with the listener's own GameObject, and nothing happens when the delegate
 * is unset.
 */
using UnityEngine;
using UnityEngine.EventSystems;

//按钮按下/抬起事件监听
public class EventTriggerListener : EventTrigger
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onDown;
    public VoidDelegate onUp;

    //获取物体上的监听，没有则添加
    static public EventTriggerListener Get(GameObject go)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null)
        {
            listener = go.AddComponent<EventTriggerListener>();
        }
        return listener;
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null)
        {
            onDown(gameObject);
        }
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null)
        {
            onUp(gameObject);
        }
    }
}
