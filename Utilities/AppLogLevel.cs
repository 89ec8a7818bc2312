namespace DraveRel.Utilities
{
    /// <summary>
    /// Level of a Logger entry. Logger posts an entry to the server only when its value is above
    /// Debug, so the order matters; other spellings of one level share its value.
    /// </summary>
    public enum AppLogLevel
    {
        Trace = 0,
        Verbose = 1,
        Debug = 2,
        DEBUG = Debug,
        Info = 3,
        INFO = Info,
        Information = Info,
        Warning = 4,
        WARNING = Warning,
        Warn = Warning,
        Error = 5,
        ERROR = Error,
        error = Error,
        E = Error,
        _4_Error = Error,
        Exception = 6,
        EXCEPTION = Exception,
        HIGH = 7,
        Critical = 8,
        Fatal = 9,
        AppUpgradeRequired = 10
    }
}
