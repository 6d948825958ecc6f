/*
 * Wires the child "Return" button to switch the UI back to the checkpoint view through
 * UIManager.StartGame.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinUI : MonoBehaviour {
    private Button winUI;
    void Start() {
        winUI = this.transform.Find("Return").GetComponent<Button>();
        winUI.onClick.AddListener(() => {
            ReturnCheckpoint();
        });
    }
    private void ReturnCheckpoint() {
        UIManager.Instance.StartGame();
    }
}
