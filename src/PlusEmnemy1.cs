using UnityEngine;

/// <summary>
/// The enemy's answer to the player: landing on it from above stops it and destroys it a second
/// later. SetActive switches it on and off.
/// </summary>
public class PlusEmnemy1 : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (enabled && coll.gameObject.tag == "player")
        {
            if (coll.gameObject.transform.position.y > transform.position.y)
            {
                // Only "os" enemies have MoveEmnemy1 to stop.
                if (GetComponent<MoveEmnemy1>() != null)
                {
                    GetComponent<MoveEmnemy1>().Stopmove();
                }
                Destroy(gameObject, 1f);
            }
        }
    }
}
