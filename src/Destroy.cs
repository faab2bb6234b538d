using UnityEngine;

/// <summary>
/// Destroys anything that touches it, trigger or collision, one second later.
/// </summary>
public class Destroy : MonoBehaviour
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
        Destroy(other.gameObject, 1f);
       
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        Destroy(coll.gameObject, 1f);
    }
}
