/*
 * Zero keeps the edge setting, 1 and 2 pick an edge, and 3 disables the input.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum Interrupt_PinFunction : int {No_Change = 0, Falling_Edge = 1, Rising_Edge = 2, Disabled = 3}
}
