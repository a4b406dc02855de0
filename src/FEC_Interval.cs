/*
 * Thirteen interval lengths from 1 ms to 10 s, coded 0 through 12 in ascending order.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum FEC_Interval : int {_1ms = 0, _2ms, _5ms, _10ms, _20ms, _50ms, _100ms, _200ms, _500ms, _1sec, _2sec, _5sec, _10sec}
}
