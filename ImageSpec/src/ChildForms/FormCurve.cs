/*
 * Shows a reflectance line chart whose title and single series name come from the localized
 * "key_reflectance" text.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using ImageSpec.Tools;
namespace ImageSpec.ChildForms
{
    public partial class FormCurve : Form
    {
        public FormCurve(double[] x,double[] y)
        {
            InitializeComponent();
            this.Text = ExFun.ToLanguage("key_reflectance");
            Series s = new Series(ExFun.ToLanguage("key_reflectance"), ViewType.Line);
            // Clearing first removes the designer's placeholder "Series 1", so only this series is
            // drawn.
            chartControl1.Series.Clear();
            chartControl1.Series.Add(s);
            for (int i = 0; i < x.Length; i++)
            {
                // The loop runs over x.Length, so y must be at least as long as x. For example, x
                // 551.37 and y 0.4567 give the point "551.4nm" with value 0.46.
                s.Points.Add(new SeriesPoint(string.Format("{0}nm",Math.Round(x[i],1)), new double[] { Math.Round(y[i],2)}));
            }
        }
        private void chartControl1_Click(object sender, EventArgs e)
        {

        }

        private void FormCurve_Load(object sender, EventArgs e)
        {

        }
    }
}
