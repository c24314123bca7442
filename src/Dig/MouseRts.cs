using UnityEngine;

namespace Dig
{
	public class MouseRts : MonoBehaviour
	{
		//Camera Level
		public float MaxYPosition = -800; //Represents the camera's level.
		public int LevelArea = 100; //How far in pixels the cursor has to be from the top or bottom of the screen for the level to move.

		//Camera Scrolling
		public int ScrollSpeed = 25; //How fast the scrolling will occur.
		public int ScrollArea = 25; //How far in pixels the cursor has to be from the top or bottom of the screen for the scrolling to occur.
		public int DragSpeed = 100; //How fast the dragging will occur.

		//Camera Zooming
		public int ZoomSpeed = 25; //How fast the camera will zoom in and out.
		public int ZoomMin = 20; //The closest the camera can get to the ground.
		public int ZoomMax = 100; //The farthest the camera can get from the ground.

		//Camera Panning
		public int PanSpeed = 50; //How fast the panning will occur.
		public int PanAngleMin = 25; //Lowest vertical angle the camera can pan to.
		public int PanAngleMax = 80; //Highest vertical angle the camera can pan to.

		//Camera Holding
		public float ScrollTimeThreshold = 0.15f; //The time count to allow holding a mouse button to pan around before considering it a touch down event (or click).
		public float ScrollMoveThreshold = 5; //Move threshold that needs to be met before panning around occurs, even if holding time has been met.
	
		//Camera Control
		public bool locked = true; //If this is true, the camera will not move. Useful for integrating the camera with gameplay.
		private float scrollToScreenSizeRatio = 1;
		private float? previousYPosition;
		private float holdTime;
		private float autoScrollSpeed = 1;
		private bool autoScroll, autoScrollDown;

		public GameObject Parallax1_GameObject;
		public float Parallax1_Offset;
		public float Parallax1_Rate;
		public GameObject Parallax2_GameObject;
		public float Parallax2_Offset;
		public float Parallax2_Rate;
		public GameObject Parallax3_GameObject;
		public float Parallax3_Offset;
		public float Parallax3_Rate;

		private void Awake ()
		{
			scrollToScreenSizeRatio = 800f / Screen.height;
		}

		void Update ()
		{
			if (!Dig.Common.Utils.gameState.Paused && !locked) {
				Vector3 offset = Vector3.zero;

				offset += new Vector3 (0, Input.GetAxis ("Vertical"), 0);

				if (Input.GetMouseButton (0)) {
					holdTime += Time.deltaTime;

					if (previousYPosition == null) {
						previousYPosition = Input.mousePosition.y;
					} else if (holdTime > ScrollTimeThreshold || Mathf.Abs (previousYPosition.Value - Input.mousePosition.y) > ScrollMoveThreshold) {
						offset += new Vector3 (0, (previousYPosition.Value - Input.mousePosition.y) * scrollToScreenSizeRatio, 0);
						previousYPosition = Input.mousePosition.y;
					}
				} else {
					holdTime = 0;

					previousYPosition = null;
				}

				//Position
				Vector3 pos = camera.transform.position + offset;

				//Boundaries
				if (pos.y < MaxYPosition) {
					pos.y = MaxYPosition;
				} else if (pos.y > 0) {
					pos.y = 0;
				}
		
				//Apply everything that we have done to the RTS camera.
				camera.transform.position = pos;

				Parallax1_GameObject.transform.localPosition = new Vector3 (Parallax1_GameObject.transform.localPosition.x, pos.y / Parallax1_Rate + Parallax1_Offset, Parallax1_GameObject.transform.localPosition.z);
				Parallax2_GameObject.transform.localPosition = new Vector3 (Parallax2_GameObject.transform.localPosition.x, pos.y / Parallax2_Rate + Parallax2_Offset, Parallax2_GameObject.transform.localPosition.z);
				Parallax3_GameObject.transform.localPosition = new Vector3 (Parallax3_GameObject.transform.localPosition.x, pos.y / Parallax3_Rate + Parallax3_Offset, Parallax3_GameObject.transform.localPosition.z);
			}

			if (autoScroll) {
				ExecuteAutoScroll ();
			}
		}

		public void AutoScroll (bool down, float speed)
		{
			autoScroll = true;
			autoScrollDown = down;

			autoScrollSpeed = speed;
		}

		public void ExecuteAutoScroll ()
		{
			Vector3 pos = camera.transform.position;

			pos.y += autoScrollSpeed * Time.deltaTime * (autoScrollDown ? -1 : 1);

			//Boundaries 
			if (pos.y < MaxYPosition) {
				pos.y = MaxYPosition;
				autoScroll = false;
			}
			else if (pos.y > 0) {
				pos.y = 0;
				autoScroll = false;
			}
		
			//Apply everything that we have done to the RTS camera.
			camera.transform.position = pos;

			Parallax1_GameObject.transform.localPosition = new Vector3 (Parallax1_GameObject.transform.localPosition.x, pos.y / Parallax1_Rate + Parallax1_Offset, Parallax1_GameObject.transform.localPosition.z);
			Parallax2_GameObject.transform.localPosition = new Vector3 (Parallax2_GameObject.transform.localPosition.x, pos.y / Parallax2_Rate + Parallax2_Offset, Parallax2_GameObject.transform.localPosition.z);
			Parallax3_GameObject.transform.localPosition = new Vector3 (Parallax3_GameObject.transform.localPosition.x, pos.y / Parallax3_Rate + Parallax3_Offset, Parallax3_GameObject.transform.localPosition.z);
		}
	}
}
