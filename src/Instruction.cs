/*
 * Leaves the instruction screen. A click on the child Return button plays the walk sound, opens
 * the start page, then closes the starting and instruction UIs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Instruction : MonoBehaviour
{

		private Button Return;
		// Use this for initialization
		void Start ()
		{
				Return = transform.Find ("Return").GetComponent<Button> ();
		
				Return.onClick.AddListener (() => {
						Returnstart ();
				});
		}

		private void Returnstart ()
		{
				SoundManager.Instance.PlayWalk ();

				UIManager.Instance.OpenStartPage ();
				UIManager.Instance.CloseStartingUI ();
				UIManager.Instance.CloseinstructionUI ();
		}
}
