/*
 * Carries the player with this object: a player touching it from above is parented to it, and
 * unparented when contact ends.
 */
using UnityEngine;

public class Cauchay : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "player")
        {
            if(coll.gameObject.transform.position.y  > transform.position.y)
            {
                coll.gameObject.transform.parent = transform;
            }
        }
    }
    private void OnCollisionExit2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "player")
        {
            coll.gameObject.transform.parent = null;
        }
    }
}
