using UnityEngine;

/// <summary>
/// The player; Check2 and Checknamorhoa read whether it is big through the shared intance.
/// </summary>
public class ControlPlayer : MonoBehaviour
{
    public static ControlPlayer intance;
    public bool isbig;

    void Awake()
    {
        intance = this;
    }
}
