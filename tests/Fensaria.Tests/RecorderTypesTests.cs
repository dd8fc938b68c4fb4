/*
 * Checks by reflection that the H264CompressedViaMF encoder mode carries a Display attribute whose
 * name is "H.264".
 */
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using WPFRecorderInteropTypes.DataTypes;
using Xunit;

namespace Fensaria.Tests
{
    public class RecorderTypesTests
    {
        [Fact]
        public void EncoderModeShowsItsDisplayName()
        {
            var display = typeof(ScreenEncoderMode).GetField(nameof(ScreenEncoderMode.H264CompressedViaMF)).GetCustomAttribute<DisplayAttribute>();

            Assert.Equal("H.264", display.GetName());
        }
    }
}
