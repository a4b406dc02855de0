/*
 * Normal is code 0, and codes 1 to 3 pick one of three power-down variants.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum DACs_OperatingMode : int {Normal = 0, PWD_1k, PWD_100k, PWD_HiZ}
}
