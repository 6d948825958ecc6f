/*
 * Wires the child button named Closegame to Application.Quit, which ends a built player but is
 * ignored in the Editor.
 */
using UnityEngine;
using UnityEngine.UI;

public class CloseGame : MonoBehaviour
{
		private Button Closegame;

		// Use this for initialization
		void Start ()
		{
				Closegame = transform.Find ("Closegame").GetComponent<Button> ();
		
				Closegame.onClick.AddListener (() => {
						CloseGamethis ();
				});
		}
		//退出游戏事件：
		private void CloseGamethis ()
		{
				Application.Quit ();
		}
}
