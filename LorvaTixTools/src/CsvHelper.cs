/*
 * Converts between CSV files and DataTables by splitting on commas and reading or writing UTF-8.
 * Fields are never quoted or escaped, so a value that contains a comma or a line break shifts or
 * splits columns. Both methods catch all exceptions and report failure as null or false instead of
 * throwing.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Data.OleDb;

namespace LorvaTix.Tools
{
    public class CsvHelper
    {

        public static DataTable CsvToDataTable(string filePath, bool isColumnName)
        {
            try
            {
                DataTable dt = new DataTable();
                DataColumn dc = null;
                DataRow dr = null;
                int RowStart = 0;
                // Every line, including a blank line in the middle of the file, becomes one row. A
                // blank line yields a single empty first field.
                string[] strvalues = File.ReadAllLines(filePath, Encoding.UTF8);

                // A file with fewer than two lines gives null even when no header is expected, so
                // a single data line is never read.
                if (strvalues.Length < 2)
                {
                    return null;
                }
                if (isColumnName)
                {
                    RowStart = 0;
                    // The first line sets the column count. Duplicate header names make
                    // Columns.Add throw, which the catch turns into null.
                    string[] arrColName = strvalues[RowStart].Split(',');
                    for (int i = 0; i < arrColName.Count(); i++)
                    {
                        dt.Columns.Add(new DataColumn(arrColName[i]));
                    }
                    RowStart = 1;
                }
                else
                {
                    RowStart = 0;
                    string[] arrColName = strvalues[RowStart].Split(',');
                    for (int i = 0; i < arrColName.Count(); i++)
                    {
                        // Generated names are column1, column2 and so on. The first line is still
                        // read as data, because RowStart stays 0.
                        dc = new DataColumn("column" + (i + 1).ToString());
                        dt.Columns.Add(dc);
                    }
                }

                for (int i = RowStart; i < strvalues.Length; i++)
                {
                    string[] arrColValue = strvalues[i].Split(',');
                    dr = dt.NewRow();
                    // A line with more fields than there are columns makes dr[j] throw, and the
                    // whole read returns null. A line with fewer fields leaves the remaining
                    // columns as DBNull.
                    for (int j = 0; j < arrColValue.Count(); j++)
                    {
                        dr[j] = arrColValue[j];
                    }
                    dt.Rows.Add(dr);
                }
                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }

        }

        /// <summary>
        /// Writes a header line of column names and then one line per row, ending every line with
        /// CRLF. A null table or one with no rows returns false without creating the file.
        /// </summary>
        public static bool DataTableToCsv(DataTable dt, string filePath)
        {
            bool Result = false;
            string strTableValue = "";

            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    int RowCount = dt.Rows.Count;
                    int ColCount = dt.Columns.Count;
                    for (int i = 0; i < ColCount; i++)
                    {
                        strTableValue += dt.Columns[i].ColumnName;
                        if ((i + 1) != ColCount)
                        {
                            strTableValue = strTableValue + ",";
                        }
                    }
                    strTableValue = strTableValue + "\r\n";
                    for (int i = 0; i < RowCount; i++)
                    {
                        for (int j = 0; j < ColCount; j++)
                        {
                            // DBNull values are written as empty fields, because DBNull.ToString()
                            // returns an empty string.
                            strTableValue += dt.Rows[i][j].ToString();
                            if ((j + 1) != ColCount)
                            {
                                strTableValue = strTableValue + ",";
                            }
                        }
                        strTableValue = strTableValue + "\r\n";
                    }
                    // FileMode.Create overwrites an existing file. Encoding.UTF8 writes a byte
                    // order mark, which the reader's UTF-8 ReadAllLines skips.
                    FileStream sw0 = new FileStream(filePath, FileMode.Create);
                    StreamWriter sw = new StreamWriter(sw0, Encoding.UTF8);
                    sw.Write(strTableValue);
                    sw.Flush();
                    sw.Close();
                    sw0.Close();
                    Result = true;
                }
                return Result;
            }
            catch (Exception ex)
            {
                // Any I/O or access error while building or writing the text is reported as false.
                return false;
            }
        }

    }
}
