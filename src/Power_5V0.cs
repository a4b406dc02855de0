/*
 * 5 V supply switch: OFF is 0 and ON is 1.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum Power_5V0 : int {OFF = 0, ON = 1}
}
