/*
 * One camera mode, with an integer width and height plus a float frame rate. The constructor sets
 * all three, and the setters can change them afterwards.
 */
namespace WPFRecorderInteropTypes.DataTypes
{
    public class CameraFormat
    {

        public CameraFormat(int width, int height, float frameRate)
        {
            CameraWidth = width;
            CameraHeight = height;
            CameraFrameRate = frameRate;
        }
        public int CameraWidth { get; set; }
        public int CameraHeight { get; set; }

        public float CameraFrameRate { get; set; }

    }
}
