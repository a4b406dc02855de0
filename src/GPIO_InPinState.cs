/*
 * Read-back pin level: Low is 0 and High is 1.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum GPIO_InPinState {
        Low = 0, High = 1
    }
}
