/*
 * Speed codes are not ordered by rate: 10 kHz is code 2, after 400 kHz.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum I2C_Speed : int {_100kHz = 0, _400kHz = 1, _10kHz = 2}
}
