// Plain stand-in for 2D Toolkit (tk2d): the button and text mesh the game's scripts use.
using UnityEngine;

/// <summary>
/// Only OnMouseUp is imitated; the stub has no press or hover states and sends one message per tap.
/// </summary>
public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName;
    public int ObjectNumber;

    // A tap: the host sends OnMouseUp to the object under the finger.
    void OnMouseUp()
    {
        if (enabled) targetObject.SendMessage(messageName, ObjectNumber);
    }
}

public class tk2dTextMesh : MonoBehaviour
{
    /// <summary>
    /// A plain field here: setting it rebuilds no mesh, unlike the tk2d text mesh.
    /// </summary>
    public string text;
}

// Imported by the scripts and not used; the internal marker makes the namespace reach the game.
namespace tk2dRuntime.TileMap { static class Imported { } }
