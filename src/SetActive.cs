/*
 * Turns enemy behaviours on only while the enemy is inside this trigger. "os" objects get
 * PlusEmnemy1 and MoveEmnemy1, and "e2" objects get PlusEmnemy1 and Emnemy2boxcheck. Leaving the
 * trigger disables the same pair.
 */
using UnityEngine;

public class SetActive : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "os")
        {
            // Both components must be present, since GetComponent returns null otherwise and
            // setting enabled then throws.
            other.gameObject.GetComponent<PlusEmnemy1>().enabled = true;
            other.gameObject.GetComponent<MoveEmnemy1>().enabled = true;
        }

        if(other.gameObject.tag =="e2")
        {
            other.gameObject.GetComponent<PlusEmnemy1>().enabled = true;
            other.gameObject.GetComponent<Emnemy2boxcheck>().enabled = true;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "os")
        {
            other.gameObject.GetComponent<PlusEmnemy1>().enabled = false;
            other.gameObject.GetComponent<MoveEmnemy1>().enabled = false;
        }
        if (other.gameObject.tag == "e2")
        {
            other.gameObject.GetComponent<PlusEmnemy1>().enabled = false;
            other.gameObject.GetComponent<Emnemy2boxcheck>().enabled = false;
        }
    }
}
