/*
 * Cup trigger for the last two stages, checked as separate tags. A "teabag" hit hides and locks
 * the bag, tints ObjTeaBagCup opaque white and has Food1.AddDragReadyCup make the cup draggable
 * after 1 s. A "tray" hit snaps the tray into place, adds 10 points through ScoreHandling and
 * starts Food1.BellComes for the ending. The other members are finish helpers that run only when
 * called.
 */
using UnityEngine;
using tk2dRuntime.TileMap;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
public class Food1Trrigerhiting : MonoBehaviour
{

    public static bool MouseUp;
    public bool _IsExit;
    int CountImg;
    private GameObject _refOther;


    // Use this for initialization
    void Start()
    {
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "teabag")
        {
            print("hit is::" + other.tag);

            other.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            // Stops any iTween on the bag, such as a running scale effect.
            iTween.Stop(other.gameObject);
            // Colour (1, 1, 1, 1) is full white at full alpha.
            Food1.instance.ObjTeaBagCup.GetComponent<SpriteRenderer>().color = new Color(1f, 1, 1, 1);


            StartCoroutine(Food1.instance.AddDragReadyCup());
            // Without its dg and BoxCollider the bag can no longer be dragged or trigger again.
            Destroy(other.gameObject.GetComponent<dg>());
            Destroy(other.gameObject.GetComponent<BoxCollider>());
            // Random.Range(1, 15) picks random1 through random14.
            GameObject.Find("random" + (Random.Range(1, 15))).GetComponent<AudioSource>().Play();
        }
        if (other.tag == "tray")
        {
            print("trig obj ready cup::" + other.name);
            Destroy(other.gameObject.GetComponent<dg>());
            // Same local spot, (-4.4, -0.09, 0), that Food1TrayHit uses, at scale 1.
            other.gameObject.transform.localPosition = new Vector3(-4.4f, -0.09f, 0);
            other.gameObject.transform.localScale = new Vector3(1f, 1f, 1);
            iTween.Stop(other.gameObject);

            // AddScore is given this cup's transform along with the 10 points.
            ScoreHandling.instance.AddScore(10, gameObject.transform);
            GameObject.Find("random" + (Random.Range(1, 15))).GetComponent<AudioSource>().Play();
            // BellComes runs on this component, so it stops if this GameObject is deactivated.
            StartCoroutine(Food1.instance.BellComes());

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
