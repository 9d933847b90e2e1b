namespace NatSuite.Devices {

    using Internal;

    /// <summary>
    /// Camera flash mode used when capturing photos
    /// </summary>
    [Doc(@"FlashMode")]
    public enum FlashMode {
        /// <summary>
        /// Flash should be turned off
        /// </summary>
        [Doc(@"FlashModeOff")]
        Off = 0,
        /// <summary>
        /// Flash should be turned on
        /// </summary>
        [Doc(@"FlashModeOn")]
        On = 1,
        /// <summary>
        /// Flash should match current ambient light conditions
        /// </summary>
        [Doc(@"FlashModeAuto")]
        Auto = 2
    }
}
