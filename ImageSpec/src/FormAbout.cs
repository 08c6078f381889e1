using ImageSpec.Tools;
using System;
using System.Windows.Forms;

namespace ImageSpec
{
    /// <summary>
    /// 关于：程序名称和版本
    /// </summary>
    public partial class FormAbout : Form
    {
        public FormAbout()
        {
            InitializeComponent();
            // Texts are set after InitializeComponent so they replace the designer's fixed Chinese
            // captions.
            this.Text = ExFun.ToLanguage("key_about");
            lblName.Text = Application.ProductName;
            lblVersion.Text = ExFun.ToLanguage("key_version") + " " + Application.ProductVersion;
            btnSure.Text = ExFun.ToLanguage("key_sure");
        }
    }
}
