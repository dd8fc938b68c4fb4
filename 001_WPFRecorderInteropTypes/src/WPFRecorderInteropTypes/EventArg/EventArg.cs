/*
 * Event payloads: one pairs the failing SDK with an integer error code, the other carries a volume
 * level.
 */
using System;

using WPFRecorderInteropTypes.DataTypes;

namespace WPFRecorderInteropTypes.EventArg
{
    public class SDKErrorEventArgs : EventArgs
    {
        public SDKType SDK { get; set; }
        public int ErrorCode { get; set; }
    }

    public class VolumeUpdatedArgs : System.EventArgs
    {
        public int Volume { get; set; }
    }
}
