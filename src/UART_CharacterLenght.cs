/*
 * UART word length: 8 bits is code 0 and 7 bits is code 1.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum UART_CharacterLenght : int {_8_Bit = 0, _7_Bit = 1}
}
