/*
 * Wires the child "TurnVoice" button to open the volume panel: it plays the click sound, shows the
 * UI camera, hides the scene and starting buttons, and shows the sliders.
 */
using UnityEngine;
using UnityEngine.UI;

public class VoiceUI : MonoBehaviour {
    private Button voiceUI;
    void Start() {
        voiceUI = this.transform.Find("TurnVoice").GetComponent<Button>();
        voiceUI.onClick.AddListener(() => {
            OpenVoiceUI();
        });
    }
    void OpenVoiceUI() {
        SoundManager.Instance.PlayWalk();
        UIManager.Instance.OpenUICamera();
        ScenseManager.Instance.CloseButtonUI();
        UIManager.Instance.OpenVoicechangeUI();
        UIManager.Instance.CloseStartingUI();
    }
}
