/*
 * Shows a message in the object's tk2d text and clears it two seconds later; Start publishes the
 * instance.
 */
using UnityEngine;

public class ToastMessage : MonoBehaviour
{
    public static ToastMessage Instance;

    void Start()
    {
        Instance = this;
    }
    public void ShowToastMessage(string message)
    {
        GetComponent<tk2dTextMesh>().text = message;
        Invoke("HideToastMessage", 2f);
    }
    void HideToastMessage()
    {
        GetComponent<tk2dTextMesh>().text = "";
    }
}
