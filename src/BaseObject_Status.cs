namespace EVTARIX.obvoDex.EVM
{
    /// <summary>
    /// Paret class for Board_Got_Plugged and Board_Status_Got_Unplugged
    /// </summary>
    public class BaseObject_Status
    {

    }

    /// <summary>
    /// Used to notify GUI that matching USB2ANY board got unplugged
    /// </summary>
    public class Board_Got_Unplugged:BaseObject_Status
    {
        /// <summary>
        /// Serial number of the board that got unplugged
        /// </summary>
        public string SerialNumber;
    }

    /// <summary>
    /// Used to notify GUI that matching USB2ANY board got plugged
    /// </summary>
    public class Board_Got_Plugged : BaseObject_Status
    {
        /// <summary>
        /// Serial Number of the board that got plugged
        /// </summary>
        public string SerialNumber;
    }
}
