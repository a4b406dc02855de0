/*
 * Zero means leave unchanged, so Low is 1 and High is 2, unlike the input levels.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum GPIO_OutPinState {
        No_Change = 0, Low = 1, High = 2
    }
}
