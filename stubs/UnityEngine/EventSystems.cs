// Stand-in for Unity's UnityEngine.EventSystems: the pointer event types and EventTrigger that the game's
// EventTriggerListener derives from; Engine.PointerDown/PointerUp play the part of a finger on an object.
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
    }

    public class EventSystem : UIBehaviour
    {
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }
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
        // Like the event system: only active, enabled EventTriggers receive the event.
        public static void PointerDown(GameObject go)
        {
            foreach (EventTrigger trigger in Triggers(go))
            {
                trigger.OnPointerDown(new PointerEventData(null));
            }
        }

        public static void PointerUp(GameObject go)
        {
            foreach (EventTrigger trigger in Triggers(go))
            {
                trigger.OnPointerUp(new PointerEventData(null));
            }
        }

        private static System.Collections.Generic.List<EventTrigger> Triggers(GameObject go)
        {
            var list = new System.Collections.Generic.List<EventTrigger>();
            if (!go.activeInHierarchy)
            {
                return list;
            }
            foreach (Component c in GetComponents(go))
            {
                EventTrigger trigger = c as EventTrigger;
                if (trigger != null && trigger.enabled)
                {
                    list.Add(trigger);
                }
            }
            return list;
        }
    }
}
