using System.Data;
using System.IO;
using LorvaTix.Tools;
using Xunit;

namespace ImageSpec.Tests
{
    public class CsvHelperTests
    {
        [Fact]
        public void TableWrittenAndReadBackKeepsHeaderAndCells()
        {
            var dt = new DataTable();
            dt.Columns.Add("wave"); dt.Columns.Add("value");
            dt.Rows.Add("400", "0.5"); dt.Rows.Add("410", "0.6");
            string file = Path.GetTempFileName();
            Assert.True(CsvHelper.DataTableToCsv(dt, file));
            DataTable back = CsvHelper.CsvToDataTable(file, true);
            Assert.Equal(new[] { "wave", "value" }, new[] { back.Columns[0].ColumnName, back.Columns[1].ColumnName });
            Assert.Equal("0.6", back.Rows[1][1]);
        }
    }
}
