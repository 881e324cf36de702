/*
 * Handles items entering the jug's trigger, using Food2.instance for the milk step. Milk is locked
 * into a pouring pose and hands off to JugWrokingComplete, while fruit jumps up with jugcap
 * turning alongside it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using belvavan.Global;
using DG.Tweening;
using System.Runtime.CompilerServices;
using UnityEngine.Purchasing;



public class JugTriger : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
    void OnTriggerEnter(Collider other)
    {
        print("milk hit" + other.name);

        // Milk loses dg and its collider so it triggers once. It is set to sorting order 0,
        // placed, tilted to 80 degrees, and the milk-in-jug sprite appears.
        if (other.gameObject.tag == "milk")
        {
            print("milk hit");
            Destroy(other.gameObject.GetComponent<dg>());
            Destroy(other.gameObject.GetComponent<BoxCollider>());
            other.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 0;
            other.transform.localPosition = new Vector3(-3.59f, 2.39f, 0f);
            iTween.RotateTo(other.gameObject, iTween.Hash("z", 80f, "time", 1f, "easetype", iTween.EaseType.linear,
          "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
              GameObject.Find("milk-in-jug").GetComponent<SpriteRenderer>().enabled = true;
            StartCoroutine(Food2.instance.JugWrokingComplete());
        }

        // Fruit only loses dg and keeps its collider before its 0.8 s jump.
        if (other.gameObject.tag == "fruit")
        {
            Destroy(other.gameObject.GetComponent<dg>());
            other.gameObject.transform.DOLocalJump(new Vector3(-1.02f, 4.68f, 0f), 1, 1, 0.8f);
            iTween.RotateTo(other.gameObject, iTween.Hash("z", 80f, "time", 1f, "easetype", iTween.EaseType.linear,
         "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
            iTween.RotateTo(GameObject.Find("jugcap"), iTween.Hash("z", 80f, "time", 1f, "easetype", iTween.EaseType.linear,
         "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
        }
       

    }
    public void endscene()
    {
        // The arrow's move calls NextEffect on this object when it ends, which adds rightarrow to
        // next.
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
