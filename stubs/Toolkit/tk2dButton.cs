// Stand-in for 2D Toolkit's tk2dButton. A touch that lands on this object's collider raises
// ButtonDownEvent; releasing that touch while still on the object raises ButtonPressedEvent.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public delegate void ButtonHandlerDelegate(tk2dButton source);

	public event ButtonHandlerDelegate ButtonDownEvent;
	public event ButtonHandlerDelegate ButtonPressedEvent;

	private bool held = false;

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			held = IsTouched();
			if (held && ButtonDownEvent != null)
			{
				ButtonDownEvent(this);
			}
		}

		if (Input.GetMouseButtonUp(0))
		{
			if (held && IsTouched() && ButtonPressedEvent != null)
			{
				ButtonPressedEvent(this);
			}
			held = false;
		}
	}

	private bool IsTouched()
	{
		Camera viewCamera = Camera.main;
		if (viewCamera == null)
		{
			return false;
		}

		Ray ray = viewCamera.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		return Physics.Raycast(ray, out hit, 1.0e8f, ~0) && hit.collider != null && hit.collider.gameObject == gameObject;
	}
}
