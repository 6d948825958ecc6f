/*
 * Switches the game's UI panels on and off; each panel is a named child of this object, found once
 * in Start. Other scripts reach it through Instance and call the Open and Close methods, each of
 * which sets a fixed group of panels. The start, game over, checkpoint and instruction panels act
 * as screens that are set together, one shown and the rest hidden. The starting buttons, music
 * menu, volume panel and win panel are toggled separately. Start ends by showing the start page.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake so callers can use Instance from their own Start, but the panel fields are
    /// only filled in this class's Start, so calls made before then find null panels.
    /// </summary>
    private static UIManager _instance;
    public static UIManager Instance => _instance;
    private GameObject startUI;
    private GameObject gameoverUI;
    private GameObject checkpointUI;
    private GameObject UIcamera;
    private GameObject closegameUI;
    private GameObject returnselectUI;
    private GameObject instructionUI;
    private GameObject musicUI;
    private GameObject musicmenuUI;
    private GameObject voiceUI;
    private GameObject voicechangeUI;
    private GameObject winUI;
    void Awake() {
        _instance = this;
    }

    void Start() {
        // Transform.Find with a plain name searches only direct children, and a missing child
        // makes .gameObject throw, so each name must match the hierarchy.
        startUI = this.transform.Find("GameStart").gameObject;
        gameoverUI = this.transform.Find("GameOver").gameObject;
        checkpointUI = this.transform.Find("CheckpointUI").gameObject;
        UIcamera=this.transform.Find("UICamera").gameObject;
        closegameUI = this.transform.Find("CloseGame").gameObject;
        returnselectUI = this.transform.Find("ReturnSelectUI").gameObject;
        instructionUI = this.transform.Find("InstructionUI").gameObject;
        musicUI=this.transform.Find("MusicUI").gameObject;
        musicmenuUI = this.transform.Find("MusicMenuUI").gameObject;
        voiceUI= this.transform.Find("VoiceUI").gameObject;
        voicechangeUI=this.transform.Find("VoiceChangeUI").gameObject;
        winUI = this.transform.Find("WinUI").gameObject;
        OpenStartPage();
    }
    public void OpenUICamera() {
        UIcamera.SetActive(true);
    }
    public void CloseUICamera() {
        UIcamera.SetActive(false);
    }
    /// <summary>
    /// Besides the four screens, this also hides returnselectUI, musicUI, voiceUI and winUI, which
    /// lets WinUI use it as the way back from the win panel.
    /// </summary>
    public  void StartGame() {
        startUI.SetActive(false);
        gameoverUI.SetActive(false);
        checkpointUI.SetActive(true);
        instructionUI.SetActive(false);
        returnselectUI.SetActive(false);
        musicUI.SetActive(false);
        voiceUI.SetActive(false);
        winUI.SetActive(false);
    }
    public  void OverGame() {
        startUI.SetActive(false);
        gameoverUI.SetActive(true);
        checkpointUI.SetActive(false);
        instructionUI.SetActive(false);
    }
    public void OpenStartPage() {
        startUI.SetActive(true);
        gameoverUI.SetActive(false);
        checkpointUI.SetActive(false);
        instructionUI.SetActive(false);
    }
    /// <summary>
    /// Hides all four screens and shows none in their place.
    /// </summary>
    public void EnterIntoScense() {
        startUI.SetActive(false);
        gameoverUI.SetActive(false);
        checkpointUI.SetActive(false);
        instructionUI.SetActive(false);
    }
    public void OpenStartingUI() {
        closegameUI.SetActive(true);
        returnselectUI.SetActive(true);
        musicUI.SetActive(true);
        voiceUI.SetActive(true);
    }
    /// <summary>
    /// Does nothing if any one of the four is null, for example before Start has run; Unity's null
    /// check also treats destroyed objects as null.
    /// </summary>
    public void CloseStartingUI() {
        if (closegameUI!= null&& returnselectUI!=null&& musicUI !=null&& voiceUI!=null) {
            closegameUI.SetActive(false);
            returnselectUI.SetActive(false);
            musicUI.SetActive(false);
            voiceUI.SetActive(false);
        }
    }
    public void CloseReturnUI() {
        if (returnselectUI != null) {
            returnselectUI.SetActive(false);
        }
    }
    public void OpeninstructionUI() {
        startUI.SetActive(false);
        gameoverUI.SetActive(false);
        checkpointUI.SetActive(false);
        instructionUI.SetActive(true);
    }
    public void CloseinstructionUI() {
        instructionUI.SetActive(false);
    }
    public void OpenMusicmenuUI() {
        musicmenuUI.SetActive(true);
    }
    public void OpenWinUI() {
        winUI.SetActive(true);
    }
    public void OpenVoicechangeUI() {
        voicechangeUI.SetActive(true);
    }
    public void CloseMusicmenuUI() {
        musicmenuUI.SetActive(false);
    }
    public void CloseMusicUI() {
        if (musicUI != null) {
            musicUI.SetActive(false);
        }
    }
    public void ClosevoicechangeUI(){
        voicechangeUI.SetActive(false);
    }
    public void ClosevoiceUI() {
        if (voiceUI != null) {
            voiceUI.SetActive(false);
        }
    }
}
