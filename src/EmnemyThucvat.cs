using UnityEngine;

/// <summary>
/// Plant enemy: still until Boxtat wakes it, then rises height above its start and sinks back,
/// again and again.
/// </summary>
public class EmnemyThucvat : MonoBehaviour
{
    public bool isstop = true;
    public float height;
    public float speed;
    private Vector3 point1;
    private Vector3 point2;
    private Vector3 target;

    // Start is called before the first frame update
    void Start()
    {
        point1 = transform.position;
        point2 = point1 + new Vector3(0, height, 0);
        target = point2;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isstop)
        {
            transform.position = Vector2.MoveTowards(transform.position, target, speed * Time.deltaTime);
            if (transform.position == point2)
            {
                target = point1;
            }
            if (transform.position == point1)
            {
                target = point2;
            }
        }
    }
}
