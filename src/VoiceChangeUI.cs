/*
 * Volume panel: holds the background music and sound effect sliders that SoundManager polls every
 * frame. Its Return button undoes VoiceUI.OpenVoiceUI, restoring the starting buttons and
 * ScenseManager's button UI and closing this panel and the UI camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class VoiceChangeUI : MonoBehaviour {
    private Button returnthis;
    private Slider backgroundmusic;
    private Slider SoundEffect;
    private static VoiceChangeUI _instance;
    public static VoiceChangeUI Instance => _instance;
    void Awake() {
        _instance = this;
    }
    void Start() {
        returnthis = this.transform.Find("Return").GetComponent<Button>();
        returnthis.onClick.AddListener(() => {
            Return();
        });
        backgroundmusic = this.transform.Find("Box/BGMUC/BackgroudMusic").GetComponent<Slider>();
        SoundEffect = this.transform.Find("Box/Soundm/SoundEffect").GetComponent<Slider>();
    }

    // Update is called once per frame
    void Update(){
       
    }
    private void Return() {
        SoundManager.Instance.PlayWalk();
        UIManager.Instance.OpenStartingUI();
        ScenseManager.Instance.OpenButtonUI();
        UIManager.Instance.ClosevoicechangeUI();
        UIManager.Instance.CloseUICamera();
    }
    /// <summary>
    /// Returns 2 while the slider is not yet found; SoundManager treats any value outside 0..1 as
    /// no change.
    /// </summary>
    public float ReturnBackVolume() {
        if (backgroundmusic == null) {
            return 2;
        }
        return backgroundmusic.value;
    }
    public float ReturnSoundVolume() {
        if (SoundEffect == null) {
            return 2;
        }
        return SoundEffect.value;
    }
}
