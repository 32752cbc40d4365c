// Stand-in for Unity's UnityEngine.EventSystems: PointerEventData and EventTrigger, which the game's
// EventTriggerListener derives from; Engine.PointerDown/PointerUp play the part of a finger on an object.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public class EventTrigger : MonoBehaviour
    {
        public virtual void OnPointerDown(PointerEventData eventData)
        {
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
        }
    }
}

namespace UnityHost
{
    public static partial class Engine
    {
        public static void PointerDown(GameObject go)
        {
            foreach (EventTrigger trigger in Triggers(go))
            {
                trigger.OnPointerDown(new PointerEventData());
            }
        }

        public static void PointerUp(GameObject go)
        {
            foreach (EventTrigger trigger in Triggers(go))
            {
                trigger.OnPointerUp(new PointerEventData());
            }
        }

        // Like the event system: only active, enabled EventTriggers receive the event.
        private static IEnumerable<EventTrigger> Triggers(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (go.activeInHierarchy && c is EventTrigger trigger && trigger.enabled)
                {
                    yield return trigger;
                }
            }
        }
    }
}
