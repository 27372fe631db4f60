using Mirror;

/// <summary>
/// A car on the network: the player who drives it.
/// </summary>
public class AIM_Car : NetworkBehaviour
{
	public NetworkAimPlayer player;
}
