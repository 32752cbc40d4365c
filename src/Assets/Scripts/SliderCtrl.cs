/*
 * Animates the value of the child Slider toward targets set by other code, at 0.5 units per second
 * each frame. Plus mode climbs to targetValue_Plus, then wraps to 0 and hands over to normal mode;
 * minus mode falls to targetValue_Minus, then jumps to 1 and hands over to normal mode. Normal
 * mode moves toward targetValue_Normal and stops there.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderCtrl : MonoBehaviour
{
    [HideInInspector]
    public Slider expSlider = null;
    [HideInInspector]
    public bool isChangeExp_Normal = false;
    [HideInInspector]
    public bool isChangeExp_Plus = false;
    [HideInInspector]
    public bool isChangeExp_Minus = false;
    [HideInInspector]
    public float targetValue_Normal = 0;
    [HideInInspector]
    public float targetValue_Plus = 0;
    [HideInInspector]
    public float targetValue_Minus = 0;

    void Awake()
    {
        this.expSlider = this.transform.Find("Slider").GetComponent<Slider>();
    }

    // Update is called once per frame
    void Update()
    {
        if (this.isChangeExp_Normal)
        {
            this.expSlider.value = Mathf.MoveTowards(this.expSlider.value, this.targetValue_Normal, .5f * Time.deltaTime);

            // MoveTowards returns the target exactly once within one step, so this equality test
            // does end normal mode.
            if (this.expSlider.value == this.targetValue_Normal)
            {
                this.isChangeExp_Normal = false;
            }
        }
        if (this.isChangeExp_Plus)
        {
            this.expSlider.value = Mathf.MoveTowards(this.expSlider.value, this.targetValue_Plus, .5f * Time.deltaTime);

            if (this.expSlider.value >= this.targetValue_Plus)
            {
                this.expSlider.value = 0;
                this.isChangeExp_Plus = false;
                // The normal block has already run this frame, so movement toward
                // targetValue_Normal begins on the next Update.
                this.isChangeExp_Normal = true;
            }
        }
        if (this.isChangeExp_Minus)
        {
            this.expSlider.value = Mathf.MoveTowards(this.expSlider.value, this.targetValue_Minus, .5f * Time.deltaTime);

            if (this.expSlider.value <= this.targetValue_Minus)
            {
                this.expSlider.value = 1;
                this.isChangeExp_Minus = false;
                this.isChangeExp_Normal = true;
            }
        }
    }
}
