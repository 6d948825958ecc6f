/*
 * Moves the object forward along z until it is 5 units past its start, then back to the start, at
 * 0.8 units per second. Each frame it reports its z change and transform to Monitor.FollowForward.
 */
using UnityEngine;

public class ForwordMove : MonoBehaviour
{
		private Transform trans;
		private float distance;
		private Vector3 startPosition;
		private bool isTurn;
		private float variables;
		private float speed;
		private Vector3 lastTrans;
		private Vector3 currentTrans;

		// Use this for initialization
		void Start ()
		{
				trans = GetComponent<Transform> ();

				isTurn = false;
				startPosition = trans.position;
				lastTrans = trans.position;
				distance = 5.0f;
				speed = 0.8f;
		}
	
		// Update is called once per frame
		void Update ()
		{
				Move ();
		}

		private void Move ()
		{
				if (trans.position.z - startPosition.z <= 5.0f && !isTurn) {
						trans.Translate (Vector3.forward * Time.deltaTime * speed);
				}

				// isTurn turns on only beyond 5 and off only below 0, so the direction holds for
				// the whole trip between the ends.
				if (trans.position.z - startPosition.z > 5.0f) {
						isTurn = true;
				}

				if (trans.position.z - startPosition.z >= 0 && isTurn) {
						trans.Translate (Vector3.forward * Time.deltaTime * (-1) * speed);
				}

				if (trans.position.z - startPosition.z < 0) {
						isTurn = false;
				}

				currentTrans = trans.position;
				// This is the per-frame z change, replacing the 5.0 set in Start. At 50 frames per
				// second it is about 0.016 going out and negative on the way back.
				distance = currentTrans.z - lastTrans.z;

				Monitor.Instance.FollowForward (distance, trans);

				lastTrans = trans.position;

		}
}
