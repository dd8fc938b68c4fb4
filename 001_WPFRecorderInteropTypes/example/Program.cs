/*
 * Prints each screen encoder mode with the name from its Display attribute, then a camera format
 * built from a width, a height and a fractional frame rate. It then attaches console handlers to
 * two private events and raises each once with sample arguments.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using WPFRecorderInteropTypes.DataTypes;
using WPFRecorderInteropTypes.EventArg;

namespace Example
{
    /// <summary>
    /// Uses the recorder interop types as a recorder's caller would.
    /// </summary>
    internal static class Program
    {
        private static event EventHandler<SDKErrorEventArgs> SDKErrorRaised;
        private static event EventHandler<VolumeUpdatedArgs> MicrophoneVolumeUpdated;

        private static void Main()
        {
            foreach (ScreenEncoderMode mode in Enum.GetValues(typeof(ScreenEncoderMode)))
            {
                // The enum value's name finds its declared field; a field without a Display
                // attribute gives null, which prints as "(no display name)".
                var display = typeof(ScreenEncoderMode).GetField(mode.ToString()).GetCustomAttribute<DisplayAttribute>();
                Console.WriteLine($"Encoder {mode}: {display?.GetName() ?? "(no display name)"}");
            }

            var format = new CameraFormat(1280, 720, 29.97f);
            Console.WriteLine($"Camera format: {format.CameraWidth}x{format.CameraHeight} at {format.CameraFrameRate} fps");

            SDKErrorRaised += (sender, args) => Console.WriteLine($"SDK error from {args.SDK}: code {args.ErrorCode}");
            MicrophoneVolumeUpdated += (sender, args) => Console.WriteLine($"Microphone volume: {args.Volume}");

            // Both handlers are attached above, so each Invoke prints one line; with no handler
            // attached, ?. would skip the call.
            SDKErrorRaised?.Invoke(null, new SDKErrorEventArgs { SDK = SDKType.WebcamSDK, ErrorCode = 17 });
            MicrophoneVolumeUpdated?.Invoke(null, new VolumeUpdatedArgs { Volume = 42 });
        }
    }
}
