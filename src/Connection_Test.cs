namespace EVTARIX.obvoDex.EVM
{
    /// <summary>
    /// Used internally when connecting/disconecting from USB2ANY device
    /// </summary>
    public class Connection_Test:Base_Object
    {
        /// <summary>
        /// Board to the connection test is run against
        /// </summary>
        public Connection Connection;
    }
}
