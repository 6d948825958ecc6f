using UnityEngine;

public class CameraFiled : MonoBehaviour
{
		private Touch lasttouch1;
		private Touch lasttouch2;
		private float minView;
		private float maxView;


		public CameraFiled ()
		{
		}

		// Use this for initialization
		void Start ()
		{
				minView = 8.0f;
				maxView = 24.0f;
		}
	
		// Update is called once per frame
		void Update ()
		{
				CloserorAwayphone ();
		}



		public void CloserorAwayphone ()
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

								// Spreading fingers from 100 to 140 px gives 40 / 20 = 2,
								// narrowing the view by 2 degrees.
								float zoomsize = (currentdistance - lastdistance) / 20;

								// Below 0.05, a distance change under 1 px, the view is left
								// alone.
								if (Mathf.Abs (zoomsize) >= 0.05f) {
										float temp = gameObject.GetComponent<Camera> ().fieldOfView - zoomsize;
										temp = Mathf.Clamp (temp, minView, maxView);
										gameObject.GetComponent<Camera> ().fieldOfView = temp;
								}

								lasttouch1 = temp1;
								lasttouch2 = temp2;
						}
						
						
				} 
		}
}
