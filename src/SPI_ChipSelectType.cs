/*
 * Chip select toggles with every word at code 0, or with every packet at code 1.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum SPI_ChipSelectType {
        With_Every_Word = 0, With_Every_Packet = 1
    }
}
