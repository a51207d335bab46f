namespace XLDelete2
{
    /// <summary>
    /// The options shared by one run: the command-line flags and the licence key. The getter and
    /// setter of each value come in pairs (method_0 reads what method_1 stores, and so on).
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

        internal bool method_0() { return consoleMode; }
        internal void method_1(bool value) { consoleMode = value; }
        internal bool method_2() { return noDialog; }
        internal void method_3(bool value) { noDialog = value; }
        internal bool method_4() { return verbose; }
        internal void method_5(bool value) { verbose = value; }
        internal bool method_6() { return noWarn; }
        internal void method_7(bool value) { noWarn = value; }
        internal bool method_8() { return ignoreFailed; }
        internal void method_9(bool value) { ignoreFailed = value; }
        internal bool method_10() { return autoClose; }
        internal void method_11(bool value) { autoClose = value; }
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
