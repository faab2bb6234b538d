/*
 * Walks a Rigidbody2D enemy left and right. It reverses when a ground linecast finds nothing, or
 * when it bumps into something not lower than itself. Update drives horizontal velocity from
 * moveVelocity, which this class only sets to speed or -speed. The collision handlers and
 * ChangerMove flip that sign along with localScale.x. Objects tagged "ocsenphahuy" follow extra
 * rules read from PlusOcsen.isocsenphahuy, and Stopmove ends all of it.
 */
using UnityEngine;

public class MoveEmnemy1 : MonoBehaviour
{
    public Transform start;
    public Transform end;
    private bool colision;
    public float speed;
    public float moveVelocity;
    private bool lerp;
    bool right;
    private bool ismove = true;
    // Start is called before the first frame update
    void Start()
    {
        // Starts moving toward positive x; ChangerMove decides which way to flip by comparing
        // against this exact value.
        moveVelocity = speed;
    }

    /// <summary>
    /// Clears ismove so Update stops driving velocity, and zeroes the velocity once; physics such
    /// as gravity can still move the body afterward.
    /// </summary>
    public void Stopmove()
    { 
        ismove = false;
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
    }
    // Update is called once per frame
    void Update()
    {
        if (ismove)
        {
            // Keeps the current vertical velocity so only the horizontal component is forced each
            // frame.
            GetComponent<Rigidbody2D>().velocity = new Vector2(moveVelocity, GetComponent<Rigidbody2D>().velocity.y);
            if (gameObject.tag == "ocsenphahuy")
            {
                // An "ocsenphahuy" object skips the ledge check while its PlusOcsen flag is set,
                // so it does not turn at ledges then; other tags always check.
                if (!gameObject.GetComponent<PlusOcsen>().isocsenphahuy)
                {
                    ChangerMove();
                }
            }
            else
            {
                ChangerMove();
            }
        }

    }
    void ChangerMove()
    {
        // Casts from start to end against the Ground layer only; the mask 1 << layer index keeps
        // just that layer's bit. No hit means no ground there, taken as a ledge.
        colision = Physics2D.Linecast(start.position, end.position, 1 << LayerMask.NameToLayer("Ground"));

        if (!colision)
        {
            Vector3 localScale = transform.localScale;
            // Example with speed 3: moveVelocity 3 becomes -3 with scale.x -1, and the next miss
            // turns -3 back into 3 with scale.x 1.
            if (moveVelocity == speed)
            {
                localScale.x = -1f;
                moveVelocity = -speed;
                transform.localScale = localScale;
            }
            else
            {
                localScale.x = 1f;
                moveVelocity = speed;
                transform.localScale = localScale;
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (gameObject.tag == "ocsenphahuy")
        {
            // For "ocsenphahuy" objects this block reacts to the listed tags only, whatever the
            // PlusOcsen flag. An obstacle on the left gives moveVelocity -speed and one on the
            // right gives speed.
            if (coll.gameObject.tag == "gachup" || coll.gameObject.tag == "Sat"
            || coll.gameObject.tag == "ongnuoc" || coll.gameObject.tag == "os" || coll.gameObject.tag == "ocsenphahuy")
            {
                Vector3 localScale = transform.localScale;
                if (coll.gameObject.transform.position.x < gameObject.transform.position.x)
                {
                    // Only bodies centred above, or at most 0.1 below, this one's centre count, so
                    // contacts centred lower, such as a floor, do not turn it.
                    if (coll.gameObject.transform.position.y > gameObject.transform.position.y - 0.1f)
                    {

                        localScale.x = 1f;
                        moveVelocity = -speed;
                        transform.localScale = localScale;
                    }
                }
                if (coll.gameObject.transform.position.x > gameObject.transform.position.x)
                {
                    if (coll.gameObject.transform.position.y > gameObject.transform.position.y - 0.1f)
                    {

                        localScale.x = -1f;
                        moveVelocity = speed;
                        transform.localScale = localScale;
                    }
                }
            }
        }
        // This test runs after the first one. When PlusOcsen.isocsenphahuy is false, its
        // assignments override those just made, for any tag. An obstacle on the left then sends
        // the enemy right at speed, and one on the right sends it left.
        if (gameObject.tag == "ocsenphahuy")
        {
            if (!gameObject.GetComponent<PlusOcsen>().isocsenphahuy)
            {
                Vector3 localScale = transform.localScale;
                if (coll.gameObject.transform.position.x < gameObject.transform.position.x)
                {
                    if (coll.gameObject.transform.position.y > gameObject.transform.position.y - 0.1f)
                    {

                        localScale.x = 1f;
                        moveVelocity = speed;
                        transform.localScale = localScale;
                    }
                }
                if (coll.gameObject.transform.position.x > gameObject.transform.position.x)
                {
                    if (coll.gameObject.transform.position.y > gameObject.transform.position.y - 0.1f)
                    {

                        localScale.x = -1f;
                        moveVelocity = -speed;
                        transform.localScale = localScale;
                    }
                }
            }
        }
        else
        {
            // Plain enemies ignore the player and "gachthuong" here and turn away from anything
            // else; a wall to the left sets moveVelocity to speed and scale.x to 1.
            if (coll.gameObject.tag == "player" || coll.gameObject.tag == "gachthuong")
            {

            }
            else
            {
                Vector3 localScale = transform.localScale;
                if (coll.gameObject.transform.position.x < gameObject.transform.position.x)
                {
                    if (coll.gameObject.transform.position.y > gameObject.transform.position.y - 0.1f)
                    {

                        localScale.x = 1f;
                        moveVelocity = speed;
                        transform.localScale = localScale;
                    }
                }
                if (coll.gameObject.transform.position.x > gameObject.transform.position.x)
                {
                    if (coll.gameObject.transform.position.y > gameObject.transform.position.y - 0.1f)
                    {

                        localScale.x = -1f;
                        moveVelocity = -speed;
                        transform.localScale = localScale;
                    }
                }
            }
        }
      
    }


    /// <summary>
    /// Runs every physics step while contact lasts and repeats the Enter rules, so an enemy still
    /// pressed against something keeps facing away. Only "gachup" reaches the first ocsenphahuy
    /// block here.
    /// </summary>
    private void OnCollisionStay2D(Collision2D coll)
    {
        if (gameObject.tag == "ocsenphahuy" && coll.gameObject.tag == "gachup")
        {
            Vector3 localScale = transform.localScale;
            if (coll.gameObject.transform.position.x < gameObject.transform.position.x)
            {
                if (coll.gameObject.transform.position.y > gameObject.transform.position.y - 0.1f)
                {

                    localScale.x = 1f;
                    moveVelocity = speed;
                    transform.localScale = localScale;
                }
            }
            if (coll.gameObject.transform.position.x > gameObject.transform.position.x)
            {
                if (coll.gameObject.transform.position.y > gameObject.transform.position.y - 0.1f)
                {

                    localScale.x = -1f;
                    moveVelocity = -speed;
                    transform.localScale = localScale;
                }
            }
        }
        if (gameObject.tag == "ocsenphahuy")
        {
            if (!gameObject.GetComponent<PlusOcsen>().isocsenphahuy)
            {
                Vector3 localScale = transform.localScale;
                if (coll.gameObject.transform.position.x < gameObject.transform.position.x)
                {
                    if (coll.gameObject.transform.position.y > gameObject.transform.position.y - 0.1f)
                    {

                        localScale.x = 1f;
                        moveVelocity = speed;
                        transform.localScale = localScale;
                    }
                }
                if (coll.gameObject.transform.position.x > gameObject.transform.position.x)
                {
                    if (coll.gameObject.transform.position.y > gameObject.transform.position.y - 0.1f)
                    {

                        localScale.x = -1f;
                        moveVelocity = -speed;
                        transform.localScale = localScale;
                    }
                }
            }
        }
        else
        {
            // Unlike the Enter handler, "gachthuong" is not excluded here, so staying in contact
            // with one turns a plain enemy.
            if (coll.gameObject.tag == "player")
            {

            }
            else
            {
                Vector3 localScale = transform.localScale;
                if (coll.gameObject.transform.position.x < gameObject.transform.position.x)
                {
                    if (coll.gameObject.transform.position.y > gameObject.transform.position.y - 0.1f)
                    {

                        localScale.x = 1f;
                        moveVelocity = speed;
                        transform.localScale = localScale;
                    }
                }
                if (coll.gameObject.transform.position.x > gameObject.transform.position.x)
                {
                    if (coll.gameObject.transform.position.y > gameObject.transform.position.y - 0.1f)
                    {

                        localScale.x = -1f;
                        moveVelocity = -speed;
                        transform.localScale = localScale;
                    }
                }
            }
        }
       
    }
}
