/*
 * Wires up the music menu's buttons when the menu starts. The Return button goes back to the
 * starting screen, and each of the five song buttons asks SoundManager to play a background track.
 * Buttons are found by fixed child paths, so renaming or moving any of them in the hierarchy makes
 * Start fail.
 */
using UnityEngine;
using UnityEngine.UI;
public class MusicMenuUI : MonoBehaviour
{
    Button Return;
    Button song1;
    Button song2;
    Button song3;
    Button song4;
    Button song5;
    private void Start()
    {
        Return = transform.Find("Return").GetComponent<Button>();
        Return.onClick.AddListener(()=> {
            ReturnPage();
        });
        // Buttons song1 to song5 map to track indexes 0 to 4 in playBackmusic.
        song1= transform.Find("Backmusic/Scroll View/Viewport/Content/song1").GetComponent<Button>();
        song1.onClick.AddListener(()=> {
            PlaySong1();
        });
        song2 = transform.Find("Backmusic/Scroll View/Viewport/Content/song2").GetComponent<Button>();
        song2.onClick.AddListener(() => {
            PlaySong2();
        });
        song3 = transform.Find("Backmusic/Scroll View/Viewport/Content/song3").GetComponent<Button>();
        song3.onClick.AddListener(() => {
            PlaySong3();
        });
        song4 = transform.Find("Backmusic/Scroll View/Viewport/Content/song4").GetComponent<Button>();
        song4.onClick.AddListener(() => {
            PlaySong4();
        });
        song5 = transform.Find("Backmusic/Scroll View/Viewport/Content/song5").GetComponent<Button>();
        song5.onClick.AddListener(() => {
            PlaySong5();
        });

    }
    private void Update()
    {
    }
    /// <summary>
    /// Plays the click sound, reopens the starting UI and the move buttons, then hides this menu
    /// and the UI camera.
    /// </summary>
    void ReturnPage()
    {
        SoundManager.Instance.PlayWalk();
        UIManager.Instance.OpenStartingUI();
        ScenseManager.Instance.OpenButtonUI();
        UIManager.Instance.CloseMusicmenuUI();
        UIManager.Instance.CloseUICamera();
    }
    void PlaySong1()
    {
        SoundManager.Instance.playBackmusic(0);
    }
    void PlaySong2()
    {
        SoundManager.Instance.playBackmusic(1);
    }
    void PlaySong3()
    {
        SoundManager.Instance.playBackmusic(2);
    }
    void PlaySong4()
    {
        SoundManager.Instance.playBackmusic(3);
    }
    void PlaySong5()
    {
        SoundManager.Instance.playBackmusic(4);
    }
}
