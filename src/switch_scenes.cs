/*
 * Loads the scene named sceneName when this object's Button is clicked; without a Button or with
 * an empty name, no listener is added.
 */
using UnityEngine;
using UnityEngine.UI;

public class switch_scenes : MonoBehaviour {
		public string sceneName = "";

		public switch_scenes ()
		{
		}

		private void Start ()
		{
				Button tempButton = GetComponent<Button> ();

				if (tempButton != null && sceneName != "") {
						tempButton.onClick.AddListener (() => {
								Application.LoadLevel (sceneName);
						});
				}
		}

		private void Update ()
		{

		}

}
