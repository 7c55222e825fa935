namespace AdbAppControl
{
    /// <summary>
    /// The shipped bridge and adb files. IsIntact holds only while every file beside the program
    /// matches the hash FileVerifier expects; the bridge version is the one the shipped APK has.
    /// </summary>
    public static class SecureBridge
    {
        public static string BridgeVersion => FileVerifier.ExpectedVersion;

        public static bool IsIntact => FileVerifier.AreAdbFilesValid && FileVerifier.IsBridgeInstalled;
    }
}
