/*
 * Snaps the ready cup into place when it is released over an object tagged "tray". On entering a
 * trigger it waits until the static MouseUp flag is set by other code, then acts only if no tray
 * exit has happened in the meantime. endscene, NextEffect and OnClickNext are finish helpers that
 * run only when called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tk2dRuntime.TileMap;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
public class Food1TrayHit : MonoBehaviour
{

    public static bool MouseUp;
    public bool _IsExit;
    int CountImg;


    private GameObject _refOther;
    // Use this for initialization
    void Start()
    {
    }
    /// <summary>
    /// Unity runs a trigger handler that returns IEnumerator as a coroutine, so this can wait for
    /// the release.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider other)
    {
        _IsExit = false;
        print("trig enter::" + other.name);
        yield return new WaitUntil(() => MouseUp == true);

        if (!_IsExit)
        {
            // Clearing the flag means the next wait needs a new release.
            MouseUp = false;
            if (other.tag == "tray")
            {
                print("trig obj ready cup::" + other.name);
                // The cup goes to local (-4.4, -0.09, 0), and the tray's dg is removed 0.1 s
                // later.
                Food1.instance.ObjCupParent.transform.localPosition = new Vector3(-4.4f, -0.09f, 0);
                Destroy(other.gameObject.GetComponent<dg>(), 0.1f);
                iTween.Stop(gameObject);
            }
        }
    }

    /// <summary>
    /// Leaving the tray marks _IsExit, so a pending wait that later sees MouseUp does nothing.
    /// </summary>
    void OnTriggerExit(Collider other)
    {

        if (other.tag == "tray")
        {
            MouseUp = false;
            _IsExit = true;

        }
    }

    public void endscene()
    {


        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 8.91f, "y", -1.14f, "time", 1.0f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "NextEffect", "oncompletetarget", gameObject));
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
