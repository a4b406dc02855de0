/*
 * Input divide ratios 1, 2, 4 and 8 are codes 0 to 3, where code k divides by 2^k.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum PWM_InputDivider : int {_1 = 0, _2 = 1, _4 = 2, _8 = 3}
}
