/*
 * Serializable Adjust SDK enums: log levels from Verbose (1) up to Suppress (7), and the Sandbox
 * or Production environment.
 */
using System;

namespace com.adjust.sdk
{
    [Serializable]
    public enum AdjustLogLevel 
    {
        Verbose   = 1,
        Debug     = 2,
        Info      = 3,
        Warn      = 4,
        Error     = 5,
        Assert    = 6,
        Suppress  = 7,
    }

    [Serializable]
    public enum AdjustEnvironment 
    {
        Sandbox = 0,
        Production = 1,
    }
}
