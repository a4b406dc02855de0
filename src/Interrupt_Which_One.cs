/*
 * Four interrupt lines, INT0 through INT3, coded 0 to 3.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum Interrupt_Which_One : int {INT0 = 0, INT1, INT2, INT3}
}
