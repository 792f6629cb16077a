/*
 * Drives the users view through its real dialogs and then checks what was saved to the settings
 * data file. The view methods under test open modal forms, so Dialogs.Answer queues a handler for
 * each one before the call is made. The other helpers fill controls, pick certificates, host the
 * view in an MDI parent, and read back the grid or the file. Each test starts from reset settings,
 * and some first write users straight into the file with dsEVBENOR.WriteXml.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using evbenor.settings;
using evbenor.users;
using evbenor.view;
using Xunit;

namespace evbenor.tests
{
    /// <summary>
    /// Answers the modal dialogs a test opens: each step gets the next dialog that comes up.
    /// </summary>
    internal static class Dialogs
    {
        /// <summary>
        /// The WinForms timer ticks every 50 ms and keeps ticking inside a modal dialog's message
        /// loop. On each tick it looks for the last modal form in Application.OpenForms. Only the
        /// form answered most recently is remembered, so a dialog that comes back on top after a
        /// nested one closes counts as a new one. steps must not be empty.
        /// </summary>
        internal static void Answer(params Action<Form>[] steps)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            int next = 0;
            Form last = null;
            timer.Tick += delegate
            {
                Form top = null;
                foreach (Form form in Application.OpenForms)
                    if (form.Modal)
                        top = form;
                if (top == null || top == last)
                    return;
                last = top;
                // The timer is disposed as it hands out the last step, so any later dialogs are
                // left alone.
                if (next == steps.Length - 1)
                    timer.Dispose();
                // BeginInvoke runs the step after this tick returns, so a step that waits in a
                // nested dialog does not hold the tick handler.
                top.BeginInvoke(steps[next++], top);
            };
            timer.Start();
        }

        internal static void Set(Form form, string name, string text)
        {
            // Takes the first control with this name anywhere in the form's control tree, and
            // throws if there is none.
            form.Controls.Find(name, true)[0].Text = text;
        }

        internal static void PickCert(Form form, X509Certificate2 cert)
        {
            // Selects only the item whose Tag certificate has the same thumbprint, clears every
            // other item, and then confirms.
            foreach (ListViewItem item in ((ListView)form.Controls.Find("certificates", true)[0]).Items)
                item.Selected = ((X509Certificate2)item.Tag).Thumbprint == cert.Thumbprint;
            form.AcceptButton.PerformClick();
        }

        internal static X509Certificate2 AddCert(StoreName storeName, string file)
        {
            X509Certificate2 cert = new X509Certificate2(TestEnvironment.DataFile(file));
            X509Store store = new X509Store(storeName, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(cert);
            store.Close();
            return cert;
        }

        internal static Form ShowView(BaseView view)
        {
            Form parent = new Form();
            parent.IsMdiContainer = true;
            parent.Show();
            view.ShowView(parent);
            return parent;
        }

        /// <summary>
        /// The first row the view's grid shows.
        /// </summary>
        internal static DataRow FirstRow(Form parent)
        {
            GridControl grid = (GridControl)parent.MdiChildren[0].Controls[0];
            return ((GridView)grid.MainView).GetDataRow(0);
        }

        /// <summary>
        /// What the view's grid shows in the certName cell of a row.
        /// </summary>
        internal static object CertCell(Form parent, int row)
        {
            // Unlike FirstRow, this expects a DataGridView one level deeper and returns the cell's
            // displayed text, or null if no column is bound to certName.
            DataGridView grid = (DataGridView)parent.MdiChildren[0].Controls[0].Controls[0];
            foreach (DataGridViewColumn column in grid.Columns)
                if (column.DataPropertyName == "certName")
                    return grid.Rows[row].Cells[column.Index].FormattedValue;
            return null;
        }

        internal static dsEVBENOR Read(EvbenorSettings settings)
        {
            // Reads the file again, so the asserts see what was saved rather than the view's
            // in-memory rows.
            dsEVBENOR data = new dsEVBENOR();
            data.ReadXml(settings.DataFile);
            return data;
        }
    }

    public class UsersTests
    {
        private static string Password(DataRow row)
        {
            // pwdEVBENOR holds Base64 of data protected by DPAPI for the current user; this
            // reverses both steps and then decodes the bytes as UTF-8.
            return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String((string)row["pwdEVBENOR"]),
                                                                   null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// Writes one user, keyed novak, straight to the data file, so the edit and delete tests
        /// start from a known row.
        /// </summary>
        private static EvbenorSettings WriteUser()
        {
            EvbenorSettings settings = TestEnvironment.ResetSettings();
            dsEVBENOR data = new dsEVBENOR();
            data.tblUsers.Rows.Add("novak", "novak@example.cz", "ID1", "aGVzbG8=", "CN=Test User", "AB");
            data.WriteXml(settings.DataFile);
            return settings;
        }

        [Fact]
        public void NewUserIsSavedAndShown()
        {
            EvbenorSettings settings = TestEnvironment.ResetSettings();
            X509Certificate2 cert = Dialogs.AddCert(StoreName.My, "user.cer");
            UsersView view = new UsersView();
            using (Form parent = Dialogs.ShowView(view))
            {
                // Step one fills the dialog and clicks selectCert, which opens the certificate
                // picker. Step two answers the picker while step one is still waiting, and once
                // the picker closes, step one confirms the dialog.
                Dialogs.Answer(f =>
                {
                    Dialogs.Set(f, "loginName", "svoboda");
                    Dialogs.Set(f, "identEVBENOR", "ID2");
                    Dialogs.Set(f, "password", "heslo");
                    ((Button)f.Controls.Find("selectCert", true)[0]).PerformClick();
                    f.AcceptButton.PerformClick();
                }, f => Dialogs.PickCert(f, cert));
                view.EditView(true);

                DataRow row = Dialogs.Read(settings).tblUsers.Rows.Find("svoboda");
                Assert.Equal("ID2", row["identEVBENOR"]);
                Assert.Equal("heslo", Password(row));
                Assert.Equal(cert.Thumbprint, row["certHash"]);
                // The store is saved as its StoreName number, and validTo as the certificate's
                // NotAfter.
                Assert.Equal((int)StoreName.My, row["certStore"]);
                Assert.Equal(cert.NotAfter, row["validTo"]);
                Assert.Equal("svoboda", Dialogs.FirstRow(parent)["loginName"]);
            }
        }

        [Fact]
        public void EditedUserKeepsItsKey()
        {
            EvbenorSettings settings = WriteUser();
            UsersView view = new UsersView();
            using (Form parent = Dialogs.ShowView(view))
            {
                Dialogs.Answer(f =>
                {
                    Dialogs.Set(f, "eMail", "jan@example.cz");
                    f.AcceptButton.PerformClick();
                });
                view.EditView(false);

                DataTable users = Dialogs.Read(settings).tblUsers;
                // A single row shows that the edit updated novak in place and did not add a second
                // row.
                Assert.Equal(1, users.Rows.Count);
                Assert.Equal("jan@example.cz", users.Rows.Find("novak")["eMail"]);
                Assert.Equal("heslo", Password(users.Rows[0]));
                Assert.Equal("jan@example.cz", Dialogs.FirstRow(parent)["eMail"]);
            }
        }

        [Fact]
        public void DeletedUserIsGone()
        {
            EvbenorSettings settings = WriteUser();
            UsersView view = new UsersView();
            using (Dialogs.ShowView(view))
            {
                // Answers the confirmation with Yes, after which the row must be gone from the
                // file.
                Dialogs.Answer(f => f.DialogResult = DialogResult.Yes);
                view.DeleteView();

                Assert.Equal(0, Dialogs.Read(settings).tblUsers.Rows.Count);
            }
        }

        [Fact]
        public void UserWithoutCertificateIsShown()
        {
            EvbenorSettings settings = TestEnvironment.ResetSettings();
            dsEVBENOR data = new dsEVBENOR();
            data.tblUsers.Rows.Add("novak", "", "ID1", "", "O=Test, CN=Test User", "AB");
            data.tblUsers.Rows.Add("svoboda", "", "ID2", "", DBNull.Value, "");
            data.WriteXml(settings.DataFile);
            using (Form parent = Dialogs.ShowView(new UsersView()))
            {
                // The grid shows only the CN part of the subject, and an empty string when the
                // value is DBNull.
                Assert.Equal("Test User", Dialogs.CertCell(parent, 0));
                Assert.Equal("", Dialogs.CertCell(parent, 1));
            }
        }

        [Fact]
        public void EmptyLoginNameIsRefused()
        {
            EvbenorSettings settings = TestEnvironment.ResetSettings();
            UsersView view = new UsersView();
            string message = null;
            using (Dialogs.ShowView(view))
            {
                // Step one confirms with an empty login name. Step two gets the warning form,
                // records its title and closes it with OK. Step three gets the edit dialog again,
                // since it is a new top after the warning, and cancels it.
                Dialogs.Answer(f => f.AcceptButton.PerformClick(), f =>
                {
                    message = f.Text;
                    f.DialogResult = DialogResult.OK;
                }, f => f.CancelButton.PerformClick());
                view.EditView(true);
            }
            Assert.Equal("Upozornění", message);
            // Because the dialog was refused and then cancelled, no data file may exist.
            Assert.False(System.IO.File.Exists(settings.DataFile));
        }

    }
}
