using UnityEngine;

public class DestroyCube : MonoBehaviour
{
		private float timer;
		// Use this for initialization
		void Start ()
		{
				timer = 0;

		}
	
		// Update is called once per frame
		void Update ()
		{
				timer += Time.deltaTime;
				Destroy ();
	
		}

		private void Destroy ()
		{
				// Removes this object three seconds after its Start.
				if (timer >= 3) {
						UnityEngine.Object.Destroy (gameObject);
				}
		}
}
