/*
 * Runs one cooking scene as a chain of timed steps. The jug and pan jump in, the jug pours water
 * when it is dropped on the pan, the uncooked pasta slides in and the stove button is enabled, the
 * stove cooks the pasta, a grid of sauce choices opens, the chosen bottle pours onto the pasta,
 * and a score, bell and sounds close the scene. Steps hand off through coroutines, Invoke by
 * method name and iTween oncomplete messages sent to this object, so the named methods must keep
 * their names. GlassTriger starts JugWorking and GridEffect through the static instance when
 * dragged items reach it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using belvavan.Global;
using System;
using DG.Tweening;
using System.Runtime.CompilerServices;
using UnityEngine.Purchasing;

public class Food6 : MonoBehaviour
{
    /// <summary>
    /// Set in Start. Other components reach this scene's steps through it, so they can only do so
    /// after Start has run.
    /// </summary>
    public static Food6 instance;

    public GameObject
    Grid,
     ObjJug,
     ObjPan,
     ObjPanWater,
     FireAnim,
     UnbakedPasta,
     BakedPasta, _refBottle, _refPastaKetchup;

    /// <summary>
    /// SelectedBottle indexes Bottle, PastaKatchup and BottlePar directly by the sauce number, so
    /// each array needs an entry at every number the grid can pass.
    /// </summary>
    public Sprite[] Bottle, PastaKatchup;
    public GameObject[] BottlePar;
    public GameObject  TransparentLayer;

    public int SelectFruitNo = 0;    


    void Start()
    {
        instance = this;
        JugAndSauspan();
    }

    /// <summary>
    /// Plays the show and hide sounds and jumps the jug and pan into place over 1 s. The jug only
    /// gets its dg and SimpleScale components once that jump has finished.
    /// </summary>
    void JugAndSauspan()
    {
        GameObject.Find("show").GetComponent<AudioSource>().Play();
        GameObject.Find("hide").GetComponent<AudioSource>().Play();
        ObjJug.transform.DOLocalJump(new Vector3(-5.01f, -0.06f, 0f), 1f, 1, 1f);
        ObjPan.transform.DOLocalJump(new Vector3(-0.14f, 0.89f, 0f), 1f, 1, 1f); 
        Invoke("AddDgJug", 1f);
    }

    void AddDgJug()
    {
        ObjJug.AddComponent<dg>();
        ObjJug.AddComponent<SimpleScale>();
    }

    /// <summary>
    /// //////////JUG////////
    /// </summary>
    public IEnumerator JugWorking()
    {
        // Snaps the jug above the pan and runs the pour. The jug tilts from 0.5 s, particles start
        // at 1.5 s, the pan water fades in from 2.5 s, and at 4 s the particles stop and the jug
        // turns back. At 5 s the jug moves off left, and its iTween callback calls PastaCome.
        ObjJug.transform.localPosition = new Vector2(-2f, 1.45f);
        yield return new WaitForSeconds(0.5f);
        iTween.RotateTo(ObjJug, iTween.Hash("z", -40f, "time", 1f, "easetype", iTween.EaseType.linear,
          "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
        yield return new WaitForSeconds(1f);
        GameObject.Find("waterpar").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(1f);
        ObjPanWater.transform.GetComponent<SpriteRenderer>().DOFade(1f, 1f);

        yield return new WaitForSeconds(1.5f);
        GameObject.Find("waterpar").GetComponent<ParticleSystem>().Stop();

        iTween.RotateTo(ObjJug, iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear,
         "oncomplete", string.Empty, "oncompletetarget", this.gameObject));

        yield return new WaitForSeconds(1f);
        iTween.MoveTo(ObjJug, iTween.Hash("x", -10.24f, "y", 0.99f, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.linear,
    "oncomplete", "PastaCome", "oncompletetarget", this.gameObject));
    }
    void PastaCome()
    {
        // When this move ends, iTween sends StoveBtnActive to this object.
        iTween.MoveTo(UnbakedPasta, iTween.Hash("x", -0.14f, "y", 1.54f, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.linear,
     "oncomplete", "StoveBtnActive", "oncompletetarget", this.gameObject));
    }
    void StoveBtnActive()
    {
        // Enables the stove button here, once the water and pasta are in place.
        GameObject.Find("stove-button-on").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("stove-button-on").AddComponent<SimpleScale>();
    }


    /// <summary>
    /// /////////STOVE////////
    /// </summary>
    IEnumerator StoveOn()
    {
        // Stops any iTween on the button and disables it so it cannot be pressed again while
        // cooking.
        iTween.Stop(GameObject.Find("stove-button-on"));
        GameObject.Find("stove-button-on").GetComponent<tk2dButton>().enabled = false;
        FireAnim.GetComponent<Animator>().enabled = true;
        GameObject.Find("frying").GetComponent<AudioSource>().Play(); 
        yield return new WaitForSeconds(1f);
        // From 1 s, the cooked pasta fades in over 9 s, the water fades out over 5 s, and the
        // uncooked pasta drops to local y -8.7 over 9 s, so one pasta seems to turn into the
        // other.
        BakedPasta.transform.GetComponent<SpriteRenderer>().DOFade(1f, 9f);
        ObjPanWater.transform.GetComponent<SpriteRenderer>().DOFade(0f, 5f);
        iTween.MoveTo(UnbakedPasta, iTween.Hash("x", -0.14f, "y", -8.7f, "time", 9f, "islocal", true, "easetype",
           iTween.EaseType.easeOutBounce, "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
        yield return new WaitForSeconds(5f); 
       

        // At 6 s the button art switches to off. ResetStove runs 0.5 s later, while the cooked
        // pasta fade still has 3.5 s left.
        GameObject.Find("stove-button-on").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("stove-button-off").GetComponent<SpriteRenderer>().enabled = true;

        Invoke("ResetStove", 0.5f);
    }
    void ResetStove()
    {
        print("reset");
        // Turns the fire off and clears its sprite so no frame stays visible, brings the plate in,
        // restores the on button art, then finishes the pasta step.
        FireAnim.GetComponent<Animator>().enabled =false;
        GameObject.Find("frying").GetComponent<AudioSource>().Stop();
        FireAnim.GetComponent<SpriteRenderer>().sprite = null;
        iTween.MoveTo(GameObject.Find("plate-big"), iTween.Hash("x", 4.73f, "y", -0.33f, "time", 1f, "islocal", true, "easetype",
           iTween.EaseType.easeOutBounce, "oncomplete", string.Empty, "oncompletetarget", this.gameObject));

        GameObject.Find("stove-button-off").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("stove-button-on").GetComponent<SpriteRenderer>().enabled = true;
        AddDragBakedPasta();
    }

    void AddDragBakedPasta()
    {
        // Moves the task-complete particles onto the cooked pasta before playing them.
        GameObject.Find("taskcomplt").transform.position = BakedPasta.transform.position;
        GameObject.Find("taskcomplt").GetComponent<ParticleSystem>().Play();
        BakedPasta.AddComponent<dg>();
        BakedPasta.AddComponent<SimpleScale>();
    }

   

    public IEnumerator GridEffect()
    {
        // Slides the grid up and shows TransparentLayer after 0.2 s. From 1.2 s it pops each child
        // with a spring ease and enables its button, one every 0.5 s, so with 7 children the last
        // is enabled at 4.2 s.
        iTween.MoveTo(Grid, iTween.Hash("x", 0f, "y", -2.44f, "time", 1f, "easetype", iTween.EaseType.linear,
          "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
        yield return new WaitForSeconds(0.2f);
        TransparentLayer.SetActive(true);
        yield return new WaitForSeconds(1f);
       
        for (int i = 0; i < Grid.transform.childCount; i++)
        {
            iTween.ScaleTo(Grid.transform.GetChild(i).gameObject, iTween.Hash("x", 0.78757f, "y", 0.78757f, "time", 1f, "easetype", iTween.EaseType.spring,
             "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
            Grid.transform.GetChild(i).gameObject.GetComponent<tk2dButton>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            GameObject.Find("item").GetComponent<AudioSource>().Play();
        }
    }
    /// <summary>
    /// Takes a sauce number counted from 1. For no 3, it stores LayerType 3, places the bottle at
    /// grid child 2, and uses Bottle[3], PastaKatchup[3] and BottlePar[3].
    /// </summary>
    IEnumerator SelectedBottle(int no)
    {
        PlayerPrefs.SetInt("LayerType", no);
        _refBottle.transform.localPosition = Grid.transform.GetChild(no - 1).gameObject.transform.localPosition;
        _refBottle.GetComponent<SpriteRenderer>().sprite = Bottle[no];
        _refPastaKetchup.GetComponent<SpriteRenderer>().sprite = PastaKatchup[no];
        yield return new WaitForSeconds(0.2f);
        // Shrinks the children from index 6 down to 0, 0.3 s apart, and disables their buttons.
        // The condition fails at once if the grid has fewer than seven children, and then none are
        // shrunk.
        for (int i = 6; i > -1 && i < Grid.transform.childCount; i--)
        {
            iTween.ScaleTo(Grid.transform.GetChild(i).gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 1f, "easetype", iTween.EaseType.easeInBack,
             "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
            Grid.transform.GetChild(i).gameObject.GetComponent<tk2dButton>().enabled = false;
           
            yield return new WaitForSeconds(0.3f);
            GameObject.Find("item").GetComponent<AudioSource>().Play();
        }
        yield return new WaitForSeconds(0.3f);
        TransparentLayer.SetActive(false);
        iTween.MoveTo(Grid, iTween.Hash("x", 0f, "y", -5f, "time", 1f, "easetype", iTween.EaseType.linear,
  "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
        //////////ketchup Comes//////
        yield return new WaitForSeconds(0.5f);
        // Shows the bottle, jumps it over the plate and turns it upside down. After 1 s its
        // particles start, then the bottle moves right over 6 s while the sauce layer fades in
        // over 10 s.
        _refBottle.GetComponent<SpriteRenderer>().enabled = true;
        _refBottle.transform.DOLocalJump(new Vector3(4.22f, 1.4f, 0f), 1f, 1, 1f);
        iTween.RotateTo(_refBottle, iTween.Hash("z", 180f, "time", 1f, "easetype", iTween.EaseType.linear,
          "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
        yield return new WaitForSeconds(1f);
        BottlePar[no].GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(_refBottle, iTween.Hash("x", 5.3f, "y", 1.38f, "time", 6f, "easetype", iTween.EaseType.linear,
        "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
        _refPastaKetchup.GetComponent<SpriteRenderer>().DOFade(1f, 10f);
        yield return new WaitForSeconds(7f);
        // Pouring stops after 7 s, the bottle hides as it turns back, and BellComes starts 1 s
        // later.
        BottlePar[no].GetComponent<ParticleSystem>().Stop();
        iTween.RotateTo(_refBottle, iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear,
          "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
        _refBottle.GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(1f);
        StartCoroutine(BellComes());
    }
   

    public IEnumerator BellComes()
    {
        yield return new WaitForSeconds(1f);
        ScoreHandling.instance.AddScore(10, _refBottle.transform);
        GameObject.Find("BellParent").transform.DOLocalJump(new Vector3(-4.61f, 0f, 0f), 1, 1, 1f);
        yield return new WaitForSeconds(0.8f);
        GameObject.Find("sceneend").GetComponent<ParticleSystem>().Play();
        // Random.Range with int bounds excludes the upper bound, so these play one of random1 to
        // random14 and one of v1 to v10.
        GameObject.Find("random" + UnityEngine.Random.Range(1, 15)).GetComponent<AudioSource>().Play();
        GameObject.Find("v" + UnityEngine.Random.Range(1, 11)).GetComponent<AudioSource>().Play();
      
    }
    public void endscene()
    {
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 8.91f, "y", -1.14f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce,
          "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
        GameObject.Find("subpar").GetComponent<ParticleSystem>().Play();
        GameObject.Find("task5").GetComponent<AudioSource>().Play();
        GameObject.Find("task4").GetComponent<AudioSource>().Play();
    }
    void NextEffect()
    {
        GameObject.Find("next").AddComponent<rightarrow>();
    }
    IEnumerator OnClickNext()
    {
        // Loads Selection after the 1 s rotation punch on mid has played.
        GameObject.Find("mid").transform.DOPunchRotation(new Vector3(0f, 0, 10f), 1f, 3, 0.7f);
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("Selection");
    }
   
    #region //HELPING FUNCTIONS
    void Back()
    {
        // Clears ActiveChars on GameManager before returning to Selection.
        GameManager.Instance.ActiveChars = 0;
        SceneManager.LoadScene("Selection");
    }
    void Update()
    {

    }
    #endregion
}
