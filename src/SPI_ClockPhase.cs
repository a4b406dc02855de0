/*
 * Data changes on the first clock edge at code 0, or on the following edge at code 1.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum SPI_ClockPhase {
        Change_On_First_Edge = 0, Change_On_Following_Edge = 1
    }
}
