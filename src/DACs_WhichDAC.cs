/*
 * Selects one of two converters: DAC0 is code 0 and DAC1 is code 1.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum DACs_WhichDAC : int {DAC0 = 0, DAC1}
}
