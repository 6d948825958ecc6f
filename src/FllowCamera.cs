using UnityEngine;

public class FllowCamera : MonoBehaviour
{
		private Vector3 vecchange;
		
		private Transform nowTrans;
		public Transform transCamera;
		private Vector3 vec;
	
		// Use this for initialization
		void Start ()
		{
				nowTrans = GetComponent<Transform> ();
		
		}
	
		// Update is called once per frame
		void Update ()
		{
				Follow ();
		}

		private void Follow ()
		{
				// Copies only the camera's yaw, so this object turns with the camera but stays
				// level.
				vec = transCamera.eulerAngles;
				vecchange = new Vector3 (0, vec.y, 0);
				nowTrans.rotation = Quaternion.Euler (vecchange);
		}

		
		

}
