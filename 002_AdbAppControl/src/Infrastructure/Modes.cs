namespace AdbAppControl.Infrastructure
{
    /// <summary>
    /// Enumerations shared by the main form: the files the bridge app writes into
    /// &lt;storage&gt;/.adac/ on the device, and the icon sizes of the settings tab.
    /// </summary>
    public static class Modes
    {
        public enum BridgeFile
        {
            Names,
            Icons,
            Usage
        }

        /// <summary>
        /// Trackbar values of the icon size; M is the default.
        /// </summary>
        public enum IconSize
        {
            XXS = -3,
            XS = -2,
            S = -1,
            M = 0,
            L = 1,
            XL = 2
        }

        /// <summary>
        /// The name of a bridge file inside the .adac folder.
        /// </summary>
        public static string GetBridgeFileName(BridgeFile bridgeFile)
        {
            switch (bridgeFile)
            {
                case BridgeFile.Names:
                    return "names";
                case BridgeFile.Icons:
                    return "icons.zip";
                default:
                    return "usage";
            }
        }
    }
}
