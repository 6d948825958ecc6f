/*
 * Hooks up the start menu's two child buttons through the singletons: start plays the click sound
 * and shows the checkpoint view, and instructions plays it and shows the instruction panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartGame : MonoBehaviour {
    private Button startBut;
    private Button gameinstructionBut;
    void Start() {
         startBut = this.transform.Find("StartButton").GetComponent<Button>();
         gameinstructionBut = this.transform.Find("GameInstructions").GetComponent<Button>();
         startBut.onClick.AddListener(() => {
            Startgame();
        });
        gameinstructionBut.onClick.AddListener(() => {
            GameInstruction();
        });
    }

    /// <summary>
    /// Runs the level setup hook before the sound and the UI switch.
    /// </summary>
    private void Startgame() {
        startLevel();
        SoundManager.Instance.PlayWalk();
        UIManager.Instance.StartGame();
    }
    private void GameInstruction() {
        SoundManager.Instance.PlayWalk();
        UIManager.Instance.OpeninstructionUI();
    }
    private void startLevel() {
    }
}
