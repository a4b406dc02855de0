/*
 * Link state codes: Connected is zero, so a default-initialized value reads as Connected.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum Connection : int {Connected = 0, Disconnected = 1}
}
