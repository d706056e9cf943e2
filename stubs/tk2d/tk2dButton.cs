// Replacement of 2D Toolkit (tk2d): the button and the camera. A button sends its ActionDown and ActionUp
// messages to targetObject when pressed and released, while it is enabled.
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class tk2dButton : MonoBehaviour
{
    public Camera viewCamera;
    public GameObject targetObject;
    public string ActionDown = "";
    public string ActionUp = "";

    void OnMouseDown() { Send(ActionDown); }
    void OnMouseUp() { Send(ActionUp); }

    void Send(string message)
    {
        if (enabled && targetObject && !string.IsNullOrEmpty(message))
            targetObject.SendMessage(message);
    }
}

public class tk2dCamera : MonoBehaviour
{
    public static tk2dCamera Instance { get; private set; }

    void Awake() { Instance = this; }
}
