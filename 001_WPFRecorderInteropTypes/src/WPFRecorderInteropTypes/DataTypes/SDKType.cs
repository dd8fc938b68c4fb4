/*
 * Enums naming the engine SDK behind an error and the available screen encoders.
 */
using System.ComponentModel.DataAnnotations;

namespace WPFRecorderInteropTypes.DataTypes
{
    public enum SDKType
    {
        RecorderSDK,
        WebcamSDK,
        TrecSDK
    }

    // Ensure backing values match those in RecorderUtility::tscRecScreenCodec
    public enum ScreenEncoderMode
    {
        TSC2,
        /// <summary>
        /// Only this member carries a display name for the interface to show; TSC2 has none.
        /// </summary>
        [Display(Name = "H.264")]
        H264CompressedViaMF,
    }
}
