using libmpv.CommandLineArgs;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace libmpv.Tests
{
    public class CommandLineParserTests
    {
        public class Options
        {
            [Option("volume", "v")]
            public int Volume { get; set; } = 100;

            [Option("speed")]
            public double Speed { get; set; }

            [Option("mute", "m", DefaultValue = "true")]
            public bool Mute { get; set; }

            [Option("title", ShortName = null)]
            public string Title { get; set; }

            [Option("file", "f")]
            public string File { get; set; }
        }

        [Fact]
        public async Task FillsOptionsFromNamesDefaultsAndMedia()
        {
            var media = Path.GetTempFileName();
            var args = new[] { "-v", "55", "--speed", "1.5", "--title", "Night", media };

            foreach (var options in new[] { CommandLineParser.Instance.Parse<Options>(args), await CommandLineParser.Instance.ParseAsync<Options>(args) })
            {
                Assert.Equal(55, options.Volume);
                Assert.Equal(1.5, options.Speed);
                Assert.True(options.Mute);
                Assert.Equal("Night", options.Title);
                Assert.Equal(media, options.File);
            }
        }

        [Fact]
        public void LoneArgumentsDanglingOptionsAndBadValuesFollowTheComments()
        {
            var parser = CommandLineParser.Instance;

            // A lone argument is the media, even when it starts with '-'.
            Assert.Equal("-x", parser.Parse<Options>(new[] { "-x" }).File);

            // A dash option in last place is dropped; a name that is no file or URL is not media.
            var options = parser.Parse<Options>(new[] { "missing.mkv", "--title", "T", "-v" });
            Assert.Equal(100, options.Volume);
            Assert.Equal("T", options.Title);
            Assert.Null(options.File);

            // A value that doesn't convert leaves the initial value; a URL is taken as media.
            options = parser.Parse<Options>(new[] { "-v", "loud", "https://example.org/a.mp4" });
            Assert.Equal(100, options.Volume);
            Assert.Equal("https://example.org/a.mp4", options.File);
        }
    }
}
