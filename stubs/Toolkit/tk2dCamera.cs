// Stand-in for 2D Toolkit's tk2dCamera: the game only sets its zoom to fit the screen size.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
	public float ZoomFactor = 1f;
}
