using UnityEngine;

/// <summary>
/// Empty component; Start and Update have no body, so attaching it does nothing.
/// </summary>
public class Bullet : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
