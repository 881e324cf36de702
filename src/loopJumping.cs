/*
 * Makes its object hop in place every second, starting 0.1 s after Start. Each hop is two small
 * jumps of height 0.1 over 0.8 s, so a hop ends before the next begins. It also carries the shared
 * endscene/NextEffect routine that bounces "next" into place and adds rightarrow.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class loopJumping : MonoBehaviour
{
    void Start()
    {
        InvokeRepeating("JumpingEffect", .1f, 1f);
    }
    void JumpingEffect()
    {
        // The target keeps the current x and y but sets z to 0.
        gameObject.transform.DOJump(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 0f), 0.1f, 2, 0.8f);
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
