/*
 * Calls onLongPress when a pointer stays down on this object for holdTime (0.5 s). Lifting the
 * pointer or leaving the object before then cancels the call that Invoke scheduled by name.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class ButtonLongPress : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
	private float holdTime = 0.5f;

	public UnityEvent onLongPress = new UnityEvent();

	public void OnPointerDown(PointerEventData eventData)
	{
		// The string must match the OnLongPress method name, or nothing is called.
		Invoke("OnLongPress", holdTime);
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		CancelInvoke("OnLongPress");
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		CancelInvoke("OnLongPress");
	}

	void OnLongPress()
	{
		onLongPress.Invoke();
	}
}
