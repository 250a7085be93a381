// Stand-in for the plugin maker's view-session library, which is not here: it holds no session.
namespace Awesome.Iiko.ViewSession
{
    /// <summary>
    /// The plugin's view session, opened at start and closed at stop
    /// </summary>
    public static class ViewSession
    {
        public static void Initialize()
        {
        }

        public static void Shutdown()
        {
        }
    }
}
