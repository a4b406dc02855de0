/*
 * Eight output modes coded 0 to 7; code 0 uses the plain out bit value.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum PWM_OutputMode : int {Out_bit_value = 0, Set = 1, Toggle_Reset = 2, Set_Reset = 3, Toggle = 4, Reset = 5, Toggle_Set = 6, Reset_Set = 7}
}
