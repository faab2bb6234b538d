using UnityEngine;

/// <summary>
/// Trigger that wakes the linked EmnemyThucvat when the player enters.
/// </summary>
public class Boxtat : MonoBehaviour
{
    public GameObject Ongra;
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
        if (other.gameObject.tag == "player")
        {
            // Ongra must be assigned and carry EmnemyThucvat, or this throws on the player's
            // entry.
            Ongra.GetComponent<EmnemyThucvat>().isstop = false;
        }
    }
}
