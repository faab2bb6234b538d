using UnityEngine;

/// <summary>
/// Spins around Z at 70 degrees per second regardless of frame rate.
/// </summary>
public class DayLua : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0, 0, 70 * Time.deltaTime);
    }
}
