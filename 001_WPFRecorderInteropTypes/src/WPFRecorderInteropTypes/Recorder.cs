/*
 * Declares a parameterless callback type that answers with a bool.
 */
using WPFRecorderInteropTypes.DataTypes;
using WPFRecorderInteropTypes.EventArg;

namespace WPFRecorderInteropTypes
{
    public delegate bool UseWin10CaptureFunction();
}
