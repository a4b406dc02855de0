/*
 * Zero keeps the pin's current setting, and one selects the EFC function.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum FEC_Function {No_Change = 0, EFC = 1};
}
