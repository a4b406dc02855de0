/*
 * 5 V supply status: Good is zero, so a default-initialized value reads as Good.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum Status_5V0 : int {Good = 0, Fault = 1}
}
