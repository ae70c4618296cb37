/*
 * Counts how long a pointer stays pressed on this button; after half a second, Update logs the
 * parent CompanionUI's companion name every frame until release resets the timer.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CompanionButtonUI : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public bool mouseDown;
	public float timeMouseDown;

	void Update()
    {
        if (mouseDown)
        {
			timeMouseDown += Time.deltaTime;
			if (timeMouseDown > 0.5f)
			{
				Debug.Log(transform.parent.GetComponent<CompanionUI>().companion.companionName);
			}
        }
    }

	public void OnPointerDown(PointerEventData eventData)
	{
		mouseDown = true;
		Debug.Log("donw");
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		mouseDown = false;
		timeMouseDown = 0;
		Debug.Log("up");
	}
}
