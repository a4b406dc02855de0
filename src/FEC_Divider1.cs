/*
 * Ratios 1 to 8 are stored as the ratio minus one, so divide-by-5 is code 4.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum FEC_Divider1 : int {_1 = 0, _2, _3, _4, _5, _6, _7, _8}
}
