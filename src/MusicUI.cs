/*
 * Hooks up the MusicButton child to open the music menu. Clicking it plays the click sound, shows
 * the UI camera and the menu, and hides the move buttons and the starting UI.
 */
using UnityEngine;
using UnityEngine.UI;
public class MusicUI : MonoBehaviour
{
    Button musicUI;
    private void Start()
    {
        musicUI = transform.Find("MusicButton").GetComponent<Button>();
        musicUI.onClick.AddListener(()=> {
            OpenmusicUI();
        });
    }
    void OpenmusicUI()
    {
        SoundManager.Instance.PlayWalk();
        UIManager.Instance.OpenUICamera();
        ScenseManager.Instance.CloseButtonUI();
        UIManager.Instance.OpenMusicmenuUI();
        UIManager.Instance.CloseStartingUI();
    }
}
