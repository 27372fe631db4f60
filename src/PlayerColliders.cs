using UnityEngine;

/// <summary>
/// The layers the player car's colliders collide with.
/// </summary>
public static class PlayerColliders
{
	public static int groundLayer = LayerMask.NameToLayer("Ground");
}
