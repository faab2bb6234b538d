/*
 * Moves the first child back and forth between the second and third children at speed units per
 * second, starting toward the third; speed 2 at 60 fps is about 0.033 per frame.
 */
using UnityEngine;

public class Cau : MonoBehaviour
{
    public Transform point1;
    public Transform point2;
    public Transform target;
    public Transform caycau;
    public float speed;

    // Start is called before the first frame update
    void Start()
    {   
        caycau = gameObject.transform.GetChild(0);
        point1 = gameObject.transform.GetChild(1);
        point2 = gameObject.transform.GetChild(2);
        target = point2;
    }

    // Update is called once per frame
    void Update()
    {
        if(caycau != null)
        {
            // MoveTowards returns the target itself once within one step, so the arrival checks
            // below match.
            caycau.position = Vector2.MoveTowards(caycau.position, target.position, speed * Time.deltaTime);
            if (caycau.position == point2.position)
            {
                target = point1;
            }
            if (caycau.position == point1.position)
            {
                target = point2;
            }
        }
       
    }
}
