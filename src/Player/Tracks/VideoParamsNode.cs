/*
 * Holds one video stream's parameters as deserialized from JSON, without logic of its own.
 * Properties without an attribute carry lower-case names. JsonProperty attributes map hyphenated
 * keys such as hw-pixelformat, sig-peak and average-bpp onto camel-case properties that C# can
 * name. Numeric values are longs or doubles, and descriptive ones stay as raw strings.
 */
using libmpv.FastJson.Attributes;

namespace libmpv.Player.Tracks
{
    public class VideoParamsNode
    {
        public string pixelformat { get; set; }
        
        [JsonProperty("hw-pixelformat")]
        public string hwPixelformat { get; set; }
        
        public long w { get; set; }
        public long h { get; set; }
        public long dw { get; set; }
        public long dh { get; set; }
        public double aspect { get; set; }
        public double par { get; set; }
        public string colormatrix { get; set; }
        public string colorlevels { get; set; }
        public string primaries { get; set; }
        public string gamma { get; set; }
        
        [JsonProperty("sig-peak")]
        public double sigPeak { get; set; }

        public string light { get; set; }

        [JsonProperty("chroma-location")]
        public string chromaLocation { get; set; }

        public long rotate { get; set; }

        [JsonProperty("stereo-in")]
        public string stereoIn { get; set; }

        [JsonProperty("average-bpp")]
        public long averageBpp { get; set; }

        public string alpha { get; set; }
    }
}
