/*
 * Ratios 1 to 8 are stored as the ratio minus one, so divide-by-6 is code 5.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum PWM_InputDividerEX : int {_1 = 0, _2 = 1, _3 = 2, _4 = 3, _5 = 4, _6 = 5, _7 = 6, _8 = 7} 
}
