/*
 * Hooks up the ReturnSelect button to leave the current level for level selection. Clicking it
 * removes the body segments and switches the UI back to its start state. It also destroys the
 * loaded scene and hides its lights and controls.
 */
using UnityEngine;
using UnityEngine.UI;
public class ReturnSelectUI : MonoBehaviour
{
    Button ReturnSelect;
    private void Start()
    {
        ReturnSelect = transform.Find("ReturnSelect").GetComponent<Button>();
        ReturnSelect.onClick.AddListener(()=> {
            ReturnSelectUIpage();
        });
    }
    void ReturnSelectUIpage()
    {
        SoundManager.Instance.PlayWalk();
        Monitor.Instance.DeleteBody();
        UIManager.Instance.StartGame();
        UIManager.Instance.OpenUICamera();
        UIManager.Instance.CloseReturnUI();
        ScenseManager.Instance.CloseButtonUI();
        ScenseManager.Instance.CloseAsomeScense();
        UIManager.Instance.OpenUICamera();
    }
}
