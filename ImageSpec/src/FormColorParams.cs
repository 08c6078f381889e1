using ColorScience;
using ImageSpec.Tools;
using System;
using System.Windows.Forms;

namespace ImageSpec
{
    /// <summary>
    /// 颜色参数：31波段反射率在D65/10°下的XYZ、Yxy、Lab和RGB
    /// </summary>
    public partial class FormColorParams : Form
    {
        public FormColorParams()
        {
            InitializeComponent();
            this.Text = ExFun.ToLanguage("key_color_params");
        }

        /// <summary>
        /// 按31波段反射率(400-700nm)刷新颜色参数
        /// </summary>
        public void RefreshParams(float[] ref31)
        {
            MyColor color = new MyColor(ref31);
            panelColor.BackColor = color.ColorValue;
            // Clearing first makes each refresh replace the rows instead of appending to them.
            listView1.Items.Clear();
            AddItem("X", color.dataX);
            AddItem("Y", color.dataY);
            AddItem("Z", color.dataZ);
            AddItem("x", color.datax);
            AddItem("y", color.datay);
            AddItem("L*", color.dataL);
            AddItem("a*", color.dataa);
            AddItem("b*", color.datab);
            listView1.Items.Add(new ListViewItem(new[] { "RGB", string.Format("{0}, {1}, {2}", color.dataR, color.dataG, color.dataB) }));
        }

        private void AddItem(string name, float value)
        {
            // Every numeric row shows four decimals. The RGB row is added separately, with its
            // three components unformatted.
            listView1.Items.Add(new ListViewItem(new[] { name, value.ToString("F4") }));
        }
    }
}
