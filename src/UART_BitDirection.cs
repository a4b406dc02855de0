/*
 * UART bit order: LSB first is 0 and MSB first is 1.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum UART_BitDirection : int {LSB_First = 0, MSB_First = 1}
}
