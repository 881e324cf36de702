/*
 * Pulses the object endlessly. Start records its scale, then iTween grows x and y to 1.1 times
 * over 0.5 seconds, and each tween's completion starts the other, returning to the recorded size.
 */
using UnityEngine;

public class SimpleScale : MonoBehaviour
{
    Vector3 size;

    void Start()
    {
        size = transform.localScale;
        ScaleUp();
    }
    void ScaleUp()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", size.x * 1.1f, "y", size.y * 1.1f, "time", 0.5f, "easetype", iTween.EaseType.linear,
            "oncomplete", "ScaleDown", "oncompletetarget", gameObject));
    }
    void ScaleDown()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", size.x, "y", size.y, "time", 0.5f, "easetype", iTween.EaseType.linear,
            "oncomplete", "ScaleUp", "oncompletetarget", gameObject));
    }
}
