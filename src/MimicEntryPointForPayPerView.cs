using UnityEngine;

/// <summary>
/// A marker's parent that copies another entry point: it tells which entry point that is.
/// </summary>
public class MimicEntryPointForPayPerView : MonoBehaviour
{
	public ChallengeEntryPointTrigger component;
}
