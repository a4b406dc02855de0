/*
 * SPI bit order: LSB first is code 0 and MSB first is code 1.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum SPI_BitDirection {
        LSB_First = 0, MSB_First = 1
    }
}
