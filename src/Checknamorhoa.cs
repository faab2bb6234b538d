/*
 * Shows Trung when ControlPlayer.intance.isbig is false and Hoa when it is true. It rechecks every
 * frame and once more one second after Start. A player colliding with this object clears
 * setmotlan, which freezes the pair as it was, though the coroutine still applies its one check if
 * it has not yet run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Checknamorhoa : MonoBehaviour
{
    public GameObject Trung;
    public GameObject Hoa;
    public float timer;
    public bool setmotlan =true;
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
            Trung.gameObject.SetActive(false);
            Hoa.gameObject.SetActive(true);
        }
        if (!ControlPlayer.intance.isbig)
        {
            Trung.gameObject.SetActive(true);
            Hoa.gameObject.SetActive(false);
        }
    } 
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.gameObject.tag =="player")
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
                Trung.gameObject.SetActive(true);
                Hoa.gameObject.SetActive(false);
            }
        }

        if(setmotlan)
        {
            if (ControlPlayer.intance.isbig)
            {
                Trung.gameObject.SetActive(false);
                Hoa.gameObject.SetActive(true);
            }
        }
             
    }
}
