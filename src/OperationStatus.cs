/*
 * Result codes for device operations: only Success is zero, errors run from 1 to 7, and
 * Unknown_Error is 255.
 */
namespace EVTARIX.obvoDex.EVM {
    public enum OperationStatus : int {
        Success = 0,
        Device_Not_Found = 1,
        Device_Not_Opened = 2,
        Device_Already_Opened = 3,
        Trasfer_Timeout = 4,
        Transfer_Failed = 5,
        Error = 6,
        Error_Too_Much_Data = 7,
        Unknown_Error = 255
    }
}
