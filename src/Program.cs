/*
 * Runs the launcher form as a single instance per session: a named mutex detects an earlier
 * instance, which is signalled through a named event before this process exits. A case-insensitive
 * "--tray" argument is passed on to the form.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace GKAnticheat
{
    internal static class Program
    {
        private const string MutexName = "Local\\GKAnticheatLauncher";
        internal const string ShowEventName = "Local\\GKAnticheatLauncher.Show";

        [STAThread]
        private static void Main(string[] args)
        {
            using (var mutex = new System.Threading.Mutex(true, MutexName, out bool createdNew))
            {
                if (!createdNew)
                {
                    try
                    {
                        // If the first instance has not created the event yet, OpenExisting throws
                        // and the empty catch lets this process exit quietly.
                        using (var showEvent = System.Threading.EventWaitHandle.OpenExisting(ShowEventName))
                            showEvent.Set();
                    }
                    catch { }
                    return;
                }
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                bool startInTray = args.Any(a => string.Equals(a, "--tray", StringComparison.OrdinalIgnoreCase));
                Application.Run(new GKLauncherForm(startInTray));
                // Keeps the mutex referenced until Application.Run returns, so ownership lasts
                // while the form is open.
                GC.KeepAlive(mutex);
            }
        }
    }
}
