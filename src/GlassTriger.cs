/*
 * Reacts when a dragged item enters this object's trigger, picking the response from the loaded
 * scene's name and the item's tag. A matching item loses its dg, collider or SimpleScale
 * components as each branch needs, snaps into a fixed pose, and control passes to that scene's
 * controller through its static instance. Those hand-offs are Food2's glass step, Food4's and
 * Food5's endings, Food5's oven, and Food6's pour and sauce grid. endscene and NextEffect chain
 * the next arrow's entrance to adding its rightarrow component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using belvavan.Global;
using System;
using DG.Tweening;
using System.Runtime.CompilerServices;
using UnityEngine.Purchasing;
public class GlassTriger : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
    /// <summary>
    /// The checks are separate ifs, but scene names differ and the tags within a scene differ, so
    /// at most one branch acts per call.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        print("milk hit" + other.name);

        // Application.loadedLevelName gives the active scene's name. Each block relies on that
        // scene controller's instance having been set in its Start.
        if (Application.loadedLevelName == "Food2")
        {
            if (other.gameObject.tag == "jug")
            {
                print("jug hit");
                // Removing the jug's BoxCollider stops it firing this trigger again. The jug is
                // then set to sorting order 5, placed, and tilted to -20 degrees.
                Destroy(other.gameObject.GetComponent<dg>());
                Destroy(other.gameObject.GetComponent<BoxCollider>());
                other.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 5;
                other.transform.localPosition = new Vector3(-1.78f, 1.58f, 0f);
                iTween.RotateTo(other.gameObject, iTween.Hash("z", -20f, "time", 1f, "easetype", iTween.EaseType.linear,
              "oncomplete", string.Empty, "oncompletetarget", this.gameObject));

                // SelectFruitNo counts from 1 and GlassShake from 0, so fruit 2 shows
                // GlassShake[1]. A SelectFruitNo of 0 would index -1 and throw.
                Food2.instance._refGlassShake.GetComponent<SpriteRenderer>().sprite = Food2.instance.GlassShake[Food2.instance.SelectFruitNo - 1];
                print("animNo::" + Food2.instance.GlassShake[Food2.instance.SelectFruitNo - 1]);
                // The coroutine is started on this component, so it runs on this object rather
                // than on Food2's.
                StartCoroutine(Food2.instance.GlassWrokingComplete());
                // Picks one of random1 to random14, because the int upper bound of Random.Range is
                // excluded.
                GameObject.Find("random" + UnityEngine.Random.Range(1, 15)).GetComponent<AudioSource>().Play();
            }

            if (other.gameObject.tag == "fruit")
            {
                // Only dg is removed. The fruit keeps its collider, jumps up over 0.8 s, and turns
                // to 80 degrees along with jugcap.
                Destroy(other.gameObject.GetComponent<dg>());
                other.gameObject.transform.DOLocalJump(new Vector3(-1.02f, 4.68f, 0f), 1, 1, 0.8f);
                iTween.RotateTo(other.gameObject, iTween.Hash("z", 80f, "time", 1f, "easetype", iTween.EaseType.linear,
             "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
                iTween.RotateTo(GameObject.Find("jugcap"), iTween.Hash("z", 80f, "time", 1f, "easetype", iTween.EaseType.linear,
             "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
                GameObject.Find("random" + UnityEngine.Random.Range(1, 15)).GetComponent<AudioSource>().Play();
            }
        }
        if (Application.loadedLevelName == "Food4" && other.gameObject.tag == "meat")
        {
            Destroy(other.gameObject.GetComponent<dg>());
            Destroy(other.gameObject.GetComponent<BoxCollider>());
            Destroy(other.gameObject.GetComponent<SimpleScale>());
            // A time of 0 applies the 1.2 scale at once. The meat is then set to sorting order 6,
            // placed, and Food4's ending starts.
            iTween.ScaleTo(other.gameObject, iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0f, "easetype", iTween.EaseType.linear,
          "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
            other.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 6;
            other.transform.localPosition = new Vector3(4.74f, -0.15f, 0f);
            StartCoroutine(Food4.instance.BellComes());
            GameObject.Find("random" + UnityEngine.Random.Range(1, 15)).GetComponent<AudioSource>().Play();
            print("Level Complete");

        }
        if (Application.loadedLevelName == "Food5" )
        {
            if (other.gameObject.tag == "pizza")
            {
                print("meat hit");
                Destroy(other.gameObject.GetComponent<dg>());
                Destroy(other.gameObject.GetComponent<BoxCollider>());
                Destroy(other.gameObject.GetComponent<SimpleScale>());
                iTween.ScaleTo(other.gameObject, iTween.Hash("x", 0.6f, "y", 0.6f, "time", 0f, "easetype", iTween.EaseType.linear,
              "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
                other.transform.localPosition = new Vector3(-4.52f, 2.13f, 0f);
                // Disabling this object's own BoxCollider ends further trigger events here once
                // the pizza is in, and the oven step begins.
                this.gameObject.GetComponent<BoxCollider>().enabled = false;
                Food5.instance.OvenStart();
                GameObject.Find("random" + UnityEngine.Random.Range(1, 15)).GetComponent<AudioSource>().Play();

            }
            if (other.gameObject.tag == "tray")
            {
                print("meat hit");
                Destroy(other.gameObject.GetComponent<dg>());
                Destroy(other.gameObject.GetComponent<BoxCollider>());
                Destroy(other.gameObject.GetComponent<SimpleScale>());
                // The tray is set to scale 1 at once, placed, and Food5's BellComes ends the
                // level.
                iTween.ScaleTo(other.gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0f, "easetype", iTween.EaseType.linear,
              "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
                other.transform.localPosition = new Vector3(-0.24f, -0.87f, 0f);
             
                StartCoroutine(Food5.instance.BellComes());
                GameObject.Find("random" + UnityEngine.Random.Range(1, 15)).GetComponent<AudioSource>().Play();
                print("level complete");

            }

        }
        if (Application.loadedLevelName == "Food6")
        {
            if (other.gameObject.tag == "jug")
            {
                print("pan hit");
                // Destroying this object's own collider and Rigidbody means it gets no trigger
                // events after this frame. Food6 then drives the water, pasta and stove steps.
                Destroy(gameObject.GetComponent<BoxCollider>());
                Destroy(gameObject.GetComponent<Rigidbody>());
                Destroy(other.gameObject.GetComponent<dg>());
                Destroy(other.gameObject.GetComponent<BoxCollider>());
                Destroy(other.gameObject.GetComponent<SimpleScale>());
                StartCoroutine(Food6.instance.JugWorking());
                GameObject.Find("random" + UnityEngine.Random.Range(1, 15)).GetComponent<AudioSource>().Play();


            }
            if (other.gameObject.tag == "readypasta")
            {
                print("pan hit");
                Destroy(gameObject.GetComponent<BoxCollider>());
                Destroy(gameObject.GetComponent<Rigidbody>());
                // Hides the dropped pasta and shows the separate object named pasta in its place
                // before the sauce grid opens.
                other.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                Destroy(other.gameObject.GetComponent<dg>());
                Destroy(other.gameObject.GetComponent<BoxCollider>());
                Destroy(other.gameObject.GetComponent<SimpleScale>());
                GameObject.Find("pasta").GetComponent<SpriteRenderer>().enabled = true;
                StartCoroutine(Food6.instance.GridEffect());
                GameObject.Find("random" + UnityEngine.Random.Range(1, 15)).GetComponent<AudioSource>().Play();
            }
        }

    }
    public void endscene()
    {
        // When the arrow's move ends, iTween sends NextEffect to this object.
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
    
    #region //HELPING FUNCTIONS
    
    void Update () {
		
	}
	#endregion
}
