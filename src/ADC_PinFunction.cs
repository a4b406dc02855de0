/*
 * Pin setting codes: zero leaves the pin unchanged, and one selects analog input.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum ADC_PinFunction {
        No_Change = 0, Analog_In = 1
    }
}
