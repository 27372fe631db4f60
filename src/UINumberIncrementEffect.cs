using UnityEngine;

/// <summary>
/// The number label (a percentage) of the unlock-progress toasts; the toasts hold it as a field and
/// call none of its members.
/// </summary>
public class UINumberIncrementEffect : MonoBehaviour
{
}
