/*
 * 3.3 V supply switch: OFF is 0 and ON is 1.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum Power_3V3 : int {OFF = 0, ON = 1}
}
