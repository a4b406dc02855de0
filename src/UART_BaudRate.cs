/*
 * Six baud rates from 9600 to 230400 bps, coded 0 to 5 in ascending order.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum UART_BaudRate : int {_9600_bps = 0, _19200_bps = 1, _38400_bps = 2, _57600_bps = 3, _115200_bps = 4, _230400_bps = 5}
}
