using UnityEngine;

/// <summary>
/// Shows the Rate panel the first time anything enters this trigger, then never again on this
/// device.
/// </summary>
public class Boxrate : MonoBehaviour
{
    public GameObject Rate;
    // Start is called before the first frame update
    void Start()
    {
        // Hidden at start so it only appears from the trigger.
        Rate.SetActive(false);

        // A "rate" value of 0 means not yet shown; it is created only once, so a saved 1 survives
        // restarts.
        if (!PlayerPrefs.HasKey("rate"))
        {
            PlayerPrefs.SetFloat("rate", 0);
            PlayerPrefs.Save();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Any collider fires this, not just the player; the 1 written below blocks later showings.
        if (PlayerPrefs.GetFloat("rate") == 0)
        {
            if(Rate != null)
            {
                Rate.SetActive(true);
            }

            Debug.Log("Show Rate");

            PlayerPrefs.SetFloat("rate", 1);
            PlayerPrefs.Save();
        }
    }
}
