// Stands for ExcelDataReader.DataSet, the DataSet add-on of ExcelDataReader 3.x, which no registry
// serves here (ExcelDataReader 3.6.0 itself is the real package). Only what the code calls:
// AsDataSet with ConfigureDataTable and UseHeaderRow. Each sheet becomes a table named after the
// sheet, with object columns; with UseHeaderRow the first row gives the column names (an empty
// header gives "Column" and its index, a repeated one gets "_1", "_2", ...). Empty cells are DBNull.
using System;
using System.Data;

namespace ExcelDataReader
{
    public class ExcelDataTableConfiguration
    {
        public bool UseHeaderRow { get; set; }
    }

    public class ExcelDataSetConfiguration
    {
        public Func<IExcelDataReader, ExcelDataTableConfiguration> ConfigureDataTable { get; set; }
    }

    public static class ExcelDataReaderExtensions
    {
        public static DataSet AsDataSet(this IExcelDataReader self, ExcelDataSetConfiguration configuration = null)
        {
            var result = new DataSet();
            self.Reset();
            do
            {
                ExcelDataTableConfiguration tableConfiguration = configuration?.ConfigureDataTable?.Invoke(self) ?? new ExcelDataTableConfiguration();
                var table = new DataTable(self.Name);
                bool first = true;
                while (self.Read())
                {
                    if (first)
                    {
                        for (int i = 0; i < self.FieldCount; i++)
                        {
                            string name = tableConfiguration.UseHeaderRow ? Convert.ToString(self.GetValue(i)) : null;
                            if (string.IsNullOrEmpty(name))
                                name = "Column" + i;
                            string unique = name;
                            for (int n = 1; table.Columns.Contains(unique); n++)
                                unique = name + "_" + n;
                            table.Columns.Add(unique, typeof(object));
                        }
                        first = false;
                        if (tableConfiguration.UseHeaderRow)
                            continue;
                    }
                    DataRow row = table.NewRow();
                    for (int i = 0; i < table.Columns.Count; i++)
                        row[i] = self.GetValue(i) ?? DBNull.Value;
                    table.Rows.Add(row);
                }
                result.Tables.Add(table);
            }
            while (self.NextResult());
            return result;
        }
    }
}
