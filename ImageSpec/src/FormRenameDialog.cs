/*
 * A small prompt that edits one name. The caller seeds the text box with setName and shows the
 * form as a dialog, then reads getName when DialogResult is OK. Confirming an empty or
 * whitespace-only entry shows a message and keeps the dialog open.
 */
using ImageSpec.Tools;
using System;
using System.Windows.Forms;

namespace ImageSpec
{
    public partial class FormRenameDialog : Form
    {
        public FormRenameDialog()
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowIcon = false;
            btnCancel.Text = ExFun.ToLanguage("key_cancel");
            this.Text = ExFun.ToLanguage("key_rename");
            btnSure.Text = ExFun.ToLanguage("key_sure");
        }

        public void setName(string name)
        {
            textBoxInput.Text = name;
        }

        public string getName()
        {
            // Trimming makes a whitespace-only entry empty, so btnSure_Click rejects it.
            return textBoxInput.Text.Trim();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(getName()))
            {
                MessageBox.Show(ExFun.ToLanguage("key_please_enter_name"));
                // Returning before DialogResult is set keeps the dialog open so the user can
                // correct the name.
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
