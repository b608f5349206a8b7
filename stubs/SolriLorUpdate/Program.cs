// Stand-in of SolriLor's updater (SolriLorUpdate.exe): there is no update service here, so it checks nothing and exits.
namespace SolriLorUpdate
{
    static class Program
    {
        /// <summary>
        /// SolriLor starts it with -hide (check quietly in the background); with no update to find it ends at once.
        /// </summary>
        static int Main(string[] args)
        {
            return 0;
        }
    }
}
