// Stand-in for Unity's uGUI (UnityEngine.UI): components that only hold their state (no drawing, no layout,
// no input); Engine.Click plays the part of a tap on a Button.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public bool preserveAspect { get; set; }
        public float fillAmount { get; set; }

        // The placeholder sprites carry no pixel size, so the rect keeps its size.
        public void SetNativeSize()
        {
        }
    }

    public class Text : Graphic
    {
        private string m_Text = "";

        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }
    }

    public class Button : MonoBehaviour
    {
        // Listeners are added at run time only, so a copy starts without them.
        public UnityEvent onClick { get; } = new UnityEvent();

        public bool interactable { get; set; } = true;
    }

    // Range fixed at 0..1 (minValue..maxValue of every slider in the game).
    public class Slider : MonoBehaviour
    {
        private float m_Value;

        public float value
        {
            get { return m_Value; }
            set { m_Value = System.Math.Clamp(value, 0f, 1f); }
        }
    }

    public class Scrollbar : MonoBehaviour
    {
        private float m_Value;

        public float value
        {
            get { return m_Value; }
            set { m_Value = System.Math.Clamp(value, 0f, 1f); }
        }
    }

    public class ScrollRect : MonoBehaviour
    {
        private RectTransform m_Content;

        public RectTransform content
        {
            get { return m_Content ?? (m_Content = (RectTransform)transform.Find("Viewport/Content")); }
        }

        public float verticalNormalizedPosition { get; set; } = 1f;
    }

    public class InputField : MonoBehaviour
    {
        private string m_Text = "";
        private Graphic m_Placeholder;

        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }

        public Graphic placeholder
        {
            get { return m_Placeholder ?? (m_Placeholder = transform.Find("Placeholder").GetComponent<Text>()); }
        }
    }

    public class CanvasScaler : MonoBehaviour
    {
        public enum ScaleMode
        {
            ConstantPixelSize,
            ScaleWithScreenSize
        }

        public ScaleMode uiScaleMode { get; set; }
        public float matchWidthOrHeight { get; set; }
    }
}

namespace UnityHost
{
    public static partial class Engine
    {
        // A tap: like Unity, only an active, enabled and interactable Button reacts.
        public static void Click(GameObject go)
        {
            Button button = go.activeInHierarchy ? go.m_Components.Find(c => c is Button) as Button : null;
            if (button != null && button.enabled && button.interactable)
            {
                button.onClick.Invoke();
            }
        }
    }
}
