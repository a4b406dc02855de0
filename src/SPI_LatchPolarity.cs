/*
 * Latch edge: low to high is code 0, and high to low is code 1.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum SPI_LatchPolarity {
        Low_To_High = 0, High_To_Low = 1
    }
}
