/*
 * Contract between the desktop interface and the native recording engine. Callers set the capture
 * sources, output path, recording rectangle, screen encoder and camera size and rate through
 * setter methods. They drive a recording with start, pause, resume and stop, and query its
 * duration and error state. The engine reports back through three events: SDK errors, and separate
 * system and microphone volume updates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using WPFRecorderInteropTypes.DataTypes;
using WPFRecorderInteropTypes.EventArg;

namespace WPFRecorderInteropTypes
{
    public interface IRecorderGate
    {
        /// <summary>
        /// Carries which SDK failed plus its raw integer code, which these types do not interpret.
        /// </summary>
        event EventHandler<SDKErrorEventArgs> SDKErrorRaised;
        event EventHandler<VolumeUpdatedArgs> SystemVolumeUpdated;
        /// <summary>
        /// Both volume events share VolumeUpdatedArgs, so a handler learns the audio source only
        /// from which event it is attached to.
        /// </summary>
        event EventHandler<VolumeUpdatedArgs> MicrophoneVolumeUpdated;

        void Initialize(IntPtr hinstance);
        void ShowCameraPreview(IntPtr prevewHwnd);
        void StopCameraPreview(IntPtr prevewHwnd);
        void StartRecording(bool showCountDown);
        void StopRecording();
        bool PauseRecording();
        bool ResumeRecording();
        int DurationMS();
        bool HasSDKError();

        void SetCaptureCamera(bool enable);
        void SetCaptureScreen(bool enable);
        void SetCaptureMicrophone(bool enable);
        void SetCaptureSystemAudio(bool enable);
        void SetOutputPath(string outputPath);
        void SetTRECFileName(string trecFullPath);
        void SetRecordingRect(Rectangle rect);

        void SetScreenMaxFrameRate(int frameRate);
        void SetScreenEncoder(ScreenEncoderMode mode);

        void SetCameraWidth(int width);
        int GetCameraWidth();
        void SetCameraHeight(int height);
        int GetCameraHeight();
        /// <summary>
        /// Takes an int, while CameraFormat stores a float frame rate, so a fractional rate from
        /// RetrieveCameraFormats has to be converted first.
        /// </summary>
        void SetCameraFrameRate(int frameRate);
        int GetCameraFrameRate();

        List<Tuple<string, string>> LoadAudioDevices();
        void ChangeAudioDeviceTo(string audioDeviceData);
        List<Tuple<string, string>> LoadCameraDevices();
        int ChangeCameraDeviceTo(string cameraName);

        void StartAudioPeakEngine();
        void StopAudioPeakEngine();
        int MaxVolumeLevel();
        int CurrentVolumeLevel();
        void SetCurrentVolumeLevel(int volume);

        bool StopWebcamEngine();

        List<CameraFormat> RetrieveCameraFormats(string cameraId);

        bool RecoverRecording(string tempRecordingFolder, string bustedRecording, string recoveredRecording);

        // Returns true if successful, false otherwise.
        bool MaskWindow(IntPtr hwnd, bool isMaskWindow);

        bool IsWindowMaskingAvailable();

        bool CanAccessMicrophone();

        bool HasAudioPlaybackDevice();

        string SelectFolder(IntPtr handle, string directory);

        void AddMarkerToRecording();
    }
}
