/*
 * Keeps a joystick handle within a circle whose radius is half the viewport width.
 */
using UnityEngine;
using UnityEngine.UI;

public class YaoGan_ : MonoBehaviour
{
    public RectTransform rectT_Viewport;
    public RectTransform rectT_Joy;
    public int r_;

    void Start()
    {
        r_ = (int)rectT_Viewport.sizeDelta.x / 2;
    }

    public void On_Move(RectTransform rect_)
    {

        if (rect_.anchoredPosition.magnitude > r_)
        {
            // With r_ 50, the offset (60,80) becomes (30,40).
            rect_.anchoredPosition = rect_.anchoredPosition.normalized * r_;
        }
    }
}
