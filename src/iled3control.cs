/*
 * Banks are numbered in reverse, as implicit values from zero: Bank_C is 0, Bank_B is 1 and Bank_A
 * is 2.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum iled3control : int {Bank_C, Bank_B, Bank_A}
}
