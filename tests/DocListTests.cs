/*
 * Drives the DocList view through its new, edit, delete and certificate commands and checks what
 * each one leaves in the settings' data file. Each test resets the settings and often seeds one
 * document type with WriteDocType. It then shows the view in a parent form and hands
 * Dialogs.Answer one action for each dialog in the order they appear. Only after that does it call
 * the command and read the file back with Dialogs.Read. The answers are always given before the
 * command runs, because the command is what opens those dialogs.
 */
using System;
using System.Data;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using evbenor.documents;
using evbenor.settings;
using evbenor.view;
using Xunit;

namespace evbenor.tests
{
    public class DocListTests
    {
        /// <summary>
        /// Values fill docType, docClass, keyType and keyValue in column order, so the edit, delete
        /// and certificate tests start from exactly one ELDP row.
        /// </summary>
        private static EvbenorSettings WriteDocType()
        {
            EvbenorSettings settings = TestEnvironment.ResetSettings();
            dsEVBENOR data = new dsEVBENOR();
            data.tblDocs.Rows.Add("ELDP", "CSSZ_ELDP09", "VS", "123");
            data.WriteXml(settings.DataFile);
            return settings;
        }

        [Fact]
        public void NewDocTypeIsSaved()
        {
            EvbenorSettings settings = TestEnvironment.ResetSettings();
            DocList view = new DocList();
            using (Form parent = Dialogs.ShowView(view))
            {
                Dialogs.Answer(f =>
                {
                    Dialogs.Set(f, "docType", "PVPOJ");
                    Dialogs.Set(f, "docClass", "CSSZ_PVPOJ16");
                    Dialogs.Set(f, "keyValue", "12345678");
                    f.AcceptButton.PerformClick();
                });
                // EditView(true) is the path for a new type; the answer above fills the empty
                // dialog and accepts it.
                view.EditView(true);

                // Rows.Find works by the table's primary key, here the docType. The last assert
                // shows the new row is also the first row in the parent's grid.
                DataRow row = Dialogs.Read(settings).tblDocs.Rows.Find("PVPOJ");
                Assert.Equal("CSSZ_PVPOJ16", row["docClass"]);
                Assert.Equal("12345678", row["keyValue"]);
                Assert.Equal("PVPOJ", Dialogs.FirstRow(parent)["docType"]);
            }
        }

        [Fact]
        public void EditedDocTypeIsSaved()
        {
            EvbenorSettings settings = WriteDocType();
            DocList view = new DocList();
            using (Dialogs.ShowView(view))
            {
                Dialogs.Answer(f =>
                {
                    Dialogs.Set(f, "keyType", "ICO");
                    f.AcceptButton.PerformClick();
                });
                // EditView(false) edits the seeded row. A count of one plus the unchanged docClass
                // show the edit replaced that row's keyType rather than adding a second row.
                view.EditView(false);

                DataTable docs = Dialogs.Read(settings).tblDocs;
                Assert.Equal(1, docs.Rows.Count);
                Assert.Equal("ICO", docs.Rows.Find("ELDP")["keyType"]);
                Assert.Equal("CSSZ_ELDP09", docs.Rows[0]["docClass"]);
            }
        }

        [Fact]
        public void DeletedDocTypeIsGone()
        {
            EvbenorSettings settings = WriteDocType();
            DocList view = new DocList();
            using (Dialogs.ShowView(view))
            {
                // Setting DialogResult on a modal form closes it, so this answers the confirmation
                // with Yes.
                Dialogs.Answer(f => f.DialogResult = DialogResult.Yes);
                view.DeleteView();

                Assert.Equal(0, Dialogs.Read(settings).tblDocs.Rows.Count);
            }
        }

        [Fact]
        public void ChangeCertSetsOfficeCertificate()
        {
            EvbenorSettings settings = WriteDocType();
            // The certificate is put into the AddressBook store so the picker can offer it. The
            // row must then hold its subject, thumbprint, expiry and the store as its int value.
            X509Certificate2 cert = Dialogs.AddCert(StoreName.AddressBook, "office.cer");
            DocList view = new DocList();
            using (Dialogs.ShowView(view))
            {
                Dialogs.Answer(f => Dialogs.PickCert(f, cert));
                view.ChangeCerts();

                DataRow row = Dialogs.Read(settings).tblDocs.Rows.Find("ELDP");
                Assert.Equal(cert.Subject, row["certName"]);
                Assert.Equal(cert.Thumbprint, row["certHash"]);
                Assert.Equal(cert.NotAfter, row["validTo"]);
                Assert.Equal((int)StoreName.AddressBook, row["certStore"]);
            }
        }

        [Fact]
        public void DocTypeWithoutCertificateIsShown()
        {
            EvbenorSettings settings = TestEnvironment.ResetSettings();
            dsEVBENOR data = new dsEVBENOR();
            // A fifth value of DBNull leaves the certificate columns of the row empty.
            data.tblDocs.Rows.Add("ELDP", "CSSZ_ELDP09", "", "", DBNull.Value);
            data.WriteXml(settings.DataFile);
            // With no certificate, the grid's certificate cell of row 0 must read as an empty
            // string.
            using (Form parent = Dialogs.ShowView(new DocList()))
                Assert.Equal("", Dialogs.CertCell(parent, 0));
        }

        [Fact]
        public void DuplicateDocTypeIsRefused()
        {
            EvbenorSettings settings = WriteDocType();
            DocList view = new DocList();
            bool warned = false;
            using (Dialogs.ShowView(view))
            {
                // The first answer fills the edit dialog with a type that already exists and
                // accepts it. The second answer records the warning and dismisses it with OK. The
                // third cancels the next dialog.
                Dialogs.Answer(f =>
                {
                    Dialogs.Set(f, "docType", "ELDP");
                    Dialogs.Set(f, "docClass", "CSSZ_ONZ");
                    f.AcceptButton.PerformClick();
                }, f =>
                {
                    warned = true;
                    f.DialogResult = DialogResult.OK;
                }, f => f.CancelButton.PerformClick());
                view.EditView(true);
            }
            // The file is read after the view has closed. Its one ELDP row must still have the
            // seeded class.
            DataRow row = Dialogs.Read(settings).tblDocs.Rows.Find("ELDP");
            Assert.True(warned);
            Assert.Equal("CSSZ_ELDP09", row["docClass"]);
        }
    }
}
