namespace Misc
{
    public static class Functions
    {
        /// <summary>
        /// A mixer level in dB as a 0..1 volume: 0 dB is 1, every -20 dB a tenth.
        /// </summary>
        public static float ConvertDecibelToLinear(float dB)
        {
            return (float)System.Math.Pow(10, dB / 20);
        }
    }
}
