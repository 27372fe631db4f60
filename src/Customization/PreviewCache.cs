using UnityEngine;

namespace Customization {
    /// <summary>
    /// Marks a car copied from a preview cache as a skin transition's dummy.
    /// </summary>
    public class PreviewCache : MonoBehaviour {
    }
}
