/*
 * Holds scene helpers: a jump on ObjJump with a sound, turning on the Scroll View's scrolling, and
 * the next arrow sequence.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using belvavan.Global;
using UnityEngine.UI;
using DG.Tweening;
using System.Runtime.CompilerServices;
using UnityEngine.Purchasing;
public class JumpEffect : MonoBehaviour {
    public GameObject ObjJump;
	// Use this for initialization
	void Start () {
		
	}
    void JumpingEffect()
    {
        // The target is the object's own current local position, so it bounces twice in place with
        // power 20 over 0.8 s.
        ObjJump.transform.DOLocalJump(new Vector3(ObjJump.transform.localPosition.x, ObjJump.transform.localPosition.y, ObjJump.transform.localPosition.z), 20f, 2, 0.8f);
        GameObject.Find("jump").GetComponent<AudioSource>().Play();
    }
    void ScrollHandle()
    {
        // Enables the ScrollRect on the object named Scroll View.
        GameObject.Find("Scroll View").GetComponent<ScrollRect>().enabled = true;
    }
    public void endscene()
    {
        // When this move ends, iTween calls NextEffect here.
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
