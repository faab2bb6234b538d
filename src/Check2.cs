/*
 * Shows Trung2 when ControlPlayer.intance.isbig is false and Hoa2 when it is true. It rechecks
 * every frame and once more one second after Start. A player entering the trigger clears
 * setmotlan, which freezes the pair as it was, though the coroutine still applies its one check if
 * it has not yet run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Check2 : MonoBehaviour
{
    public GameObject Trung2;
    public GameObject Hoa2;
    public float timer;
    public bool setmotlan = true;
    // Start is called before the first frame update
    void Start()
    {
        setmotlan = true;
        StartCoroutine("Delay");
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(1f);
        if (ControlPlayer.intance.isbig)
        {
            Trung2.gameObject.SetActive(false);
            Hoa2.gameObject.SetActive(true);
        }
        if (!ControlPlayer.intance.isbig)
        {
            Trung2.gameObject.SetActive(true);
            Hoa2.gameObject.SetActive(false);
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "player")
        {
            // Nothing sets this back to true after Start, so the shown object stays fixed from
            // here on.
            setmotlan = false;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // While setmotlan holds, Update shows the pair every frame as Delay does.
        if (setmotlan)
        {
            if (!ControlPlayer.intance.isbig)
            {
                Trung2.gameObject.SetActive(true);
                Hoa2.gameObject.SetActive(false);
            }
        }

        if (setmotlan)
        {
            if (ControlPlayer.intance.isbig)
            {
                Trung2.gameObject.SetActive(false);
                Hoa2.gameObject.SetActive(true);
            }
        }

        
    }
}
