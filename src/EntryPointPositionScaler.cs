using UnityEngine;

/// <summary>
/// The scaled parent of an entry point's marker ring: it tells which entry point the marker belongs to.
/// </summary>
public class EntryPointPositionScaler : MonoBehaviour
{
	public ChallengeEntryPointTrigger component;
}
