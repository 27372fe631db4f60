using UnityEngine;

namespace Customization
{
    public enum PaintFinish
    {
        /// <summary>
        /// -1 marks no finish. Solid starts at 0, then Metallic 1, Matte 2; Wheel and Skin key the
        /// workshop's wheel and skin icons.
        /// </summary>
        none = -1,
        Solid,
        Metallic, Matte,
        Wheel, Skin
    }
}
