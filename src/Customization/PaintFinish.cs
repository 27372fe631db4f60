using UnityEngine;

namespace Customization
{
    public enum PaintFinish
    {
        /// <summary>
        /// -1 marks no finish. Solid starts at 0, then metallic 1, matte 2.
        /// </summary>
        none = -1,
        solid,
        metallic, matte
    }
}
