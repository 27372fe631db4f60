/*
 * Holds a wheel's last downforce and last bump time, both zero initially.
 */
using UnityEngine;

namespace EVP
{
    public class WheelAudioData
    {
        public float lastDownforce = 0;
		public float lastWheelBumpTime = 0;
    }
}
