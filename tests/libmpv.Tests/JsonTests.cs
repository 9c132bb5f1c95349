using libmpv.FastJson;
using libmpv.FastJson.Enums;
using libmpv.Player.AudioDevice;
using libmpv.Player.Tracks;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace libmpv.Tests
{
    public class JsonTests
    {
        private const string TrackList = @"[
 {""id"":1,""type"":""video"",""src-id"":0,""albumart"":false,""default"":true,""external"":false,""selected"":true,""ff-index"":0,
  ""decoder-desc"":""h264 (H.264 / AVC / MPEG-4 AVC / MPEG-4 part 10)"",""codec"":""h264"",""demux-w"":1920,""demux-h"":1080,""demux-fps"":23.976024},
 {""id"":2,""type"":""audio"",""src-id"":1,""title"":""Stereo \""Mix\"""",""lang"":""eng"",""default"":true,""external"":false,""selected"":true,
  ""codec"":""aac"",""decoder-desc"":""aac (AAC (Advanced Audio Coding))"",""demux-channel-count"":2,""demux-samplerate"":48000},
 {""id"":3,""type"":""sub"",""src-id"":0,""lang"":""fre"",""external"":true,""external-filename"":""C:\\Films\\Caf\u00e9.fr.srt"",
  ""codec"":""subrip"",""selected"":false,""ff-index"":-1,""metadata"":{""title"":""x"",""list"":[1,2.5e3,null]},""replaygain-track-peak"":null}
]";

        [Fact]
        public void ReadsMpvPropertyValues()
        {
            var tracks = JsonConvert.Deserialize<TrackInfo[]>(TrackList);
            Assert.Equal(new long[] { 1, 2, 3 }, tracks.Select(t => t.id));
            // ToString lists type, name, language, codec and decoder description, leaving an empty
            // slot for each missing one; this track has no title or lang.
            Assert.Equal("([video] , , h264, h264 (H.264 / AVC / MPEG-4 AVC / MPEG-4 part 10))", tracks[0].ToString());
            Assert.Equal("([audio] Stereo \"Mix\", eng, aac, aac (AAC (Advanced Audio Coding)))", tracks[1].ToString());
            Assert.Equal("C:\\Films\\Caf\u00e9.fr.srt", tracks[2].ExternalFilename);
            // For the external subtitle the name slot shows the external file name, and the absent
            // decoder description leaves the last slot empty.
            Assert.Equal("([sub] C:\\Films\\Caf\u00e9.fr.srt, fre, subrip, )", tracks[2].ToString());

            // Hyphenated keys such as hw-pixelformat and sig-peak must land on the camel-case
            // members, and 1.000000 must read back as 1.0.
            var video = JsonConvert.Deserialize<VideoParamsNode>(@"{""pixelformat"":""yuv420p10"",""hw-pixelformat"":""d3d11"",""average-bpp"":15,
                ""w"":3840,""h"":2160,""dw"":3840,""dh"":1600,""aspect"":2.4,""par"":1.000000,""colormatrix"":""bt.2020-ncl"",""sig-peak"":9.0,
                ""chroma-location"":""mpeg2/4/h264"",""rotate"":90,""stereo-in"":""mono""}");
            // Integer members are long, so the expected values carry the L suffix.
            Assert.Equal(("yuv420p10", "d3d11", 15L, 3840L, 2160L, 3840L, 1600L), (video.pixelformat, video.hwPixelformat, video.averageBpp, video.w, video.h, video.dw, video.dh));
            Assert.Equal((2.4, 1.0, 9.0, 90L, "mono", "mpeg2/4/h264"), (video.aspect, video.par, video.sigPeak, video.rotate, video.stereoIn, video.chromaLocation));

            var audio = JsonConvert.Deserialize<AudioParamsNode>(@"{""format"":""floatp"",""samplerate"":48000,""channels"":""5.1"",""channel-count"":6,""hr-channels"":""5.1""}");
            Assert.Equal(("floatp", 48000L, "5.1", 6L, "5.1"), (audio.format, audio.samplerate, audio.channels, audio.channelCount, audio.hrChannels));

            var devices = JsonConvert.Deserialize<AudioDeviceInfo[]>(@"[{""name"":""auto"",""description"":""Autoselect device""},{""name"":""wasapi/{d1}"",""description"":""Speakers""}]");
            Assert.Equal(new[] { "auto:Autoselect device", "wasapi/{d1}:Speakers" }, devices.Select(d => d.name + ":" + d.description));
        }

        [Fact]
        public void SerializedObjectsReadBackTheSame()
        {
            // 16 / 9d has no short decimal form, so the exact comparison after the round trip
            // needs every digit of the double written out.
            var video = new VideoParamsNode { pixelformat = "nv12", hwPixelformat = "vaapi", w = 1920, h = 1080, aspect = 16 / 9d, sigPeak = 0.1 };
            // Quote, tab, newline, a non-ASCII letter and a control character must all survive
            // escaping.
            var devices = new List<AudioDeviceInfo> { new AudioDeviceInfo { name = "alsa/\"hw\"", description = "Line\tOut\n\u00e9\u0001" } };

            foreach (var formatting in new[] { JsonTextFormatting.None, JsonTextFormatting.Indented })
            {
                var text = JsonConvert.Serialize(video, formatting);
                Assert.Contains("\"hw-pixelformat\":", text);
                // Only indented output may contain a raw newline, so the newline in the
                // description has to come out escaped.
                Assert.Equal(formatting == JsonTextFormatting.Indented, text.Contains("\n"));
                var videoBack = JsonConvert.Deserialize<VideoParamsNode>(text);
                Assert.Equal((video.pixelformat, video.hwPixelformat, video.w, video.h, video.aspect, video.sigPeak),
                    (videoBack.pixelformat, videoBack.hwPixelformat, videoBack.w, videoBack.h, videoBack.aspect, videoBack.sigPeak));

                var stream = new MemoryStream();
                JsonConvert.Serialize(stream, devices, formatting);
                // Reads from a fresh stream at position zero, not from the first stream, whose
                // position is left at the end by writing.
                var devicesBack = JsonConvert.Deserialize<List<AudioDeviceInfo>>(new MemoryStream(stream.ToArray()));
                Assert.Equal((devices[0].name, devices[0].description), (devicesBack[0].name, devicesBack[0].description));
            }
        }

        [Fact]
        public void EmptyInputGivesDefaultAndMalformedJsonSaysWhere()
        {
            Assert.Null(JsonConvert.Deserialize<TrackInfo[]>(new MemoryStream()));

            // Positions are zero-based character offsets: the '}' standing where a value is
            // expected is at index 16.
            Assert.Contains("position 16", Assert.Throws<FormatException>(() => JsonConvert.Deserialize<TrackInfo[]>("[{\"id\":1,\"type\":}]")).Message);
            // An unterminated string is reported at the end of input, index 10.
            Assert.Contains("position 10", Assert.Throws<FormatException>(() => JsonConvert.Deserialize<AudioDeviceInfo>("{\"name\":\"a")).Message);
            // Content after a complete value is rejected, reported at the 'x', index 3.
            Assert.Contains("position 3", Assert.Throws<FormatException>(() => JsonConvert.Deserialize<TrackInfo>("{} x")).Message);
        }
    }
}
