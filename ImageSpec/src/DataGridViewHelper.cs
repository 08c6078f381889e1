/*
 * Adds clipboard editing to a WinForms DataGridView: copy, cut, clear and tab-separated multi-row
 * paste. dgvCut builds on dgvCopy and dgvDel and clears cells only when the copy reports success.
 * Errors are shown in message boxes rather than thrown to the caller.
 */
using System.Linq;
using System.Windows.Forms;

namespace ImageSpec
{
    class DataGridViewHelper
    {
        /// <summary>
        /// 用于表示表格表头、行标题或空白区域中的某个区域的值（复制被选择的内容）.
        /// </summary>
        /// <param name="dgv"></param>
        public static bool dgvCopy(DataGridView dgv)
        {
            // With nothing selected the clipboard is left untouched and false is returned, so
            // dgvCut does nothing.
            if (dgv.GetCellCount(DataGridViewElementStates.Selected) > 0)
            {
                try
                {
                    Clipboard.SetDataObject(dgv.GetClipboardContent());
                    return true;
                }
                catch (System.Exception ex)
                {
                    // After the message box is shown, control falls through to return false.
                    MessageBox.Show(ex.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            return false;
        }

        /// <summary>
        /// 剪切(复制，删除)
        /// </summary>
        /// <param name="dgv"></param>
        public static void dgvCut(DataGridView dgv)
        {
            // Deletion runs only after the selection has been placed on the clipboard.
            if (!dgvCopy(dgv))
                return;
            try
            {
                dgvDel(dgv);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="dgv"></param>
        public static void dgvDel(DataGridView dgv)
        {
            try
            {
                // Clears values rather than removing rows: bool cells become false, every other
                // cell becomes an empty string, and the row count is unchanged.
                int n = dgv.SelectedCells.Count;
                for (int i = 0; i < n; i++)
                {
                    if (dgv.SelectedCells[i].ValueType == typeof(bool))
                        dgv.SelectedCells[i].Value = false;
                    else dgv.SelectedCells[i].Value = "";
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 多行粘贴（表格粘贴）
        /// </summary>
        /// <param name="dgv"></param>
        public static void dgvPaste(DataGridView dgv)
        {
            try
            {
                // Subtracting one excludes the trailing new-row entry the grid shows when users
                // may add rows.
                int RowNum = dgv.Rows.Count - 1;
                int ColumnNum = dgv.ColumnCount;
                string bb = Clipboard.GetText();
                if (!string.IsNullOrEmpty(bb))
                {
                    // TrimEnd drops the trailing newline a spreadsheet copy adds; \r is removed per
                    // line below.
                    string[] Powstings = bb.TrimEnd('\r', '\n').Split('\n');
                    int m = Powstings.Length;
                    var lstSelectedCell = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Cast<DataGridViewCell>(dgv.SelectedCells));
                    // The paste anchor combines the smallest row index and the smallest column
                    // index among the selected cells, which need not be the same cell. With no
                    // selection, Min throws and the catch shows the message.
                    int rIndex = lstSelectedCell.Min(x => x.RowIndex);
                    int cIndex = lstSelectedCell.Min(x => x.ColumnIndex);
                    //如果剪切板的数据行数大于表格剩余行数，动态添加新行
                    if (RowNum < m + rIndex)
                    {
                        // Example: with RowNum 5, rIndex 3 and 4 pasted lines, 7 exceeds 5, so 2
                        // rows are added.
                        dgv.Rows.Add(m + rIndex - RowNum);
                    }
                    for (int i = 0; i < m; i++)
                    {
                        // Each line is split on tabs into cells after its trailing carriage return
                        // is removed.
                        string[] Pows = Powstings[i].TrimEnd('\r').Split('\t');
                        //长度，有的夹带空格或制表符空行，视个别情况而定
                        int Len1 = Pows.Length;
                        // A column past the last grid column throws ArgumentOutOfRangeException,
                        // which is caught and shown; cells written before that point keep their
                        // new values.
                        for (int j = 0; j < Len1; j++)
                        {
                            //表格不允许编辑的话，表格颜色会变，或是忽略过不去，那就有可能目标不在该点了
                            dgv.Rows[rIndex + i].Cells[cIndex + j].Value = Pows[j];
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }

}
