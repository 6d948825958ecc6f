/*
 * Walks this enemy back and forth along x, between its start and four units to its right, at 0.5
 * units per second. It flips the child model 180 degrees at each end and ends the game when the
 * player's body or header collides with it.
 */
using UnityEngine;

public class MonstorMove : MonoBehaviour
{
    Transform trans;
    Transform transchild;
    Vector3 startposition;
    private float speed;
    private bool turn;

    private void Start()
    {
        speed = 0.5f;
        trans = GetComponent<Transform>();
        transchild = transform.Find("StoneMonster_Idle");
        startposition = trans.position;
        turn = false;
    }
    private void Update()
    {
        Move();
    }
    void Move()
    {
        // On the outward leg it moves along its local right axis until x is 4 past the start. At
        // that point turn switches the enemy to the return leg.
        if (trans.position.x-startposition.x<=4&&!turn)
        {
            trans.Translate(Vector3.right*Time.deltaTime*speed);
        }
        if (trans.position.x - startposition.x >= 4)
        {
            transchild.Rotate(Vector3.up,180);
            turn = true;
        }


        if (trans.position.x - startposition.x >= 0 && turn)
        {
            trans.Translate(Vector3.right * Time.deltaTime *-1* speed);
        }
        if (trans.position.x - startposition.x <= 0)
        {
            transchild.Rotate(Vector3.up, 180);
            turn = false;
        }
    }
    /// <summary>
    /// Uses the same teardown sequence as Monitor's Die, which is private and cannot be called from
    /// here.
    /// </summary>
    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag=="Body"|| other.gameObject.tag == "Header")
        {
            ScenseManager.Instance.CloseAsomeScense();
            Monitor.Instance.DeleteBody();
            UIManager.Instance.OverGame();
            UIManager.Instance.CloseReturnUI();
            UIManager.Instance.OpenUICamera();
            UIManager.Instance.CloseMusicUI();
            UIManager.Instance.ClosevoiceUI();
        }
    }
}
