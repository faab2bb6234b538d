using UnityEngine;

/// <summary>
/// Marks the ocsenphahuy snail; while isocsenphahuy is set, MoveEmnemy1 skips its ledge check.
/// </summary>
public class PlusOcsen : MonoBehaviour
{
    public bool isocsenphahuy;
}
