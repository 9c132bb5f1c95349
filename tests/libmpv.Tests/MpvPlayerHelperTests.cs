using libmpv.Player;
using libmpv.Player.API.Enums;
using libmpv.Player.API.Exceptions;
using Xunit;

namespace libmpv.Tests
{
    public class MpvPlayerHelperTests
    {
        [Fact]
        public void FormatsMediaInfo()
        {
            // A known codec decides over the format string, so h264 gives .mp4 even for webm; with
            // no codec the format name chooses.
            Assert.Equal(".mp4", MpvPlayerHelper.GetFileFormatExtension("video/webm", "h264"));
            Assert.Equal(".webm", MpvPlayerHelper.GetFileFormatExtension("video/webm,x-webm", null));
            Assert.Equal(".mkv", MpvPlayerHelper.GetFileFormatExtension("hevc", null));
            Assert.Equal(".mp4", MpvPlayerHelper.GetFileFormatExtension("matroska", "unknown"));

            Assert.Equal("(16:9)", MpvPlayerHelper.AspectRatioCalculator(16 / 9d));
            Assert.Equal("(16:10)", MpvPlayerHelper.AspectRatioCalculator(1.6));
            // 1.0 matches no named ratio.
            Assert.Equal("(N/A)", MpvPlayerHelper.AspectRatioCalculator(1.0));

            Assert.Equal("0 Byte", MpvPlayerHelper.GetBytesReadable(0));
            // 1536 is 1.5 × 1024, so sizes step by 1024; whole values drop the decimals.
            Assert.Equal("1.5 KiB", MpvPlayerHelper.GetBytesReadable(1536));
            Assert.Equal("1 MiB", MpvPlayerHelper.GetBytesReadable(1048576));

            Assert.Equal("(1080p - FHD)", MpvPlayerHelper.FindResolution(1080));
            // The given height is echoed as is, and 719 is still classed as SD.
            Assert.Equal("(719p - SD)", MpvPlayerHelper.FindResolution(719));

            Assert.True(MpvPlayerHelper.YesNoToBool(MpvPlayerHelper.BoolToYesNo(true)));
            // "Yes" reads as false, so only the form BoolToYesNo writes counts as true; null is
            // false too.
            Assert.False(MpvPlayerHelper.YesNoToBool("Yes"));
            Assert.False(MpvPlayerHelper.YesNoToBool(null));
        }

        [Fact]
        public void OnlyCommandErrorsAreSwallowed()
        {
            // Command errors are swallowed with false; any other error is rethrown as the same
            // instance.
            Assert.False(MpvPlayerHelper.HandleCommandMpvApiException(new MpvAPIException("command failed", MpvError.Command)));

            var other = new MpvAPIException("property missing", MpvError.PropertyNotFound);
            Assert.Same(other, Assert.Throws<MpvAPIException>(() => MpvPlayerHelper.HandleCommandMpvApiException(other)));
        }
    }
}
