/*
 * Zero leaves the pin as it is; codes 1 to 4 choose output or an input resistor setup.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum GPIO_PinFunction {
        No_Change = 0, Output = 1, Input_No_Resistor = 2, Input_Pull_Up = 3, Input_Pull_Down = 4
    }
}
