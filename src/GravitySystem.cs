/*
 * Spins three child objects about their own Y axis each frame while Monitor.Instance.Countall()
 * returns a positive number.
 */
using UnityEngine;
using UnityEngine.UI;

public class GravitySystem : MonoBehaviour
{

    GameObject gravityBar1;
    GameObject gravityBar2;
    GameObject gravityHub;

    // Start is called before the first frame update
    void Start()
    {
        // Find searches direct children only; a missing name makes .gameObject throw.
        gravityBar1 = transform.Find("GravityBar1").gameObject;
        gravityBar2 = transform.Find("GravityBar2").gameObject;
        gravityHub = transform.Find("GravityHub").gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        Turn(Monitor.Instance.Countall());
    }

    void Turn(int num)
    {
        if (num > 0)
        {
            // Vector3.up as Euler angles turns one degree per frame.
            gravityBar1.transform.Rotate(Vector3.up, Space.Self);
            gravityBar2.transform.Rotate(Vector3.up, Space.Self);
            gravityHub.transform.Rotate(Vector3.up, Space.Self);
        }
    }
}
