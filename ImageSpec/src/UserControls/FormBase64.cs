/*
 * Converts text to and from Base64, and file bytes to and from Base64, using two text boxes: the
 * upper one holds plain text and the lower one holds Base64. Text is always encoded and decoded as
 * UTF-8. Each handler works on its own, and malformed Base64 is reported in a message box instead
 * of throwing.
 */
using ImageSpec.Tools;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ImageSpec.UserControls
{
    /// <summary>
    /// Base64转换：文本(UTF-8)或文件与Base64互转
    /// </summary>
    public partial class FormBase64 : Form
    {
        public FormBase64()
        {
            InitializeComponent();
            this.Text = "Base64";
            btnEncode.Text = ExFun.ToLanguage("key_encode");
            btnDecode.Text = ExFun.ToLanguage("key_decode");
            btnOpenFile.Text = ExFun.ToLanguage("key_open");
            btnSaveFile.Text = ExFun.ToLanguage("key_save");
        }

        private void btnEncode_Click(object sender, EventArgs e)
        {
            // Empty text gives an empty Base64 string.
            txtBase64.Text = Convert.ToBase64String(Encoding.UTF8.GetBytes(txtText.Text));
        }

        private void btnDecode_Click(object sender, EventArgs e)
        {
            try
            {
                // FromBase64String throws FormatException for a bad length or bad characters, and
                // that is caught below. Bytes that are not valid UTF-8 decode without an error.
                txtText.Text = Encoding.UTF8.GetString(Convert.FromBase64String(txtBase64.Text));
            }
            catch (FormatException ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 文件内容转为Base64
        /// </summary>
        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The whole file is read into memory before it is encoded.
                txtBase64.Text = Convert.ToBase64String(File.ReadAllBytes(dialog.FileName));
            }
        }

        /// <summary>
        /// Base64还原为文件
        /// </summary>
        private void btnSaveFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                // The conversion runs before WriteAllBytes, so when the Base64 is malformed no
                // file is written. The error appears only after a file name has been chosen.
                File.WriteAllBytes(dialog.FileName, Convert.FromBase64String(txtBase64.Text));
            }
            catch (FormatException ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
