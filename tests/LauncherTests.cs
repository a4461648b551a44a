/*
 * Checks that starting a second copy while the launcher mutex is held brings a tray-started window
 * into view.
 */
using System.Threading;
using System.Windows.Forms;
using GKAnticheat;
using Microsoft.VisualStudio.TestTools.UnitTesting;

[TestClass]
public class LauncherTests
{
    [TestMethod]
    public void SecondCopyShowsTrayLauncher()
    {
        using (new Mutex(true, "Local\\GKAnticheatLauncher"))
        using (var form = new GKLauncherForm(true))
        {
            form.Show();
            Assert.IsFalse(form.Visible);
            typeof(Program).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            // DoEvents pumps the queued BeginInvoke call on this thread, so the show can run
            // within the five seconds.
            Assert.IsTrue(SpinWait.SpinUntil(() => { Application.DoEvents(); return form.Visible; }, 5000));
        }
    }
}
