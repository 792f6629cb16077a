/*
 * Modal editor that validates one document type and writes it into the given table, using the
 * field layout and OK/Cancel helpers of FrmEditUsers. Saving is left to the caller: btnOk_Click
 * only changes the DataTable and sets DialogResult to OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using evbenor.users;

namespace evbenor.documents
{
    /// <summary>
    /// Editor of one document type: its name, gateway class and key.
    /// </summary>
    internal class FrmEditDoc : Form
    {
        private TextBox txtDocType;
        private ComboBox cmbDocClass;
        private TextBox txtKeyType;
        private TextBox txtKeyValue;
        private DataTable _docs;
        private DataRow _row;

        /// <summary>
        /// Edits the row of the table; a null row means a new document type.
        /// </summary>
        public FrmEditDoc(DataTable docs, DataRow row)
        {
            _docs = docs;
            _row = row;
            Text = Resources.DocType;
            txtDocType = FrmEditUsers.AddField<TextBox>(this, Resources.DocType, "docType", 0);
            cmbDocClass = FrmEditUsers.AddField<ComboBox>(this, Resources.DocClass, "docClass", 1);
            // The combo keeps its default editable style, so a class missing from this list can
            // also be typed.
            cmbDocClass.Items.AddRange(new object[] { "CSSZ_ELDP09", "CSSZ_PVPOJ10", "CSSZ_PVPOJ12",
                "CSSZ_PVPOJ13", "CSSZ_PVPOJ15", "CSSZ_PVPOJ16", "CSSZ_NEM_PRI15", "CSSZ_NEM_PRI16",
                "CSSZ_RELDP", "CSSZ_ONZ", "CSSZ_PRIHL" });
            txtKeyType = FrmEditUsers.AddField<TextBox>(this, Resources.KeyType, "keyType", 2);
            txtKeyValue = FrmEditUsers.AddField<TextBox>(this, Resources.KeyValue, "keyValue", 3);
            // Buttons at 140 sit below the four field rows, whose last control ends at 12 + 3 * 30
            // + 22 = 124.
            FrmEditUsers.AddButtons(this, 140).Click += btnOk_Click;
            if (row != null)
            {
                txtDocType.Text = row["docType"].ToString();
                // The name is the value passed to Rows.Find, so it stays fixed when an existing
                // row is edited.
                txtDocType.ReadOnly = true;
                cmbDocClass.Text = row["docClass"].ToString();
                txtKeyType.Text = row["keyType"].ToString();
                txtKeyValue.Text = row["keyValue"].ToString();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string docType = txtDocType.Text.Trim();
            string error = null;
            if (docType.Length == 0 || cmbDocClass.Text.Trim().Length == 0)
                error = Resources.DocTypeEmpty;
            else if (_row == null && _docs.Rows.Find(docType) != null)
                error = String.Format(Resources.DocTypeExists, docType);
            if (error != null)
            {
                MessageBox.Show(this, error, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The class is trimmed like the name, while key type and value are stored as typed. A
            // new row joins the table only after all fields are set.
            DataRow row = _row ?? _docs.NewRow();
            row["docType"] = docType;
            row["docClass"] = cmbDocClass.Text.Trim();
            row["keyType"] = txtKeyType.Text;
            row["keyValue"] = txtKeyValue.Text;
            if (_row == null)
                _docs.Rows.Add(row);
            DialogResult = DialogResult.OK;
        }
    }
}
