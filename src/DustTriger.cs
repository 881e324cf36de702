/*
 * When the cleaner's collider leaves a "dust" object, it fades that dust out over one second and
 * switches off its collider. It then removes the cleaner's dg script, tells LevelSelection the
 * cleaning is done and re-enables its buttons and the scroll view.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DustTriger : MonoBehaviour
{
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "dust")
        {
            print("dust clean::" + other.name);
            other.gameObject.GetComponent<SpriteRenderer>().DOFade(0, 1f);
            other.gameObject.GetComponent<BoxCollider>().enabled = false;
            Destroy(gameObject.GetComponent<dg>());
            LevelSelection.instance.gameObject.SendMessage("DustCleanerWorkingComplete");
            LevelSelection.instance.EnableAllBtn();
            GameObject.Find("Scroll View").GetComponent<ScrollRect>().enabled = true;
        }
    }
}
