/*
 * One stop bit is code 0, and two stop bits is code 1.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum UART_StopBits : int {One = 0, Two = 1}
}
