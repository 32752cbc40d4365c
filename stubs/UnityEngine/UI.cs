// Stand-in for Unity's uGUI (UnityEngine.UI): components that only hold their state (no drawing, no layout,
// no input); Engine.Click plays the part of a tap on a Button.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] private Color m_Color = new Color(1f, 1f, 1f, 1f);

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private bool m_PreserveAspect;
        [SerializeField] private float m_FillAmount = 1f;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public bool preserveAspect
        {
            get { return m_PreserveAspect; }
            set { m_PreserveAspect = value; }
        }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = System.Math.Clamp(value, 0f, 1f); }
        }

        // The placeholder sprites carry no pixel size, so the rect keeps its size.
        public void SetNativeSize()
        {
        }
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] private string m_Text = "";

        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }
    }

    public class Selectable : UIBehaviour
    {
        [SerializeField] private bool m_Interactable = true;

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        // Listeners are added at run time only, so a copy starts without them.
        [System.NonSerialized] private ButtonClickedEvent m_OnClick;

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick ?? (m_OnClick = new ButtonClickedEvent()); }
        }
    }

    // Range fixed at 0..1 (minValue..maxValue of every slider in the game).
    public class Slider : Selectable
    {
        [SerializeField] private float m_Value;

        public float value
        {
            get { return m_Value; }
            set { m_Value = System.Math.Clamp(value, 0f, 1f); }
        }
    }

    public class Scrollbar : Selectable
    {
        [SerializeField] private float m_Value;

        public float value
        {
            get { return m_Value; }
            set { m_Value = System.Math.Clamp(value, 0f, 1f); }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        [SerializeField] private RectTransform m_Content;
        [SerializeField] private float m_VerticalNormalizedPosition = 1f;

        public RectTransform content
        {
            get
            {
                if (m_Content == null)
                {
                    m_Content = transform.Find("Viewport/Content") as RectTransform;
                }
                return m_Content;
            }
            set { m_Content = value; }
        }

        public float verticalNormalizedPosition
        {
            get { return m_VerticalNormalizedPosition; }
            set { m_VerticalNormalizedPosition = value; }
        }
    }

    public class InputField : Selectable
    {
        [SerializeField] private string m_Text = "";
        [SerializeField] private Graphic m_Placeholder;

        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }

        public Graphic placeholder
        {
            get
            {
                if (m_Placeholder == null)
                {
                    m_Placeholder = transform.Find("Placeholder").GetComponent<Text>();
                }
                return m_Placeholder;
            }
            set { m_Placeholder = value; }
        }
    }

    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode
        {
            ConstantPixelSize,
            ScaleWithScreenSize
        }

        [SerializeField] private ScaleMode m_UiScaleMode = ScaleMode.ConstantPixelSize;
        [SerializeField] private float m_MatchWidthOrHeight;

        public ScaleMode uiScaleMode
        {
            get { return m_UiScaleMode; }
            set { m_UiScaleMode = value; }
        }

        public float matchWidthOrHeight
        {
            get { return m_MatchWidthOrHeight; }
            set { m_MatchWidthOrHeight = value; }
        }
    }
}

namespace UnityHost
{
    public static partial class Engine
    {
        // A tap: like Unity, only an active, enabled and interactable Button reacts.
        public static void Click(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in GetComponents(go))
            {
                Button button = c as Button;
                if (button != null && button.enabled && button.interactable)
                {
                    button.onClick.Invoke();
                    return;
                }
            }
        }
    }
}
