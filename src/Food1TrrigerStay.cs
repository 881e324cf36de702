/*
 * Cup trigger for the ObjCattle stage. When a collider tagged "cattle" enters, it is snapped to
 * local (1.9, 2.15). ObjCattle is drawn at sorting order 2, its drag and box collider are removed,
 * and Food1.CattleWorking runs on this component.
 */
using UnityEngine;
using tk2dRuntime.TileMap;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
public class Food1TrrigerStay : MonoBehaviour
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
        if (other.tag == "cattle")
        {
            print("other.name::" + other.name);
            other.gameObject.transform.localPosition = new Vector3(1.9f, 2.15f, 0);
            Food1.instance.ObjCattle.GetComponent<SpriteRenderer>().sortingOrder = 2;
            // Removing dg and the BoxCollider ends dragging and further trigger contacts from it,
            // so the pour starts once.
            Destroy(other.gameObject.GetComponent<dg>());
            Destroy(other.gameObject.GetComponent<BoxCollider>());

            // The coroutine belongs to this MonoBehaviour; deactivating this GameObject would stop
            // the pour midway.
            StartCoroutine(Food1.instance.CattleWorking());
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
