/*
 * Relays UI pointer presses to another object: a press sends the method name in messageOn to
 * target, and a release sends messageOff, both through Unity's SendMessage.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickMessage : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public GameObject target = null;
    public string messageOn;
    public string messageOff;

    void Start()
    {

    }

    #region EventSystems.IPointerDown/Up Handler 인터페이스

    public void OnPointerDown(PointerEventData eventData)
    {
        if (target == null) { return; }
        // An empty name skips the send; DontRequireReceiver lets the target lack that method
        // without an error.
        if (messageOn.Length < 1) { return; }

        target.SendMessage(messageOn, SendMessageOptions.DontRequireReceiver);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (target == null) { return; }
        if (messageOff.Length < 1) { return; }

        target.SendMessage(messageOff, SendMessageOptions.DontRequireReceiver);
    }
    #endregion
}
