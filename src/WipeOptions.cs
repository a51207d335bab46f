namespace XLDelete2
{
    /// <summary>
    /// The options shared by one run: the command-line flags and the licence key. The getter and
    /// setter of each value come in pairs (GetConsoleMode reads what SetConsoleMode stores, and so on;
    /// method_12 reads what method_13 stores).
    /// </summary>
    sealed class WipeOptions
    {
        private bool consoleMode;
        private bool noDialog;
        private bool verbose;
        private bool noWarn;
        private bool ignoreFailed;
        private bool autoClose;
        private string licenseKey;
        private string licenseKeyHash;

        internal bool GetConsoleMode() { return consoleMode; }
        internal void SetConsoleMode(bool value) { consoleMode = value; }
        internal bool GetNoDialog() { return noDialog; }
        internal void SetNoDialog(bool value) { noDialog = value; }
        internal bool GetVerbose() { return verbose; }
        internal void SetVerbose(bool value) { verbose = value; }
        internal bool GetNoWarn() { return noWarn; }
        internal void SetNoWarn(bool value) { noWarn = value; }
        internal bool GetIgnoreFailed() { return ignoreFailed; }
        internal void SetIgnoreFailed(bool value) { ignoreFailed = value; }
        internal bool GetAutoClose() { return autoClose; }
        internal void SetAutoClose(bool value) { autoClose = value; }
        internal string method_12() { return licenseKey; }
        internal void method_13(string value) { licenseKey = value; }
        internal string method_14() { return licenseKeyHash; }
        internal void method_15(string value) { licenseKeyHash = value; }

        internal string GetKey()
        {
            return method_12();
        }
    }
}
