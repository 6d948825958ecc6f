/*
 * Orbits the camera around folowPoint with a mouse drag and zooms the field of view with a
 * two-finger pinch. Start records the camera's distance to the follow point, and Turn keeps that
 * distance when it changes the pitch. CloserorAway also reports to Monitor whether exactly one
 * touch is active. Zoom is clamped to 23–25 degrees.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
		public Transform folowPoint;
		private Transform trans;
		private Transform lasttrans;
		private float speed;
		private Vector3 lastPosition;
		private Vector3 currentPosition;
		private Vector3 drag;
		private Touch lasttouch1;
		private Touch lasttouch2;
		private float distancetopoint;
		private float minView;
		private float maxView;
		private float rotatespeed;
		private float yrotateangle;
		private Quaternion quat;

		public CameraFollow ()
		{
		}

		void Start ()
		{
				speed = 0.2f;
				rotatespeed = 0.1f;

				minView = 23f;
				maxView = 25f;
				trans = GetComponent<Transform> ();

				// folowPoint must be assigned before Start runs, because this distance is read
				// from it.
				distancetopoint = Vector3.Distance (folowPoint.position, trans.position);
				print (distancetopoint);
		}
	
		// Update is called once per frame
		void Update ()
		{

				CloserorAway ();
				Turn ();
		}


		public void Turn ()
		{
				if (Input.GetMouseButtonDown (0)) {
						lastPosition = Input.mousePosition;
				}
				if (Input.GetMouseButton (0)) {
						currentPosition = Input.mousePosition;
						// lastPosition is reset at the end of each dragged frame, so this is the
						// movement since the last frame, not since the press.
						drag = currentPosition - lastPosition;
						if (drag == Vector3.zero)
								return;
						// A mostly horizontal drag yaws around the world up axis through the
						// follow point; with speed 0.2, a 10-pixel drag turns 2 degrees.
						if (Mathf.Abs (drag.x) > Mathf.Abs (drag.y)) {
								trans.RotateAround (folowPoint.position, Vector3.up, speed * drag.x);
						}

						if (Mathf.Abs (drag.x) <= Mathf.Abs (drag.y)) {
								// Pitch accumulates in yrotateangle, which starts at 0 rather than
								// at the camera's starting pitch. For example, a 50-pixel upward
								// drag adds 5 degrees, and the total is kept within 0–80.
								yrotateangle += drag.y * rotatespeed;
								yrotateangle = Mathf.Clamp (yrotateangle, 0, 80f);
								Vector3 temp = trans.rotation.eulerAngles;
								quat = Quaternion.Euler (yrotateangle, temp.y, temp.z);
								trans.rotation = quat;

								// The camera stays distancetopoint behind its new facing from the
								// follow point, so it keeps looking at it.
								Vector3 position = folowPoint.position - quat * Vector3.forward * distancetopoint;
								trans.position = position;

						}

						lastPosition = Input.mousePosition;

				}

		}



		public void CloserorAway ()
		{
				if (Input.touchCount <= 0) {
						return;
				}
				//singleTouch
				else if (Input.touchCount == 1) {
						Monitor.Instance.Isonetouch (true);
				}
				//many
				else if (Input.touchCount >= 2) {
						Monitor.Instance.Isonetouch (false);
						Touch temp1 = Input.GetTouch (0);
						Touch temp2 = Input.GetTouch (1);
						// A new finger, like a default Touch, has phase Began, so the first
						// frames of each pinch only record positions.
						if (temp1.phase == TouchPhase.Began || temp2.phase == TouchPhase.Began || lasttouch2.phase == TouchPhase.Began && lasttouch1.phase == TouchPhase.Began) {
								lasttouch1 = temp1;
								lasttouch2 = temp2;
						} else {
								float lastdistance = Vector2.Distance (lasttouch1.position, lasttouch2.position);
								float currentdistance = Vector2.Distance (temp1.position, temp2.position);

								// Spreading the fingers 40 pixels apart gives a zoomsize of 2,
								// which lowers the field of view by 2 before clamping.
								float zoomsize = (currentdistance - lastdistance) / 20;

								// Changes below 0.05, which is a finger-distance change under 1
								// pixel, leave the field of view alone.
								if (Mathf.Abs (zoomsize) >= 0.05f) {
										float temp = trans.gameObject.GetComponent<Camera> ().fieldOfView - zoomsize;
										temp = Mathf.Clamp (temp, minView, maxView);
										trans.gameObject.GetComponent<Camera> ().fieldOfView = temp;
								}

								lasttouch1 = temp1;
								lasttouch2 = temp2;
						}
						
						
				} 
		}
}
