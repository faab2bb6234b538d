using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pops the object up and back down once, then destroys it.
/// </summary>
public class MoveCoin : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
      
        StartCoroutine("MoveCoinSpawn");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    IEnumerator MoveCoinSpawn()
    {
        // 21 steps of 0.02 s: 10 rise by 0.1, step 10 holds, 10 fall, so it ends where it began
        // about 0.42 s later.
        for(int i =0; i < 21; i++)
        {
            yield return new WaitForSeconds(0.02f);
            if ( i < 10)
            {
                transform.Translate(0, 0.1f, 0);
            }

            if( i > 10)
            {
                transform.Translate(0, -0.1f, 0);
            }
        }
        Destroy(gameObject);
    }
}
