/*
 * ScoreCheckingComplete stores 1 under the object's name and hides it; Start hides it whenever
 * that value is found.
 */
using UnityEngine;

public class WatchAdsPopHandle : MonoBehaviour
{
    void Start()
    {
        if (PlayerPrefs.GetInt(gameObject.name) == 1)
        {
            gameObject.SetActive(false);
        }
    }
    public void ScoreCheckingComplete()
    {
        PlayerPrefs.SetInt(gameObject.name, 1);
        gameObject.SetActive(false);
    }
}
