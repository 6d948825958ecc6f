/*
 * Turns a UI button into a movement command: a click finds the object tagged "Header" and passes
 * this button's object name to its PlayerController.Move. Each frame, while
 * Monitor.Instance.IsOneTouchMonitor() is false, it tells Monitor.IsTurn whether the pointer is
 * acting on UI.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonMove : MonoBehaviour
{
		private string _name;
		private Button but;

		public ButtonMove ()
		{
		}

		private void Start ()
		{
				_name = gameObject.name;

				but = GetComponent<Button> ();
				but.onClick.AddListener (() => {
						GameObject.FindGameObjectWithTag ("Header").GetComponent<PlayerController> ().Move (_name);
				});

		}

		private void Update ()
		{
				if (!Monitor.Instance.IsOneTouchMonitor ()) {
						Monitor.Instance.IsTurn(IsActionOnUI());
						
				}
		}

		bool IsActionOnUI ()
		{
				// Both conditions must hold, so the pointer being over UI is not enough unless the
				// EventSystem also has a selected object.
				if (EventSystem.current.IsPointerOverGameObject () && EventSystem.current.currentSelectedGameObject != null) {
						return true;
				}  else {
						return false;
				}
		}
}
