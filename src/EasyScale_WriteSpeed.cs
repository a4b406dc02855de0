namespace EVTARIX.obvoDex.EVM {

    /// <summary>
    /// This enum defines the operational speeds of the Write on a standard EasyScale bus.
    /// </summary>
    public enum EasyScale_WriteSpeed {
        /// <summary>
        /// Values run 0 to 4 in ascending speed order, so reordering or renumbering changes which
        /// speed a stored integer selects.
        /// </summary>
        _10kbps = 0,
        _50kbps = 1,
        _100kbps = 2,
        _200kbps = 3,
        _400kbps = 4,
    }
    /// <summary>
    /// Easyscale Write ACK mode defines whether an ACK bit after the data is clocked in.
    /// </summary>
    public enum
        EasyScale_WriteACK {
        /// <summary>
        /// Off is first and so has value 0, the default for an unset field.
        /// </summary>
        Off,
        On
    }
}
