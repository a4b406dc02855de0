/*
 * Word length codes do not follow numeric order: 8 bits is 0 and 7 bits is 1.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum SPI_CharacterLenght {
        _8_Bit = 0, _7_Bit = 1
    }
}
