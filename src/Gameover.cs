/*
 * Hooks the child AgainButton so that a click plays the walk sound and asks UIManager.StartGame to
 * play again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gameover : MonoBehaviour
{
		private Button OverBut;
	
		void Start ()
		{
				OverBut = transform.Find ("AgainButton").GetComponent<Button> ();

				OverBut.onClick.AddListener (() => {
						Startgame ();
				});
		}

		private void Startgame()
		{
				SoundManager.Instance.PlayWalk();
			UIManager.Instance.StartGame();
		}
		

}
