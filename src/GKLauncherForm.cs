/*
 * Runs a launcher window that can start hidden behind a tray icon and shows itself when the icon
 * is double-clicked or when any process signals the named show event.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace GKAnticheat
{
    internal class GKLauncherForm : Form
    {
        private bool startInTray;

        public GKLauncherForm(bool startInTray)
        {
            this.startInTray = startInTray;
            Text = "GKAnticheat";
            var tray = new NotifyIcon { Icon = SystemIcons.Application, Text = Text, Visible = true };
            tray.DoubleClick += (s, e) => ShowLauncher();
            // BeginInvoke from the pool thread needs a window handle, so it is created before the
            // wait is registered.
            CreateHandle();
            var showEvent = new EventWaitHandle(false, EventResetMode.AutoReset, Program.ShowEventName);
            // A timeout of -1 waits without end, and false keeps the wait armed after each signal,
            // so every Set shows the window once.
            var wait = ThreadPool.RegisterWaitForSingleObject(showEvent, (s, t) => BeginInvoke((Action)ShowLauncher), null, -1, false);
            Disposed += (s, e) => { wait.Unregister(null); tray.Dispose(); };
        }

        // Keeps the first show, by Application.Run, hidden in tray mode.
        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value && !startInTray);
            startInTray = false;
        }

        private void ShowLauncher()
        {
            Show();
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            Activate();
        }
    }
}
