namespace scenter2.Coms
{
    /// <summary>
    /// Why a device connection ended (see DeviceDisconnectedEventArgs).
    /// </summary>
    public enum DisconnectionReason
    {
        /// <summary>
        /// This is the only value. Every disconnect that ProductController raises uses it, whatever
        /// the underlying cause.
        /// </summary>
        TransportError
    }
}
