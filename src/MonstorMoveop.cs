/*
 * Mirrors MonstorMove: the enemy first walks four units toward negative x at 0.5 units per second,
 * then comes back to its start. It flips its child model at each end and ends the game on contact
 * with the player's body or header.
 */
using UnityEngine;

public class MonstorMoveop : MonoBehaviour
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
        // On the outward leg it heads toward an offset of -4. Once the offset reaches -4 or
        // beyond, turn switches it to walking back in +x.
        if (trans.position.x - startposition.x >= -4 && !turn)
        {
            trans.Translate(Vector3.right * Time.deltaTime * -1 * speed);
        }
        if (trans.position.x - startposition.x <= -4)
        {
            transchild.Rotate(Vector3.up, 180);
            turn = true;
        }


        if (trans.position.x - startposition.x <= 0 && turn)
        {
            trans.Translate(Vector3.right * Time.deltaTime  * speed);
        }
        // Reaching or passing the start again clears turn, which begins a new outward leg.
        if (trans.position.x - startposition.x >= 0)
        {
            transchild.Rotate(Vector3.up, 180);
            turn = false;
        }
    }
    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Body"|| other.gameObject.tag == "Header")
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
