/*
 * Bus pull-up switch: OFF is 0 and ON is 1.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum I2C_PullUps : int {OFF = 0, ON = 1}
}
