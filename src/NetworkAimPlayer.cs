using Mirror;

/// <summary>
/// A player on the network (isLocalPlayer: the one on this device).
/// </summary>
public class NetworkAimPlayer : NetworkBehaviour
{
}
