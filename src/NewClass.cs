/*
 * Plays the same end-of-task effect as the other scripts: endscene bounces the scene's "next"
 * object into place with particles and two sounds, and the tween's callback, NextEffect, adds
 * rightarrow to it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NewClass : MonoBehaviour
{

    void Start()
    {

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
