// Stand-in for Master Audio (DarkTonic.MasterAudio): only its namespace is used, by a using in
// DoubleCoinFinish.
namespace DarkTonic.MasterAudio
{
    public class MasterAudio
    {
    }
}
