/*
 * Tracks the segments of the player's body and, each time Monitortransform is called, raycasts
 * from every segment to decide whether the body is standing, falling or touching a game-over
 * object. StartNewScene must run before AddBody or any per-frame check, because it creates the
 * segment list and resets the fall timer and speed. Moving platforms call FollowUp and
 * FollowForward to carry all segments with them. FollowUp's isupfirst flag blocks FollowForward
 * while a lift is under way. PlayerHeader turns the camera's facing into axis-aligned forward and
 * right vectors, and a few flags pass touch and turn state between callers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Monitor:MonoBehaviour
{
    /// <summary>
    /// Segments in the order they were added. This stays null until StartNewScene runs, so calling
    /// AddBody or the raycast methods before it would throw.
    /// </summary>
    private List<GameObject> body;
    /// <summary>
    /// Shared scratch result for every raycast below, and each ray overwrites it.
    /// </summary>
    RaycastHit hit;
    private int countsupport;
    private int countup;
    private int countback;
    private int countfront;
    private int countover;
    private int countall;
    private float speed;
    private bool isdown;
    private bool isturnthis;
    private bool isonetouchthis;
    private bool isupfirst;
    private RaycastHit hitplane;

    [SerializeField]
    private GameObject cameraMain;
    public Vector3 forward;
    public Vector3 right;
    /// <summary>
    /// Seconds spent with no supporting surface under any segment. It goes back to 0 whenever a
    /// segment is supported.
    /// </summary>
    private float timer;

    private static Monitor _instance;
    /// <summary>
    /// On first access this creates a GameObject named Monitor and adds this component to it.
    /// _instance is private and assigned only here, so every later access returns that same object.
    /// </summary>
    public static Monitor Instance
    {
        get
        {
            if (_instance==null)
            {
                GameObject obj = new GameObject();
                obj.name = "Monitor";
                _instance=obj.AddComponent<Monitor>();
            }
            return _instance;
        }
    }
    public void StartNewScene()
    {
        body = new List<GameObject>();
        countsupport = 0;
        isdown = true;
        isupfirst = false;
        countall = 0;
        // Fall speed, in units per second, used while the body is unsupported.
        speed = 5f;
        forward = Vector3.zero;
        right = Vector3.zero;
        // The camera is looked up by tag for each new scene, so PlayerHeader reads the current
        // camera.
        cameraMain = GameObject.FindGameObjectWithTag("MainCamera");
        timer = 0f;
    }
    public void AddBody(GameObject obj)
    {
        body.Add(obj);
    }
    /// <summary>
    /// Destroys and removes only entries tagged "Body", and any other entries stay in the list.
    /// </summary>
    public void DeleteBody()
    {
        if (body!=null)
        {
            if (body.Count>0)
            {
                for (int i=0;i<body.Count;i++)
                {
                    if (body[i].tag == "Body")
                    {
                        Destroy(body[i]);
                        body.Remove(body[i]);
                        // Removing an item shifts the later items down one place, so the index
                        // steps back to test the item that is now at i.
                        i--;
                    }
                }
            }
        }
    }
    public void Monitortransform()
    {
        countsupport = 0;
        countover = 0;
        for (int i = 0; i < body.Count; i++)
        {
            // Only surfaces within 0.51 below a segment's position count as touching it.
            if (Physics.Raycast(body[i].transform.position,body[i].transform.up*-1,out hit,0.51f))
            {
                if (hit.transform.gameObject.tag == "Plane"|| hit.transform.gameObject.tag == "ForwordMove" ||hit.transform.gameObject.tag=="OppositeForwordMove"|| hit.transform.gameObject.tag == "Upobj")
                {
                    countsupport += 1;
                    timer = 0;
                }
                // countall is rewritten by every segment whose downward ray hits something. The
                // last such segment in list order therefore decides whether it equals body.Count
                // or 0.
                if (hit.transform.gameObject.name == "GravityPlatform")
                {
                    countall = body.Count;
                }
                if (!(hit.transform.gameObject.name == "GravityPlatform"))
                {
                    countall = 0;
                }
            }
            // A second ray points up from each segment, and any GameOverobj within reach ends the
            // game.
            if (Physics.Raycast(body[i].transform.position, body[i].transform.up, out hit, 0.51f))
            {
                if (hit.transform.gameObject.tag == "GameOverobj")
                {
                    countover += 1;
                }
            }
        }
        // With no segment supported, every segment is moved down and the timer keeps adding frame
        // time. At 60 frames per second, about 240 unsupported frames in a row reach 4 seconds,
        // and then Die runs.
        if (countsupport==0)
        {
            for (int i = 0; i < body.Count; i++)
            {
                body[i].gameObject.transform.Translate(body[i].gameObject.transform.up * -1 * Time.deltaTime * speed);
            }
            timer += Time.deltaTime;
            if (timer>=4)
            {
                Die();
            }
        }
        // This is checked after the fall step, so touching a GameOverobj ends the game even while
        // the body is supported.
        if (countover>0)
        {
            Die();
        }
    }
    /// <summary>
    /// Tears down the level by destroying the spawned scene and the body segments, then switches
    /// the UI to the game-over state. MonstorMove and MonstorMoveop repeat the same calls inline
    /// when they are hit.
    /// </summary>
    void Die()
    {
        ScenseManager.Instance.CloseAsomeScense();
        DeleteBody();
        UIManager.Instance.OverGame();
        UIManager.Instance.CloseReturnUI();
        UIManager.Instance.OpenUICamera();
        UIManager.Instance.CloseMusicUI();
        UIManager.Instance.ClosevoiceUI();
    }
    /// <summary>
    /// Lifts every segment by distance when any one rests on this platform. It also records
    /// isupfirst, set while any segment rests on an "Upobj", which stops FollowForward from moving
    /// the body during the same lift.
    /// </summary>
    public void FollowUp(float distance, Transform platform)
    {
        countup = 0;
        bool isonthis = false;
        for (int i=0;i<body.Count;i++)
        {
            if (Physics.Raycast(body[i].transform.position, body[i].transform.up * -1, out hit, 0.51f))
            {
                if (hit.transform.gameObject.tag=="Upobj")
                {
                    isupfirst = true;
                    countup += 1;
                    // The lift applies only if one of the Upobj hits is this platform. Other Upobj
                    // tiles still set isupfirst but do not move the body.
                    isonthis = isonthis || hit.transform == platform;
                }
            }
        }
        if (countup==0)
        {
            isupfirst = false;
        }
        if (isonthis)
        {
            for (int i = 0; i < body.Count; i++)
            {
                // A world-space y offset is added equally to every segment, so the body keeps its
                // shape.
                body[i].gameObject.transform.position += new Vector3(0, distance, 0);
            }
        }
    }
    /// <summary>
    /// Moves the body in z with this moving platform when it is just in front of or behind any
    /// segment. It does nothing while an up-lift is in progress.
    /// </summary>
    public void FollowForward(float distance, Transform platform)
    {
        if (isupfirst)
        {

        }
        else
        {
            countback = 0;
            countfront = 0;
            for (int i = 0; i < body.Count; i++)
            {
                // Looks one reach behind and one reach ahead of each segment along its own forward
                // axis. Only hits on this very platform count.
                if (Physics.Raycast(body[i].transform.position, body[i].transform.forward * -1, out hit, 0.51f))
                {
                    if ((hit.transform.gameObject.tag == "ForwordMove" || hit.transform.gameObject.tag == "OppositeForwordMove") && hit.transform == platform)
                    {
                        countback += 1;
                    }
                }
                if (Physics.Raycast(body[i].transform.position, body[i].transform.forward, out hit, 0.51f))
                {
                    if ((hit.transform.gameObject.tag == "ForwordMove" || hit.transform.gameObject.tag == "OppositeForwordMove") && hit.transform == platform)
                    {
                        countfront += 1;
                    }
                }
            }
            if (countback > 0 || countfront > 0)
            {
                for (int i = 0; i < body.Count; i++)
                {
                    // The shift is always along world z, whatever direction the segments face,
                    // which matches the z change that the platform reports.
                    body[i].gameObject.transform.position += new Vector3(0, 0, distance);
                }
            }
        }
    }
    /// <summary>
    /// Returns true as soon as any segment has any collider within 0.51 below it, whatever its tag.
    /// It returns false for an empty list.
    /// </summary>
    public bool Ismove()
    {
        for (int i=0;i<body.Count;i++){
            if (Physics.Raycast(body[i].transform.position, body[i].transform.up * -1, out hit, 0.51f))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Snaps the camera's flat facing to the nearest world axis and picks matching forward and
    /// right vectors. For example, a facing of (0.2, 0, 0.9) gives forward = Vector3.forward. A zero
    /// component goes with the larger one; when |x| equals |z|, no branch matches and the previous
    /// values stay.
    /// </summary>
    public void PlayerHeader()
    {
        // Facing is the reverse of the camera's view direction, flattened onto the ground plane.
        // Its x and z values pick the branch below.
        Vector3 facing =Vector3.ProjectOnPlane(cameraMain.transform.forward *-1,Vector3.up);
        float x = facing.x;
        float z = facing.z;
        if (x>=0&&z>0 && Mathf.Abs(z)>Mathf.Abs(x))
        {
            forward = Vector3.forward;
            right = Vector3.right;
        }
        if (x<0&&z>0 && Mathf.Abs(z) > Mathf.Abs(x))
        {
            forward = Vector3.forward;
            right = Vector3.right;
        }
        if (x < 0 && z >= 0 && Mathf.Abs(x) > Mathf.Abs(z))
        {
            forward = Vector3.left;
            right = Vector3.forward;
        }
        if (x < 0 && z < 0 && Mathf.Abs(x) > Mathf.Abs(z))
        {
            forward = Vector3.left;
            right = Vector3.forward;
        }
        if (x < 0 && z < 0 && Mathf.Abs(z) > Mathf.Abs(x))
        {
            forward = Vector3.back;
            right =  Vector3.left;
        }
        if (x>=0&&z<0&&Mathf.Abs(z) > Mathf.Abs(x))
        {
            forward = Vector3.back;
            right = Vector3.left;
        }
        if (x > 0 && z < 0 && Mathf.Abs(x) > Mathf.Abs(z))
        {
            forward = Vector3.right;
            right = Vector3.back;
        }
        if (x > 0 && z >= 0 && Mathf.Abs(x) > Mathf.Abs(z))
        {
            forward = Vector3.right;
            right = Vector3.back;
        }
    }
    /// <summary>
    /// Stores the opposite of the argument, so CameraTurn returns true after IsTurn(false).
    /// </summary>
    public void IsTurn(bool isturn)
    {
        isturnthis = !isturn;
    }
    public bool CameraTurn()
    {
        return isturnthis;
    }
    /// <summary>
    /// The value is stored unchanged and read back by IsOneTouchMonitor.
    /// </summary>
    public void Isonetouch(bool isonetouch)
    {
        isonetouchthis = isonetouch;
    }
    public bool IsOneTouchMonitor()
    {
        return isonetouchthis;
    }
    /// <summary>
    /// Returns the value set by the most recent Monitortransform pass.
    /// </summary>
    public int Countall()
    {
        return countall;
    }
}
