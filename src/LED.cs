/*
 * LED commands: 0 is off, 1 is on, and 2 flips the current state.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum LED : int {OFF = 0, ON = 1, TOGGLE = 2}
}
