/*
 * Moves this object up and down between its start height and about three units above it at 0.8
 * units per second. Each frame it passes its vertical step and transform to Monitor.FollowUp.
 */
using UnityEngine;

public class UpMove : MonoBehaviour {

    private Transform trans;
    private Vector3 startPosition;
    private bool isTurn;
    private float variables;
    private float speed;
    private float distance;
    private Vector3 lastTrans;
    private Vector3 currentTrans;
    void Start() {
        trans = this.GetComponent<Transform>();
        isTurn = false;
        startPosition = trans.position;
        lastTrans = trans.position;
        speed = 0.8f;
    }

    void Update() {
        Move();
    }
    /// <summary>
    /// isTurn picks the direction: up until the offset passes 3, then down until it drops below 0.
    /// Either bound can be overshot by one frame's step, about 0.013 units at 60 frames per second.
    /// </summary>
    void Move() {
        if (trans.position.y - startPosition.y <= 3 && isTurn!=true) {
            trans.Translate(Vector3.up * Time.deltaTime* speed);
        }
        if (trans.position.y - startPosition.y > 3) {
            isTurn = true;
        }
        if (trans.position.y - startPosition.y >=0 && isTurn==true) {
            trans.Translate(Vector3.up * Time.deltaTime * (-1)* speed);
        }
        if (trans.position.y - startPosition.y < 0) {
            isTurn = false;
        }
        currentTrans = trans.position;
        // distance is the change since the previous frame: positive while rising, negative while
        // falling.
        distance = currentTrans.y-lastTrans.y;
        Monitor.Instance.FollowUp(distance, trans);
        lastTrans = trans.position;
    }
}
