/*
 * Rotates this object in place from drags. Turnphone handles one-finger touch and runs only while
 * Monitor.Instance.CameraTurn() is true. Turnpc handles mouse drags. In both, the dominant drag
 * axis decides the turn: horizontal yaws around world up, and vertical sets an accumulated pitch
 * clamped to ±80 degrees.
 */
using UnityEngine;

public class CameraTurnOrder : MonoBehaviour
{
		private Vector3 lastPosition;
		private Vector3 currentPosition;
		private Vector3 drag;
		private float rotatespeed ;
		private float standardsize;
		private float minView;
		private float maxView;
		private float yrotateangle;
		private Quaternion quat;
		// Use this for initialization
		void Start ()
		{
			
			 rotatespeed = 1;
			
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (Monitor.Instance.CameraTurn ()) {
						Turnphone ();
				}
				
		}

		public void Turnpc ()
		{
				if (Input.GetMouseButtonDown (0)) {
						lastPosition = Input.mousePosition;
				}
				if (Input.GetMouseButton (0)) {
						currentPosition = Input.mousePosition;
						drag = currentPosition - lastPosition;
						if (drag == Vector3.zero)
								return;
						if (Mathf.Abs (drag.x) > Mathf.Abs (drag.y)) {
								// Only the sign of a horizontal drag matters here, so each dragged
								// frame yaws a fixed 4 degrees at rotatespeed 1.
								int d = 1;
								if (drag.x > 0) {
										d = 1;
								}
								if (drag.x == 0) {
										return;
								}
								if (drag.x < 0) {
										d = -1;
								}
								transform.Rotate (Vector3.up * d * rotatespeed * 4, Space.World);
						}
			
						if (Mathf.Abs (drag.x) <= Mathf.Abs (drag.y)) {
								// The factor is negative, so dragging up tilts the pitch angle
								// down; a 10-pixel upward drag subtracts 4 degrees.
								yrotateangle += drag.y * rotatespeed * (-0.4f);
								yrotateangle = Mathf.Clamp (yrotateangle, -80f, 80f);
								Vector3 temp = transform.rotation.eulerAngles;
								quat = Quaternion.Euler (yrotateangle, temp.y, temp.z);
								transform.rotation = quat;
						}
			
						lastPosition = Input.mousePosition;
			
				}
		}

		public void Turnphone ()
		{
				// Two or more touches are left to pinch zoom, so rotation needs exactly one
				// finger.
				if (Input.touchCount >= 2 || Input.touchCount == 0) {
						return;
				}
				Touch tc = Input.GetTouch (0);
				Vector2 temp = tc.deltaPosition;
				

				// deltaPosition is the finger's movement since the last frame, so a still finger
				// leaves the rotation untouched.
				if (temp == Vector2.zero) {
						return;
				}
						if (Mathf.Abs (temp.x) > Mathf.Abs (temp.y)) {
								// At rotatespeed 1, a horizontal swipe of 20 pixels yaws 10
								// degrees.
								transform.Rotate (Vector3.up * temp.x * rotatespeed * 0.5f, Space.World);
				}
			
						if (Mathf.Abs (temp.x) <= Mathf.Abs (temp.y)) {
								// Upward 10 pixels gives -6 degrees; the pitch is rebuilt from the
								// stored angle while keeping the current yaw and roll.
								yrotateangle += temp.y * rotatespeed * (-0.6f);
								yrotateangle = Mathf.Clamp (yrotateangle, -80f, 80f);

								Vector3 vec = transform.rotation.eulerAngles;
								quat = Quaternion.Euler (yrotateangle, vec.y, vec.z);
								transform.rotation = quat;
						}
				
			
				
		}
}
