/*
 * Nudges the object 0.3 right of its starting local x and back, 0.4 seconds each way, first at 0.1
 * seconds and then every second, so each 1-second cycle moves for 0.8 seconds.
 */
using UnityEngine;

public class rightarrow : MonoBehaviour
{
    float homeX;

    void Start()
    {
        homeX = transform.localPosition.x;
        InvokeRepeating("Nudge", .1f, 1f);
    }
    void Nudge()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", homeX + 0.3f, "time", 0.4f, "islocal", true, "easetype", iTween.EaseType.easeOutBack,
            "oncomplete", "NudgeBack", "oncompletetarget", gameObject));
    }
    void NudgeBack()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", homeX, "time", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear,
            "oncomplete", "", "oncompletetarget", gameObject));
    }
}
