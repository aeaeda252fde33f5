// Stand-in for Hardlock (the Aladdin Hardlock/HASP dongle API; not served by any registry). No dongle
// is present here: its data block exists only as an empty type, with nothing read from a key.
namespace Hardlock
{
    public class HaspData
    {
    }
}
