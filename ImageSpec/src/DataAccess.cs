/*
 * Loads reference values from two Excel workbooks beside the executable, builds the empty
 * DataTable layouts the program fills, and writes DataTables back out to Excel files. The readers
 * use NPOI on .xls files: one keeps per-row float arrays of 31 values, the other merges five
 * sheets into one StdData per data row by row position. Each reader returns an empty string on
 * success or the exception message on failure, and never throws to the caller. The export path
 * checks the file extension to choose the workbook format, shows a save dialog when no path is
 * given, writes a grey header row, and then writes every cell as text.
 */
namespace ImageSpec
{
    using NPOI.HSSF.UserModel;
    using NPOI.SS.UserModel;
    using NPOI.XSSF.UserModel;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Stateless helpers; every member is static and works only on its arguments, the files next to
    /// the executable or a save dialog.
    /// </summary>
    internal class DataAccess
    {
        /// <summary>
        /// Reads sheet 0 of 标准.xls into SCI_stdData and sheet 1 into SCE_stdData, one float[31] per
        /// data row. Both lists are created before the try block, so after a failure they still
        /// hold the rows read before the exception.
        /// </summary>
        public static string ReadStdData(out List<float[]> SCI_stdData, out List<float[]> SCE_stdData)
        {
            SCI_stdData = new List<float[]>();
            SCE_stdData = new List<float[]>();
            FileStream fs = null;
            try
            {
                fs = new FileStream(Application.StartupPath + "\\标准.xls", FileMode.Open, FileAccess.Read);
                HSSFWorkbook workbook = new HSSFWorkbook(fs);
                ISheet sheet = workbook.GetSheetAt(0);
                // Row 0 is a header, so reading starts at row 1. The loop stops at the first row
                // whose column 0 is empty, so later rows below a gap are ignored.
                for (int i = 1; i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    if (string.IsNullOrEmpty(row.GetCell(0)?.ToString())) break;
                    // Columns 1 to 31 fill indexes 0 to 30; a missing cell leaves its slot at the
                    // default 0.
                    float[] dc = new float[31];
                    for (int j = 0; j < 31; j++)
                    {
                        ICell cell = row.GetCell(j + 1);
                        if (cell != null)
                        {
                            dc[j] = (float)cell.NumericCellValue;
                        }
                    }
                    SCI_stdData.Add(dc);
                }
                // The second sheet is taken by position, not by name, so the order of sheets in
                // the workbook matters.
                sheet = workbook.GetSheetAt(1);
                for (int k = 1; k <= sheet.LastRowNum; k++)
                {
                    IRow row = sheet.GetRow(k);
                    if (string.IsNullOrEmpty(row.GetCell(0)?.ToString())) break;
                    float[] dc = new float[31];
                    for (int j = 0; j < 31; j++)
                    {
                        ICell cell = row.GetCell(j + 1);
                        if (cell != null)
                        {
                            dc[j] = (float)cell.NumericCellValue;
                        }
                    }
                    SCE_stdData.Add(dc);
                }
                // Callers tell success from failure by checking for an empty string instead of
                // catching an exception.
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                // The stream is closed in every case, including when opening the workbook or
                // reading a cell throws.
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Builds one StdData per data row of the "sci" sheet and then fills the same objects from
        /// the "sce", "GLOSS", "DIF_SCI" and "DIF_SCE" sheets. Later sheets are matched by
        /// position, so "sci" must be read first and holds the master row count. Each of the four
        /// numeric columns read per row must exist, because the code calls NumericCellValue on each
        /// cell directly.
        /// </summary>
        public static string ReadYZData(out List<StdData> stdArray)
        {
            stdArray = new List<StdData>();
            FileStream fs = null;
            try
            {
                fs = new FileStream(Application.StartupPath + "\\检验标准.xls", FileMode.Open, FileAccess.Read);
                HSSFWorkbook workbook = new HSSFWorkbook(fs);

                //sci 数据
                ISheet sheet = workbook.GetSheet("sci");
                for (int i = 1; i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    if (string.IsNullOrEmpty(row.GetCell(0)?.ToString())) break;
                    StdData std = new StdData();
                    // The entry is added before its fields are set, so a read failure on this row
                    // still leaves a partly filled entry in the list.
                    stdArray.Add(std);
                    int j = 1;
                    std.STDSCI_L = (float)row.GetCell(j++).NumericCellValue;
                    std.STDSCI_a = (float)row.GetCell(j++).NumericCellValue;
                    std.STDSCI_b = (float)row.GetCell(j++).NumericCellValue;
                    std.STDSCI_RC = (float)row.GetCell(j++).NumericCellValue;
                }


                //sce
                sheet = workbook.GetSheet("sce");
                // Data row i of "sce" updates stdArray[i - 1]. This sheet must not have more data
                // rows than "sci"; an extra row throws, and the catch returns that message.
                for (int i = 1; i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    if (string.IsNullOrEmpty(row.GetCell(0)?.ToString())) break;
                    StdData std = stdArray[i - 1];
                    int j = 1;
                    std.STDSCE_L = (float)row.GetCell(j++).NumericCellValue;
                    std.STDSCE_a = (float)row.GetCell(j++).NumericCellValue;
                    std.STDSCE_b = (float)row.GetCell(j++).NumericCellValue;
                    std.STDSCE_RC = (float)row.GetCell(j++).NumericCellValue;
                }

                //GLOSS
                sheet = workbook.GetSheet("GLOSS");
                for (int i = 1; i <= sheet.LastRowNum; i++)
                {
                    // Unlike the "sce" loop, the GLOSS loop stops once the rows run past the "sci"
                    // entries, so extra GLOSS rows are ignored.
                    if (i > stdArray.Count) break;
                    IRow row = sheet.GetRow(i);
                    if (string.IsNullOrEmpty(row.GetCell(0)?.ToString())) break;
                    StdData std = stdArray[i - 1];
                    int j = 1;
                    std.STDGloss = (float)row.GetCell(j++).NumericCellValue;
                    std.STDGloss_RC = (float)row.GetCell(j++).NumericCellValue;
                }

                //台间差数据
                sheet = workbook.GetSheet("DIF_SCI");
                // The DIF sheets have two header rows. Data starts at row 2, and row i maps to
                // stdArray[i - 2].
                for (int i = 2; i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    // The end of the data is found by column 6, the first L column, not by column
                    // 0 as in the other sheets.
                    if (string.IsNullOrEmpty(row.GetCell(6)?.ToString())) break;
                    StdData std = stdArray[i - 2];
                    std.STDSCI_DIFRC = (float)row.GetCell(1).NumericCellValue;
                    // Five groups of four columns start at column 6: group j puts L, a and b in
                    // columns 6+4j, 7+4j and 8+4j. For j=4 that is columns 22, 23 and 24, and the
                    // fourth column of each group is skipped. Only indexes 0 to 4 of the 10-slot
                    // arrays are written.
                    for (int j = 0; j < 5; j++)
                    {
                        std.STDSCI_DIFL[j] = (float)row.GetCell(6 + 4 * j).NumericCellValue;
                        std.STDSCI_DIFa[j] = (float)row.GetCell(7 + 4 * j).NumericCellValue;
                        std.STDSCI_DIFb[j] = (float)row.GetCell(8 + 4 * j).NumericCellValue;
                    }
                }

                //台间差数据
                sheet = workbook.GetSheet("DIF_SCE");
                // Same layout and row mapping as DIF_SCI, written to the SCE fields.
                for (int i = 2; i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    if (string.IsNullOrEmpty(row.GetCell(6)?.ToString())) break;
                    StdData std = stdArray[i - 2];
                    std.STDSCE_DIFRC = (float)row.GetCell(1).NumericCellValue;
                    for (int j = 0; j < 5; j++)
                    {
                        std.STDSCE_DIFL[j] = (float)row.GetCell(6 + 4 * j).NumericCellValue;
                        std.STDSCE_DIFa[j] = (float)row.GetCell(7 + 4 * j).NumericCellValue;
                        std.STDSCE_DIFb[j] = (float)row.GetCell(8 + 4 * j).NumericCellValue;
                    }
                }


                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }
        /// <summary>
        /// Single-output form of ReadStdData; it reads only sheet 0 of 标准.xls with the same row and
        /// column rules.
        /// </summary>
        public static string ReadStdData(out List<float[]> SCI_stdData)
        {
            SCI_stdData = new List<float[]>();
            FileStream fs = null;
            try
            {
                fs = new FileStream(Application.StartupPath + "\\标准.xls", FileMode.Open, FileAccess.Read);
                ISheet sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                for (int i = 1; i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    if (string.IsNullOrEmpty(row.GetCell(0)?.ToString())) break;
                    float[] dc = new float[31];
                    for (int j = 0; j < 31; j++)
                    {
                        ICell cell = row.GetCell(j + 1);
                        if (cell != null)
                        {
                            dc[j] = (float)cell.NumericCellValue;
                        }
                    }
                    SCI_stdData.Add(dc);
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Table with 33 columns: index, mode, and 31 float columns.
        /// </summary>
        public static DataTable CreateFitTable()
        {
            DataTable output = new DataTable("定标数据");
            output.Columns.Add(new DataColumn("序号", typeof(int)));
            output.Columns.Add(new DataColumn("测量模式", typeof(string)));
            // Column names step by 10 from 360: i=0 gives "360nm" and i=30 gives "660nm".
            for (int i = 0; i < 31; i++)
            {
                output.Columns.Add(new DataColumn(string.Format("{0}nm", 360 + 10 * i), typeof(float)));
            }
            return output;
        }
        /// <summary>
        /// Table with 29 columns: six status columns typed as string, then ten SCI values, ten SCE
        /// values and three gloss values, all float.
        /// </summary>
        public static DataTable CreateYZTable()
        {
            DataTable output = new DataTable("验证数据")
            {
                Columns =
                {
                    new DataColumn("序号",typeof(int)),
                    new DataColumn("示值I",typeof(string)),
                    new DataColumn("示值E",typeof(string)),
                    new DataColumn("光泽判断",typeof(string)),
                    new DataColumn("台间差I",typeof(string)),
                    new DataColumn("台间差E",typeof(string)),
                    new DataColumn("SCI_L*",typeof(float)),
                    new DataColumn("SCI_a*",typeof(float)),
                    new DataColumn("SCI_b*",typeof(float)),
                    new DataColumn("SCI_标准L*",typeof(float)),
                    new DataColumn("SCI_标准a*",typeof(float)),
                    new DataColumn("SCI_标准b*",typeof(float)),
                    new DataColumn("SCI_dL*",typeof(float)),
                    new DataColumn("SCI_da*",typeof(float)),
                    new DataColumn("SCI_db*",typeof(float)),
                    new DataColumn("SCI_dE*ab",typeof(float)),
                    new DataColumn("SCE_L*",typeof(float)),
                    new DataColumn("SCE_a*",typeof(float)),
                    new DataColumn("SCE_b*",typeof(float)),
                    new DataColumn("SCE_标准L*",typeof(float)),
                    new DataColumn("SCE_标准a*",typeof(float)),
                    new DataColumn("SCE_标准b*",typeof(float)),
                    new DataColumn("SCE_dL*",typeof(float)),
                    new DataColumn("SCE_da*",typeof(float)),
                    new DataColumn("SCE_db*",typeof(float)),
                    new DataColumn("SCE_dE*ab",typeof(float)),
                    new DataColumn("光泽",typeof(float)),
                    new DataColumn("标准光泽",typeof(float)),
                    new DataColumn("光泽差值",typeof(float)),
                }
            };
            return output;
        }

        /// <summary>
        /// One-mode form of CreateYZTable with 49 columns: 18 status, colour and gloss columns
        /// followed by the same 31 "nm" columns as CreateFitTable.
        /// </summary>
        public static DataTable CreateYZTable2()
        {
            DataTable output = new DataTable("验证数据");
            output.Columns.Add(new DataColumn("序号", typeof(int)));
            output.Columns.Add(new DataColumn("测量模式", typeof(string)));
            output.Columns.Add(new DataColumn("示值", typeof(string)));
            output.Columns.Add(new DataColumn("光泽判断", typeof(string)));
            output.Columns.Add(new DataColumn("台间差", typeof(string)));
            output.Columns.Add(new DataColumn("L*", typeof(float)));
            output.Columns.Add(new DataColumn("a*", typeof(float)));
            output.Columns.Add(new DataColumn("b*", typeof(float)));
            output.Columns.Add(new DataColumn("标准L*", typeof(float)));
            output.Columns.Add(new DataColumn("标准a*", typeof(float)));
            output.Columns.Add(new DataColumn("标准b*", typeof(float)));
            output.Columns.Add(new DataColumn("dL*", typeof(float)));
            output.Columns.Add(new DataColumn("da*", typeof(float)));
            output.Columns.Add(new DataColumn("db*", typeof(float)));
            output.Columns.Add(new DataColumn("dE*ab", typeof(float)));
            output.Columns.Add(new DataColumn("光泽", typeof(float)));
            output.Columns.Add(new DataColumn("标准光泽", typeof(float)));
            output.Columns.Add(new DataColumn("光泽差值", typeof(float)));
            for (int i = 0; i < 31; i++)
            {
                output.Columns.Add(new DataColumn(string.Format("{0}nm", 360 + 10 * i), typeof(float)));
            }
            return output;
        }

        /// <summary>
        /// Nine-column table: an index, then four float columns for SCI and four for SCE.
        /// </summary>
        public static DataTable CreatePixelTable()
        {
            DataTable output = new DataTable("像元数据")
            {
                Columns =
                {
                    new DataColumn("序号",typeof(int)),
                    new DataColumn("SCI_主像元",typeof(float)),
                    new DataColumn("SCI_辅像元",typeof(float)),
                    new DataColumn("SCI_主暗电流",typeof(float)),
                    new DataColumn("SCI_辅暗电流",typeof(float)),
                    new DataColumn("SCE_主像元",typeof(float)),
                    new DataColumn("SCE_辅像元",typeof(float)),
                    new DataColumn("SCE_主暗电流",typeof(float)),
                    new DataColumn("SCE_辅暗电流",typeof(float)),
                }
            };
            return output;
        }

        //导出Excel
        public static IWorkbook CreateWorkbook(bool isCompatible/*是否兼容老版本 .xls*/)//excel 工作薄
        {
            // .xls needs the older HSSF format; every other extension gets an XSSF workbook.
            if (isCompatible)
                return new HSSFWorkbook();
            return new XSSFWorkbook();
        }
        /// <summary>
        /// The check ignores case: "out.XLS" gives true, while "out.xlsx" gives false because it
        /// ends in "x".
        /// </summary>
        public static bool GetIsCompatible(string filePath)
        {
            return filePath.EndsWith(".xls", StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Shows a modal save dialog for .xlsx or .xls and returns the chosen path, or null if the
        /// user does not press OK. The dialog itself asks before it overwrites an existing file.
        /// </summary>
        public static string GetSaveFilePath(string fileName = null)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Excel Office2007及以上(*.xlsx)|*.xlsx|Excel Office97-2003(*.xls)|*.xls";
            sfd.FilterIndex = 0;
            sfd.OverwritePrompt = true;
            sfd.FileName = fileName;
            string path = null;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                path = sfd.FileName;
            }
            return path;
        }
        /// <summary>
        /// Creates a new style in the given workbook with a solid grey 25% fill; the two exports
        /// use it only for header cells.
        /// </summary>
        public static ICellStyle GetCellStyle(IWorkbook workbook)
        {
            ICellStyle style = workbook.CreateCellStyle();
            //背景颜色
            style.FillPattern = FillPattern.SolidForeground;
            style.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.Grey25Percent.Index;
            return style;
        }
        /// <summary>
        /// Writes every table of the DataSet to its own sheet in one file and returns the path
        /// written, or null when no path is given and the dialog is cancelled.
        /// </summary>
        public static string ExportToExcel(DataSet sourceDs, string fileName = null, string filePath = null)
        {
            // Only an empty or null filePath opens the dialog; a given path is used as is.
            if (string.IsNullOrEmpty(filePath))
            {
                filePath = GetSaveFilePath(fileName);
            }
            if (string.IsNullOrEmpty(filePath))
            {
                return null;
            }
            IWorkbook workbook = CreateWorkbook(GetIsCompatible(filePath));
            ICellStyle cellStyle = GetCellStyle(workbook);
            for (int i = 0; i < sourceDs.Tables.Count; i++)
            {
                DataTable sourceTable = sourceDs.Tables[i];
                // A table with no name gets "result" plus its position, for example "result0" for
                // the first table.
                string sheetName = string.IsNullOrEmpty(sourceTable.TableName) ? "result" + i.ToString() : sourceTable.TableName;
                ISheet sheet = workbook.CreateSheet(sheetName);

                // Row 0 holds the column names, and data starts at row 1; cell positions follow
                // each column's Ordinal.
                IRow headerRow = sheet.CreateRow(0);
                foreach (DataColumn column in sourceTable.Columns)
                {
                    ICell cell = headerRow.CreateCell(column.Ordinal);
                    cell.SetCellValue(column.ColumnName);
                    cell.CellStyle = cellStyle;
                }
                int rowIndex = 1;
                foreach (DataRow row in sourceTable.Rows)
                {
                    IRow dataRow = sheet.CreateRow(rowIndex);
                    foreach (DataColumn column in sourceTable.Columns)
                    {
                        // Every value is written as a string, so numbers appear as text cells;
                        // DBNull becomes "" through its ToString.
                        dataRow.CreateCell(column.Ordinal).SetCellValue((row[column])?.ToString() ?? "");
                    }
                    rowIndex++;
                }

            }
            // FileMode.Create replaces any existing file at the path.
            FileStream file = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite);
            workbook.Write(file);
            file.Dispose();
            workbook = null;
            return filePath;
        }
        /// <summary>
        /// Writes one table to one sheet named sheetName, with the same header style and text-only
        /// cells as the DataSet form.
        /// </summary>
        public static string ExportToExcel(DataTable sourceTable, string fileName = null, string sheetName = "result", string filePath = null)
        {
            // A table with no rows returns null before any dialog opens or any file is written.
            if (sourceTable.Rows.Count <= 0) { return null; }
            if (string.IsNullOrEmpty(filePath))
            {
                filePath = GetSaveFilePath(fileName);
            }
            if (string.IsNullOrEmpty(filePath))
            {
                return null;
            }
            IWorkbook workbook = CreateWorkbook(GetIsCompatible(filePath));
            ICellStyle cellStyle = GetCellStyle(workbook);
            ISheet sheet = workbook.CreateSheet(sheetName);


            IRow headerRow = sheet.CreateRow(0);
            foreach (DataColumn column in sourceTable.Columns)
            {
                ICell cell = headerRow.CreateCell(column.Ordinal);
                cell.SetCellValue(column.ColumnName);
                cell.CellStyle = cellStyle;
            }
            int rowIndex = 1;
            foreach (DataRow row in sourceTable.Rows)
            {
                IRow dataRow = sheet.CreateRow(rowIndex);
                foreach (DataColumn column in sourceTable.Columns)
                {
                    dataRow.CreateCell(column.Ordinal).SetCellValue((row[column])?.ToString() ?? "");
                }
                rowIndex++;
            }




            FileStream file = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite);
            workbook.Write(file);
            file.Dispose();
            sheet = null;
            headerRow = null;
            workbook = null;
            return filePath;
        }

    }
    /// <summary>
    /// Holds the values for one entry of the checking standard, collected by ReadYZData from five
    /// sheets. The fields are left public so the reader can fill them directly.
    /// </summary>
    public class StdData
    {
        public float STDSCI_L;
        public float STDSCI_a;
        public float STDSCI_b;
        public float STDSCI_RC;
        public float STDSCE_L;
        public float STDSCE_a;
        public float STDSCE_b;
        public float STDSCE_RC;
        public float STDGloss;
        public float STDGloss_RC;
        public float STDSCI_DIFRC;
        public float STDSCE_DIFRC;
        /// <summary>
        /// Each DIF array has 10 slots, but ReadYZData fills only indexes 0 to 4.
        /// </summary>
        public float[] STDSCI_DIFL = new float[10];
        public float[] STDSCI_DIFa = new float[10];
        public float[] STDSCI_DIFb = new float[10];
        public float[] STDSCE_DIFL = new float[10];
        public float[] STDSCE_DIFa = new float[10];
        public float[] STDSCE_DIFb = new float[10];
    }
}
