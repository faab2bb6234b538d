using UnityEngine;

/// <summary>
/// Marks the ocsenphahuy snail; while isocsenphahuy is set, MoveEmnemy1 skips its ledge check.
/// </summary>
public class PlusOcsen : MonoBehaviour
{
    public static PlusOcsen instance;
    public bool isocsenphahuy;

    void Awake()
    {
        instance = this;
    }
}
