/*
 * Four PWM channels, PWM0 through PWM3, coded 0 to 3.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum PWM_WhichPWM : int {PWM0 = 0, PWM1, PWM2, PWM3}
}
