/*
 * Moves this platform back and forth along its local forward axis at 0.8 units per second. It
 * first goes backward until it is more than five units behind its start, then forward until just
 * past the start. Every frame it passes its z change to Monitor.FollowForward, so segments in
 * contact with it ride along.
 */
using UnityEngine;

public class OppositeForwordMove : MonoBehaviour
{
    Transform trans;
    float distance;
    Vector3 startPosition;
    bool isTurn;
    float variables;
    float speed;
    Vector3 lastTrans;
    Vector3 currentTrans;

    private void Start()
    {
        trans = GetComponent<Transform>();
        isTurn = false;
        startPosition = trans.position;
        lastTrans = trans.position;
        distance = 5;
        speed = 0.8f;
    }
    private void Update()
    {
        Move();
    }
    void Move()
    {
        if (trans.position.z - startPosition.z >= -5 && !isTurn)
        {
            trans.Translate(Vector3.forward * Time.deltaTime *-1* speed);
        }
        if (trans.position.z - startPosition.z <-5)
        {
            isTurn = true;
        }


        if (trans.position.z - startPosition.z <= 0 && isTurn)
        {
            trans.Translate(Vector3.forward * Time.deltaTime * speed);
        }
        if (trans.position.z - startPosition.z > 0)
        {
            isTurn = false;
        }
        // The body is moved by this frame's z change.
        currentTrans = trans.position;
        // At 60 frames per second this is about 0.8 / 60 ≈ 0.013 units per frame when the
        // platform's forward axis lies along world z. The value of 5 set in Start is overwritten
        // here before anything reads it.
        distance = currentTrans.z - lastTrans.z;
        Monitor.Instance.FollowForward(distance, trans);
        lastTrans = trans.position;
    }
}
