/*
 * Checks that FrmEVBENOR restores and saves its window state and that it refuses to close while a
 * send runs. The form is never shown; instead the tests call its non-public overrides and send
 * handlers through reflection.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using evbenor.settings;
using Xunit;

namespace evbenor.tests
{
    public class MainWindowTests
    {
        private static void Call(object target, Type type, string name, params object[] args)
        {
            // The method is looked up on the type given, so Form's protected OnLoad and OnClosing
            // are found. Invoke still dispatches a virtual method to FrmEVBENOR's override.
            type.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        private static CancelEventArgs Closing(FrmEVBENOR form)
        {
            // A new CancelEventArgs starts with Cancel false, so true afterwards means the form
            // refused to close.
            CancelEventArgs e = new CancelEventArgs();
            Call(form, typeof(Form), "OnClosing", e);
            return e;
        }

        [Fact]
        public void StartRestoresWindowStateAndCloseSavesIt()
        {
            EvbenorSettings settings = TestEnvironment.ResetSettings();
            settings.MainFormState = FormWindowState.Maximized;
            using (FrmEVBENOR form = new FrmEVBENOR())
            {
                Assert.Equal("Komunikátor EVBENOR", form.Text);
                // The state set on the settings before construction must be applied at load.
                Call(form, typeof(Form), "OnLoad", EventArgs.Empty);
                Assert.Equal(FormWindowState.Maximized, form.WindowState);

                form.WindowState = FormWindowState.Minimized;
                // A close that is not cancelled must write the current state back to the same
                // settings object.
                Assert.False(Closing(form).Cancel);
                Assert.Equal(FormWindowState.Minimized, settings.MainFormState);
            }
        }

        [Fact]
        public void ClosingIsRefusedWhileSending()
        {
            TestEnvironment.ResetSettings();
            using (FrmEVBENOR form = new FrmEVBENOR())
            {
                // Between OnSendBegin and OnSendEnd, closing must be cancelled; after OnSendEnd it
                // is allowed again.
                Call(form, typeof(FrmEVBENOR), "OnSendBegin");
                Assert.True(Closing(form).Cancel);
                Call(form, typeof(FrmEVBENOR), "OnSendEnd");
                Assert.False(Closing(form).Cancel);
            }
        }
    }
}
