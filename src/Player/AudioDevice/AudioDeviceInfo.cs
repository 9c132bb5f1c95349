/*
 * Holds the name and description of one audio output device.
 */
namespace libmpv.Player.AudioDevice
{
    public class AudioDeviceInfo
    {
        public string name { get; set; }
        public string description { get; set; }
    }
}
