/*
 * Parity codes: None is 0, Even is 1 and Odd is 2.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum UART_Parity : int {None = 0, Even = 1, Odd = 2}
}
