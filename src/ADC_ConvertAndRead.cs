namespace EVTARIX.obvoDex.EVM
{

    /// <summary>
    /// Used as the reply of USB2ANY of ADC_SampleAndRead command
    /// </summary>
    public class ADC_ConvertAndRead : Base_Object
    {
        /// <summary>
        /// Command code of ADC_SampleAndRead
        /// </summary>
        public byte Command;

        /// <summary>
        /// Signature code of ADC_SampleAndRead
        /// </summary>
        public byte Signature;

        /// <summary>
        /// ADC Channel 0 digital representation, 12 bits
        /// </summary>
        public ushort ADC0_DEC;

        /// <summary>
        /// ADC Channel 1 digital representation, 12 bits
        /// </summary>
        public ushort ADC1_DEC;

        /// <summary>
        /// ADC Channel 2 digital representation, 12 bits
        /// </summary>
        public ushort ADC2_DEC;

        /// <summary>
        /// ADC Channel 3 digital representation, 12 bits
        /// </summary>
        public ushort ADC3_DEC;

        /// <summary>
        /// ADC Channel 0 analog representation, floating point number, in units of VOLTS
        /// </summary>
        public float ADC0_FLT;

        /// <summary>
        /// ADC Channel 1 analog representation, floating point number, in units of VOLTS
        /// </summary>
        public float ADC1_FLT;

        /// <summary>
        /// ADC Channel 2 analog representation, floating point number, in units of VOLTS
        /// </summary>
        public float ADC2_FLT;

        /// <summary>
        /// ADC Channel 3 analog representation, floating point number, in units of VOLTS
        /// </summary>
        public float ADC3_FLT;

        /// <summary>
        /// MSP430 Reference Used for the ADC
        /// </summary>
        public ADC_VREF VREF;
    }
}
