// Stands in for Microsoft.VisualBasic's My.Computer (Microsoft.VisualBasic.dll, missing from Debian's Mono): its
// Audio, which plays and stops sounds. Nothing here plays a sound, so Stop has none to stop.
namespace Microsoft.VisualBasic.Devices
{
    public class Computer
    {
        public Audio Audio { get; } = new Audio();
    }

    public class Audio
    {
        public void Stop() { }
    }
}
