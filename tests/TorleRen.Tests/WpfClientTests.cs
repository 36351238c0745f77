using System.Data;
using System.Linq;
using TorleRen.Utils;
using Xunit;

namespace TorleRen.Tests
{
    /// <summary>
    /// The rows the WPF charts (006) draw, cut down by DataUtil.FilterData as the charts call it.
    /// The charts themselves need WPF, which Mono lacks.
    /// </summary>
    public class WpfClientTests
    {
        static DataTable Table(string valueColumn, System.Type valueType, params object[] nameAndValue)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add(valueColumn, valueType);
            for (int i = 0; i < nameAndValue.Length; i += 2)
                table.Rows.Add(nameAndValue[i], nameAndValue[i + 1]);
            return table;
        }

        static string[] Names(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(row => (string)row["Name"]).ToArray();
        }

        [Fact]
        public void ColumnAndPieChartKeepsTheTopRowsByValue()
        {
            DataTable sent = Table("Number", typeof(int), "Ann", 3, "Bob", 9, "Dee", 5, "Cy", 5);

            // As ColumnAndPieChart.SetupChart: the top rows by the Y field, descending; equal
            // values in X field order.
            DataTable top = DataUtil.FilterData(sent, "Name", 2, "Number", "DESC");

            Assert.Equal(new[] { "Bob", "Cy" }, Names(top));
            Assert.Equal(new[] { "Ann", "Bob", "Dee", "Cy" }, Names(sent));
        }
    }
}
