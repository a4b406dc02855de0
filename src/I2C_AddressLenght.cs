/*
 * Address width: 7-bit addressing is code 0 and 10-bit addressing is code 1.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum I2C_AddressLenght : int {_7Bits = 0, _10Bits = 1}
}
