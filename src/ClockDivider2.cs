/*
 * Uses the same scale as the first divider: code k divides by 2^k, so code 5 divides by 32.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum ClockDivider2 : int {_1 = 0, _2, _4, _8, _16, _32}
}
