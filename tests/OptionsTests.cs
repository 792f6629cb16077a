/*
 * Fills FrmOptions through its named controls and checks three outcomes. OK writes every value to
 * the settings. Cancel writes nothing. A proxy port that is not a number brings up an error box
 * and saves none of the values. The answers are registered before ShowDialog, and one of them must
 * close the dialog or the call does not return.
 */
using System.Windows.Forms;
using evbenor.settings;
using Xunit;

namespace evbenor.tests
{
    public class OptionsTests
    {
        private static DialogResult ShowOptions(params System.Action<Form>[] steps)
        {
            // The answers must exist before ShowDialog opens the modal dialog.
            Dialogs.Answer(steps);
            using (FrmOptions dlg = new FrmOptions())
                return dlg.ShowDialog();
        }

        [Fact]
        public void OkSavesEnteredValues()
        {
            TestEnvironment.ResetSettings();
            DialogResult result = ShowOptions(f =>
            {
                Dialogs.Set(f, "txtServiceAddress", "http://127.0.0.1:8085/submission");
                ((CheckBox)f.Controls.Find("chkSaveToFile", true)[0]).Checked = false;
                Dialogs.Set(f, "txtOutputFolder", "/tmp/out");
                ((RadioButton)f.Controls.Find("rbProxyMode1", true)[0]).Checked = true;
                Dialogs.Set(f, "txtProxyAddress", "127.0.0.1");
                Dialogs.Set(f, "txtProxyPort", "8080");
                Dialogs.Set(f, "txtProxyName", "jan");
                Dialogs.Set(f, "txtProxyPwd", "heslo");
                f.AcceptButton.PerformClick();
            });

            // A new EvbenorSettings instance is made, so the asserts check what was stored rather
            // than only what the dialog holds.
            EvbenorSettings settings = new EvbenorSettings();
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("http://127.0.0.1:8085/submission", settings.ServiceAddress);
            Assert.False(settings.SaveToFile);
            Assert.Equal("/tmp/out", settings.OutputFolder);
            // Choosing rbProxyMode1 stores 1 in UseProxyServer, and the port text is stored as an
            // int.
            Assert.Equal(1, settings.UseProxyServer);
            Assert.Equal("127.0.0.1", settings.ProxyAddress);
            Assert.Equal(8080, settings.ProxyPort);
            Assert.Equal("jan", settings.ProxyName);
            Assert.Equal("heslo", settings.ProxyPwd);
        }

        [Fact]
        public void CancelKeepsOldValues()
        {
            EvbenorSettings settings = TestEnvironment.ResetSettings();
            settings.ProxyName = "jan";
            DialogResult result = ShowOptions(f =>
            {
                Dialogs.Set(f, "txtProxyName", "petr");
                f.CancelButton.PerformClick();
            });

            Assert.Equal(DialogResult.Cancel, result);
            // After Cancel, the settings object from before the dialog still holds the earlier
            // name.
            Assert.Equal("jan", settings.ProxyName);
        }

        [Fact]
        public void PortThatIsNotANumberIsRefused()
        {
            EvbenorSettings settings = TestEnvironment.ResetSettings();
            string message = null;
            Form stillOpen = null;
            // There are three answers in turn. The first enters a valid address and the port text
            // 80a, then presses OK. The second records the caption of the error box and closes it.
            // The third must find FrmOptions itself, still open, and closes it.
            ShowOptions(f =>
            {
                Dialogs.Set(f, "txtServiceAddress", "http://127.0.0.1:8085/submission");
                Dialogs.Set(f, "txtProxyPort", "80a");
                f.AcceptButton.PerformClick();
            }, f =>
            {
                message = f.Text;
                f.Close();
            }, f =>
            {
                stillOpen = f;
                f.Close();
            });

            Assert.Equal("Chyba", message);
            Assert.IsType<FrmOptions>(stillOpen);
            // Both fields keep their reset defaults. The valid service address was not saved
            // either, because the bad port refused the whole OK.
            Assert.Equal("https://bezpecne.dev.gov.cz/submission", settings.ServiceAddress);
            Assert.Equal(3128, settings.ProxyPort);
        }
    }
}
