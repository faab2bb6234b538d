using UnityEngine;

/// <summary>
/// Like Destroy but only removes objects tagged "player", after one second.
/// </summary>
public class Destroytren : MonoBehaviour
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
        if (other.gameObject.tag =="player")
        {
            Destroy(other.gameObject, 1f);
        }
       
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "player")
        {
            Destroy(coll.gameObject, 1f);
        }
    }
}
