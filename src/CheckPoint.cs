/*
 * Runs the level-select screen of ten buttons, found as children named "1" to "10". The highest
 * unlocked level is read from PlayerPrefs key "Level". At start, LevelUnlock hides the lock image
 * on every reached level. A click on an unlocked level plays the walk sound, goes through
 * UIManager into the scene, selects the level in ScenseManager and opens the starting UI. The
 * instance is exposed statically so other code can refresh the locks.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckPoint : MonoBehaviour
{
		private Button one;
		private Button two;
		private Button three;
		private Button four;
		private Button five;
		private Button six;
		private Button seven;
		private Button eight;
		private Button nine;
		private Button ten;
		private Button[] buts;
		private int level;

		/// <summary>
		/// It is set in Awake, and a later instance replaces an earlier one.
		/// </summary>
		private static CheckPoint _instance;

		public static CheckPoint Instance {
				get{ return _instance;}
		}


		// Use this for initialization
		void Awake ()
		{
				// Assigning in Awake makes Instance available to other scripts' Start methods.
				_instance = this;
		}

		void Start ()
		{

				// Each Find needs a child with exactly this name; LevelUnlock later parses these
				// same names as numbers.
				one = transform.Find ("1").GetComponent<Button> ();
				one.onClick.AddListener (() => {
						Onelevel ();
				});

				two = transform.Find ("2").GetComponent<Button> ();
				two.onClick.AddListener (() => {
						Twolevel ();
				});

				three = transform.Find ("3").GetComponent<Button> ();
				three.onClick.AddListener (() => {
						Threelevel ();
				});

				four = transform.Find ("4").GetComponent<Button> ();
				four.onClick.AddListener (() => {
						Fourlevel ();
				});

				five = transform.Find ("5").GetComponent<Button> ();
				five.onClick.AddListener (() => {
						Fivelevel ();
				});

				six = transform.Find ("6").GetComponent<Button> ();
				six.onClick.AddListener (() => {
						Sixlevel ();
				});

				seven = transform.Find ("7").GetComponent<Button> ();
				seven.onClick.AddListener (() => {
						Sevenlevel ();
				});

				eight = transform.Find ("8").GetComponent<Button> ();
				eight.onClick.AddListener (() => {
						Eightlevel ();
				});

				nine = transform.Find ("9").GetComponent<Button> ();
				nine.onClick.AddListener (() => {
						Ninelevel ();
				});

				ten = transform.Find ("10").GetComponent<Button> ();
				ten.onClick.AddListener (() => {
						Tenlevel ();
				});

				// The buttons are listed in level order, though LevelUnlock relies only on each
				// button's name.
				buts = new Button[10]{
						one, two, three, four, five, six, seven, eight, nine, ten		
				};
				
				// GetInt returns 0 when "Level" was never saved, so no lock image is hidden then.
				LevelUnlock (PlayerPrefs.GetInt ("Level"));
		}

		/// <summary>
		/// Level 1 is not checked against Unlock, so it opens even when no progress is saved.
		/// </summary>
		void Onelevel ()
		{

				SoundManager.Instance.PlayWalk ();

				UIManager.Instance.EnterIntoScense ();
				UIManager.Instance.CloseUICamera ();
				ScenseManager.Instance.SelectLevel (1);
				UIManager.Instance.OpenStartingUI ();
	
		}

		void Twolevel ()
		{
				// Every level after the first returns quietly while it is locked, with no sound
				// and no UI change.
				if (!Unlock (2)) {
						return;
				}

				SoundManager.Instance.PlayWalk ();


				UIManager.Instance.EnterIntoScense ();
				UIManager.Instance.CloseUICamera ();
				ScenseManager.Instance.SelectLevel (2);
				UIManager.Instance.OpenStartingUI ();
	
		}

		void Threelevel ()
		{
				if (!Unlock (3)) {
						return;
				}
				SoundManager.Instance.PlayWalk ();

				UIManager.Instance.EnterIntoScense ();
				UIManager.Instance.CloseUICamera ();
				ScenseManager.Instance.SelectLevel (3);
				UIManager.Instance.OpenStartingUI ();
	
		}

		void Fourlevel ()
		{
				if (!Unlock (4)) {
						return;
				}

				SoundManager.Instance.PlayWalk ();


				UIManager.Instance.EnterIntoScense ();
				UIManager.Instance.CloseUICamera ();
				ScenseManager.Instance.SelectLevel (4);
				UIManager.Instance.OpenStartingUI ();
	
		}

		void Fivelevel ()
		{
				if (!Unlock (5)) {
						return;
				}

				SoundManager.Instance.PlayWalk ();

				UIManager.Instance.EnterIntoScense ();
				UIManager.Instance.CloseUICamera ();
				ScenseManager.Instance.SelectLevel (5);
				UIManager.Instance.OpenStartingUI ();
	
		}

		void Sixlevel ()
		{
				if (!Unlock (6)) {
						return;
				}

				SoundManager.Instance.PlayWalk ();

				UIManager.Instance.EnterIntoScense ();
				UIManager.Instance.CloseUICamera ();
				ScenseManager.Instance.SelectLevel (6);
				UIManager.Instance.OpenStartingUI ();
	
		}

		void Sevenlevel ()
		{
				if (!Unlock (7)) {
						return;
				}

				SoundManager.Instance.PlayWalk ();

				UIManager.Instance.EnterIntoScense ();
				UIManager.Instance.CloseUICamera ();
				ScenseManager.Instance.SelectLevel (7);
				UIManager.Instance.OpenStartingUI ();
	
		}

		void Eightlevel ()
		{
				if (!Unlock (8)) {
						return;
				}

				SoundManager.Instance.PlayWalk ();

				UIManager.Instance.EnterIntoScense ();
				UIManager.Instance.CloseUICamera ();
				ScenseManager.Instance.SelectLevel (8);
				UIManager.Instance.OpenStartingUI ();
	
		}

		void Ninelevel ()
		{
				if (!Unlock (9)) {
						return;
				}

				SoundManager.Instance.PlayWalk ();

				UIManager.Instance.EnterIntoScense ();
				UIManager.Instance.CloseUICamera ();
				ScenseManager.Instance.SelectLevel (9);
				UIManager.Instance.OpenStartingUI ();
		}

		void Tenlevel ()
		{
				if (!Unlock (10)) {
						return;
				}

				SoundManager.Instance.PlayWalk ();

				UIManager.Instance.EnterIntoScense ();
				UIManager.Instance.CloseUICamera ();
				ScenseManager.Instance.SelectLevel (10);

				UIManager.Instance.OpenStartingUI ();
	
		}

		/// <summary>
		/// Hides the child "Image" of each button whose numeric name is at most num. For example,
		/// num 3 hides the locks on 1, 2 and 3, and num 0 hides none. A name that is not a number
		/// makes int.Parse throw.
		/// </summary>
		public void LevelUnlock (int num)
		{
				foreach (Button b in buts) {
						if (int.Parse (b.name) <= num) {
								GameObject _lock = b.transform.Find ("Image").gameObject;
								_lock.SetActive (false);
						}
				}
		}


		/// <summary>
		/// PlayerPrefs is read again on each click, so progress saved after Start is honoured even
		/// if the lock images were not refreshed. With a saved level of 4, Unlock(5) is false.
		/// </summary>
		private bool Unlock (int num)
		{
				level = PlayerPrefs.GetInt ("Level");

				if (num <= level) {
						return true;
				} else {
						return false;
				}

		}
}
