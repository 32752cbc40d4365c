/*
 * Moves this object each frame by the joystick handle's anchored offset divided by five, scaled by
 * frame time.
 */
using UnityEngine;
using UnityEngine.UI;

public class UsingYaoGan : MonoBehaviour
{
    [SerializeField]
    private RectTransform rectPlayer;
    [SerializeField]
    private YaoGan_ yaoGan_C;
    void Update()
    {
        transform.Translate(yaoGan_C.rectT_Joy.anchoredPosition.x / 5 * Time.deltaTime , yaoGan_C.rectT_Joy.anchoredPosition.y / 5 * Time.deltaTime, 0);
       
    }
}
