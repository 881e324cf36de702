/*
 * Main-menu controller: SettingsAnim(1) fans three settings buttons out from the gear and turns
 * it, and SettingsAnim(2) folds them back. Each call sets the gear button's ObjectNumber to the
 * other value and keeps the gear disabled until a callback on the last button's tween re-enables
 * it. Play opens the Selection scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{

    /// <summary>
    /// Assigned in Start.
    /// </summary>
    public static MainMenu instance;
    public GameObject[] SettingAllBtn;
    public GameObject SettingBtn;

    void Start()
    {
        instance = this;
    }

    /// <summary>
    /// Needs at least three entries in SettingAllBtn.
    /// </summary>
    public void SettingsAnim(int no)
    {
        SettingBtn.GetComponent<tk2dButton>().enabled = false;
        if (no == 1)
        {
            SettingBtn.GetComponent<tk2dButton>().ObjectNumber = 2;
            // Opening uses delays of 0, 0.25 and 0.5 s for buttons 0, 1 and 2. Button 2 finishes
            // last, at 1.5 s, and its callback enables the buttons.
            iTween.MoveTo(SettingAllBtn[0], iTween.Hash("x", 6.023f, "y", 2.41f, "time", 1f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutBack,
                "oncomplete", "", "oncompletetarget", gameObject));
            iTween.MoveTo(SettingAllBtn[1], iTween.Hash("x", 5.27f, "y", 2.5f, "time", 1f, "delay", .25f, "islocal", true, "easetype", iTween.EaseType.easeOutBack,
                "oncomplete", "", "oncompletetarget", gameObject));
            iTween.MoveTo(SettingAllBtn[2], iTween.Hash("x", 5.19f, "y", 3.231f, "time", 1f, "delay", .5f, "islocal", true, "easetype", iTween.EaseType.easeOutBack,
                "oncomplete", "SettingBtnHandleOn", "oncompletetarget", gameObject));
            iTween.RotateTo(SettingBtn, iTween.Hash("z", 80f, "time", 1f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeInBack,
                "oncomplete", "", "oncompletetarget", gameObject));

        }
        if (no == 2)
        {
            SettingBtn.GetComponent<tk2dButton>().ObjectNumber = 1;
            // Closing reverses the delays, so button 2 leaves first. Its callback fires at 1 s,
            // while button 0 is still moving until 1.5 s.
            iTween.MoveTo(SettingAllBtn[0], iTween.Hash("x", 6.023f, "y", 3.231f, "time", 1f, "delay", .5f, "islocal", true, "easetype", iTween.EaseType.easeInBack,
                "oncomplete", "", "oncompletetarget", gameObject));
            iTween.MoveTo(SettingAllBtn[1], iTween.Hash("x", 6.023f, "y", 3.231f, "time", 1f, "delay", .25f, "islocal", true, "easetype", iTween.EaseType.easeInBack,
                "oncomplete", "", "oncompletetarget", gameObject));
            iTween.MoveTo(SettingAllBtn[2], iTween.Hash("x", 6.023f, "y", 3.231f, "time", 1f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeInBack,
                "oncomplete", "SettingBtnHandleOff", "oncompletetarget", gameObject));
            iTween.RotateTo(SettingBtn, iTween.Hash("z", 0f, "time", 1f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutBack,
                "oncomplete", "", "oncompletetarget", gameObject));
        }
    }
    void SettingBtnHandleOn()
    {
        // The gear and every settings button become clickable once the menu is open.
        SettingBtn.GetComponent<tk2dButton>().enabled = true;
        for (int i = 0; i < SettingAllBtn.Length; i++)
        {
            SettingAllBtn[i].GetComponent<tk2dButton>().enabled = true;
        }
    }
    void SettingBtnHandleOff()
    {
        // The gear is re-enabled but the folded buttons are disabled, so hidden buttons can't be
        // pressed.
        SettingBtn.GetComponent<tk2dButton>().enabled = true;
        for (int i = 0; i < SettingAllBtn.Length; i++)
        {
            SettingAllBtn[i].GetComponent<tk2dButton>().enabled = false;
        }
    }
    void Play()
    {
        SceneManager.LoadScene("Selection");
    }
    /// <summary>
    /// Bounces "next" into place with particles and sounds, and then NextEffect adds rightarrow to
    /// it.
    /// </summary>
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
