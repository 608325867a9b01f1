namespace C1.Util.Licensing
{
    /// <summary>
    /// Specifies the status of a license.
    /// </summary>
    internal enum LicenseStatus
    {
        /// <summary>
        /// The license is valid.
        /// </summary>
        Valid,

        /// <summary>
        /// The license has expired.
        /// Versions built before the expiration date can 
        /// still be used.
        /// </summary>
        Expired,

        /// <summary>
        /// No license is available.
        /// </summary>
        Unlicensed
    }
}
