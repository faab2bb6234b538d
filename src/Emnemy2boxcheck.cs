using UnityEngine;

/// <summary>
/// Walks an "e2" enemy and turns it back when its box touches something at its side; no ledge
/// check.
/// </summary>
public class Emnemy2boxcheck : MonoBehaviour
{
    public float speed;
    public float moveVelocity;

    // Start is called before the first frame update
    void Start()
    {
        moveVelocity = speed;
    }

    // Update is called once per frame
    void Update()
    {
        GetComponent<Rigidbody2D>().velocity = new Vector2(moveVelocity, GetComponent<Rigidbody2D>().velocity.y);
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        // The player and what lies below the feet do not turn it.
        if (coll.gameObject.tag != "player" && coll.gameObject.transform.position.y > transform.position.y - 0.1f)
        {
            Vector3 localScale = transform.localScale;
            if (moveVelocity == speed)
            {
                localScale.x = -1f;
                moveVelocity = -speed;
            }
            else
            {
                localScale.x = 1f;
                moveVelocity = speed;
            }
            transform.localScale = localScale;
        }
    }
}
