namespace EVTARIX.obvoDex.EVM
{
    /// <summary>
    /// ADC Constants
    /// </summary>
    public class  ADCConstants
    {
        /// <summary>
        /// Vref is 1.5 V
        /// </summary>
        public const float VREF_1V5 = 1.5f;
        /// <summary>
        /// Vref is 2.5 V
        /// </summary>
        public const float VREF_2V5 = 2.5f;
        /// <summary>
        /// Vref is 3.3 V
        /// </summary>
        public const float VREF_3V3 = 3.3f;

        /// <summary>
        /// Channel 0 of ADC is Connected arrount 1/2 voltage devider
        /// </summary>
        public const float ADC0_Gain = 0.5f;
        /// <summary>
        /// Channel 1 of ADC is Connected arrount 1/2 voltage devider
        /// </summary>
        public const float ADC1_Gain = 0.5f;
        /// <summary>
        /// Channel 2 of ADC is Connected directly with VIN_ADC2 net
        /// </summary>
        public const float ADC2_Gain = 1f;
        /// <summary>
        /// Channel 3 of ADC is Connected directly with VIN_ADC3 net
        /// </summary>
        public const float ADC3_Gain = 1f;
    }
}
