/*
 * Clock idle level: low at code 0 and high at code 1.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum SPI_ClockPolarity {
        Inactive_State_Low = 0, Inactive_State_High = 1
    }
}
