/*
 * Read-back status of the 3.3 V supply: Good is 0 and Fault is 1.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum Status_3V3 : int {Good = 0, Fault = 1}
}
