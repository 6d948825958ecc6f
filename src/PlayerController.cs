using UnityEngine;

/// <summary>
/// The head of the snake: the move buttons send it their names, and it leads the segments chained
/// along next.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public BodyMove next;
    RaycastHit hit;

    /// <summary>
    /// Runs after ScenseManager.SelectLevel has reset the body list for the new level.
    /// </summary>
    private void Start()
    {
        Monitor.Instance.AddBody(gameObject);
        for (BodyMove body = next; body != null; body = body.next)
        {
            Monitor.Instance.AddBody(body.gameObject);
        }
    }
    private void Update()
    {
        Monitor.Instance.Monitortransform();
    }
    /// <summary>
    /// The button's name is the command. Forward and Right follow the camera's facing snapped to a
    /// world axis; Up and Down are the world's. Anything within 0.51 that way blocks the step,
    /// unless it is tagged "Win".
    /// </summary>
    public void Move(string name)
    {
        if (!Monitor.Instance.Ismove())
        {
            return;
        }
        Monitor.Instance.PlayerHeader();
        Vector3 direction = Vector3.zero;
        if (name == "Forward")
        {
            direction = Monitor.Instance.forward;
        }
        if (name == "Back")
        {
            direction = Monitor.Instance.forward * -1;
        }
        if (name == "Right")
        {
            direction = Monitor.Instance.right;
        }
        if (name == "Left")
        {
            direction = Monitor.Instance.right * -1;
        }
        if (name == "Up")
        {
            direction = Vector3.up;
        }
        if (name == "Down")
        {
            direction = Vector3.up * -1;
        }
        if (Physics.Raycast(transform.position, direction, out hit, 0.51f))
        {
            if (hit.transform.gameObject.tag == "Win")
            {
                Win();
            }
            return;
        }
        Vector3 temp = transform.position;
        transform.position = temp + direction;
        if (next != null)
        {
            next.Move_(temp);
        }
        SoundManager.Instance.PlayJump();
    }
    /// <summary>
    /// Saves the next level as reached, unlocks it, and clears the level as Monitor.Die does, but
    /// with the win screen in place of game over.
    /// </summary>
    void Win()
    {
        int nextlevel = ScenseManager.Instance.Returnlevel() + 1;
        if (nextlevel > PlayerPrefs.GetInt("Level"))
        {
            PlayerPrefs.SetInt("Level", nextlevel);
        }
        CheckPoint.Instance.LevelUnlock(PlayerPrefs.GetInt("Level"));
        ScenseManager.Instance.CloseAsomeScense();
        Monitor.Instance.DeleteBody();
        UIManager.Instance.OpenWinUI();
        UIManager.Instance.CloseReturnUI();
        UIManager.Instance.OpenUICamera();
        UIManager.Instance.CloseMusicUI();
        UIManager.Instance.ClosevoiceUI();
    }
}
