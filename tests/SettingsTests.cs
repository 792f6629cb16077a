/*
 * Checks that EvbenorSettings gives fixed defaults once its ini and data file are deleted, that
 * values set on one instance are read back by a new one, and that the proxy password is not stored
 * in evbenor.ini as plain text but still reads back, including when it is set to empty.
 */
using System.Windows.Forms;
using evbenor.settings;
using Xunit;

namespace evbenor.tests
{
    public class SettingsTests
    {
        [Fact]
        public void FreshIniGivesDefaults()
        {
            EvbenorSettings settings = TestEnvironment.ResetSettings();
            Assert.Equal(FormWindowState.Normal, settings.MainFormState);
            Assert.Equal(3128, settings.ProxyPort);
            Assert.Equal(0, settings.UseProxyServer);
            Assert.True(settings.SaveToFile);
            Assert.Equal("https://bezpecne.dev.gov.cz/submission", settings.ServiceAddress);
            Assert.Equal("", settings.ProxyPwd);
        }

        [Fact]
        public void ValuesSurviveANewInstance()
        {
            EvbenorSettings settings = TestEnvironment.ResetSettings();
            settings.MainFormState = FormWindowState.Maximized;
            settings.ProxyPort = 8080;
            settings.ServiceAddress = "http://127.0.0.1:8085/submission";
            settings.SaveToFile = false;

            // A fresh instance reads only from storage, so these asserts show that each setter
            // wrote its value out and did not just keep it on the first object.
            EvbenorSettings other = new EvbenorSettings();
            Assert.Equal(FormWindowState.Maximized, other.MainFormState);
            Assert.Equal(8080, other.ProxyPort);
            Assert.Equal("http://127.0.0.1:8085/submission", other.ServiceAddress);
            Assert.False(other.SaveToFile);
        }

        [Fact]
        public void ProxyPasswordIsProtectedAndClearedWhenEmpty()
        {
            EvbenorSettings settings = TestEnvironment.ResetSettings();
            settings.ProxyPwd = "tajné heslo";
            string ini = System.IO.File.ReadAllText(System.IO.Path.Combine(settings.IniFolder, "evbenor.ini"));
            Assert.DoesNotContain("tajné heslo", ini);
            Assert.Equal("tajné heslo", new EvbenorSettings().ProxyPwd);

            // An empty password must read back as empty, not as the earlier value or as protected
            // data.
            settings.ProxyPwd = "";
            Assert.Equal("", new EvbenorSettings().ProxyPwd);
        }
    }
}
