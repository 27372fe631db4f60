// Stand-in for Mirror (networking): the game runs offline here, so no server is active and this machine's one
// player is the local player.
using UnityEngine;

namespace Mirror
{
    public static class NetworkServer
    {
        public static bool active { get { return false; } }
    }

    public class NetworkIdentity : MonoBehaviour { }

    [RequireComponent(typeof(NetworkIdentity))]
    public class NetworkBehaviour : MonoBehaviour
    {
        public NetworkIdentity netIdentity { get { return GetComponentInParent<NetworkIdentity>(); } }
        public bool isLocalPlayer { get { return true; } }
    }
}
