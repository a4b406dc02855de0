/*
 * Divide ratios 1, 2, 4 and 8 are codes 0 to 3, where code k gives 2^k.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum FEC_Divider0 : int {_1 = 0, _2, _4, _8}
}
