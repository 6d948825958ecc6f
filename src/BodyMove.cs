/*
 * Moves each linked segment into the position its predecessor just left, so a chain trails its
 * head, and destroys itself on request.
 */
using UnityEngine;

public class BodyMove : MonoBehaviour
{
		public BodyMove next;

		public BodyMove ()
		{
		}

		public void Move_ (Vector3 pos)
		{
				Vector3 temp = transform.position;

				transform.position = pos;

				if (next != null) {
						next.Move_ (temp);
				}

		}

		public void Destroyself (bool isdes)
		{
				if (isdes) {
						Destroy (gameObject);
				}
		}
}
