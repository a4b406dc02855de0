/*
 * The values are implicit: C# numbers from zero, so Success is 0 and Overflow is 1.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum FEC_Flag {Success, Overflow};
}
