/*
 * Clock divide ratios from 1 to 32: code k divides by 2^k, so code 3 divides by 8.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum ClockDivider1 : int {_1 = 0, _2, _4, _8, _16, _32}
}
