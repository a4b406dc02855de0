/*
 * Counting modes: 0 stops, and 1 to 3 select up, continuous or up-down counting.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum PWM_ModeControl : int {Stop = 0, Up = 1, Continuous = 2, UP_Down = 3}
}
