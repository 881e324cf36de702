/*
 * Wobbles ObjRotate and plays the "skratch" sound when RotatingEffect is invoked. It also carries
 * the shared end-of-task routine, where endscene bounces "next" into place and NextEffect adds
 * rightarrow when the move ends.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RotateEffect : MonoBehaviour
{
    public GameObject ObjRotate;
    void Start()
    {
    }
    void RotatingEffect()
    {
        // A punch of 10 degrees about z, vibrating 3 times over 1 s, then returning to the start
        // rotation.
        ObjRotate.transform.DOPunchRotation(new Vector3(0, 0, 10), 1f, 3, 0.7f);
        GameObject.Find("skratch").GetComponent<AudioSource>().Play();
    }
    public void endscene()
    {

        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 8.91f, "y", -1.14f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce,
            "oncomplete", "NextEffect", "oncompletetarget", this.gameObject));
        GameObject.Find("subpar").GetComponent<ParticleSystem>().Play();
        GameObject.Find("task5").GetComponent<AudioSource>().Play();
        GameObject.Find("task4").GetComponent<AudioSource>().Play();
    }
    void NextEffect()
    {
        GameObject.Find("next").AddComponent<rightarrow>();
    }

    void OnClickNext()
    {
        SceneManager.LoadScene("");
    }
    void Update()
    {

    }
}
