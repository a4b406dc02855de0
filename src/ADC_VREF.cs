/*
 * Reference voltage choices for the converter, stored as int codes 0 through 3.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum ADC_VREF : int {_1V5 = 0, _2V5 = 1, _3V3 = 2, External = 3}
}
