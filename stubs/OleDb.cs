// Stand-in for the Jet OLE DB provider ("Excel 8.0") behind System.Data.OleDb, built only where
// that provider is missing: Mono throws "OleDb is not implemented". It keeps just the members that
// FormMain.excel_open_insert calls and hands the workbook to NPOI (HSSF, the .xls format):
// CREATE TABLE [Sheet] (columns) adds a sheet whose first row holds the column names, INSERT INTO
// [Sheet$] VALUES(...) appends a row, the Tables schema lists each sheet as "Sheet" and "Sheet$"
// (TABLE_NAME in column 2) as Jet does, and the file is saved when the connection closes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace System.Data.OleDb
{
    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }

    public class OleDbConnection : IDisposable
    {
        private readonly string path;
        internal IWorkbook Workbook;

        public OleDbConnection(string connectionString)
        {
            Match m = Regex.Match(connectionString, @"Data Source='([^']*)'", RegexOptions.IgnoreCase);
            if (!m.Success)
                throw new ArgumentException("No Data Source in the connection string");
            path = m.Groups[1].Value.Replace('\\', Path.DirectorySeparatorChar);
        }

        public void Open()
        {
            if (File.Exists(path))
            {
                using (FileStream f = File.OpenRead(path))
                    Workbook = new HSSFWorkbook(f);
            }
            else
            {
                Workbook = new HSSFWorkbook();
            }
        }

        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            DataTable t = new DataTable("Tables");
            foreach (string column in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE" })
                t.Columns.Add(column);
            List<string> names = new List<string>();
            for (int i = 0; i < Workbook.NumberOfSheets; i++)
            {
                names.Add(Workbook.GetSheetName(i));
                names.Add(Workbook.GetSheetName(i) + "$");
            }
            foreach (string name in names.OrderBy(n => n, StringComparer.Ordinal))
                t.Rows.Add(null, null, name, "TABLE");
            return t;
        }

        public void Close()
        {
            if (Workbook == null)
                return;
            using (FileStream f = File.Create(path))
                Workbook.Write(f);
            Workbook = null;
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class OleDbCommand : IDisposable
    {
        private readonly string sql;
        private readonly OleDbConnection connection;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            sql = cmdText;
            this.connection = connection;
        }

        public int ExecuteNonQuery()
        {
            Match create = Regex.Match(sql, @"^\s*CREATE\s+TABLE\s+\[([^\]]+)\]\s*\((.*)\)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            Match insert = Regex.Match(sql, @"^\s*INSERT\s+INTO\s+\[([^\]]+)\$\]\s*VALUES\s*\((.*)\)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (create.Success)
            {
                ISheet sheet = connection.Workbook.CreateSheet(create.Groups[1].Value);
                IRow header = sheet.CreateRow(0);
                string[] columns = create.Groups[2].Value.Split(',');
                for (int i = 0; i < columns.Length; i++)
                {
                    Match name = Regex.Match(columns[i].Trim(), @"^\[([^\]]+)\]|^(\S+)");
                    header.CreateCell(i).SetCellValue(name.Groups[1].Success ? name.Groups[1].Value : name.Groups[2].Value);
                }
                return 0;
            }
            if (insert.Success)
            {
                ISheet sheet = connection.Workbook.GetSheet(insert.Groups[1].Value);
                if (sheet == null)
                    throw new InvalidOperationException("No sheet " + insert.Groups[1].Value);
                IRow row = sheet.CreateRow(sheet.PhysicalNumberOfRows == 0 ? 0 : sheet.LastRowNum + 1);
                int i = 0;
                // A value is a quoted text, with '' for a quote inside it, or a bare number.
                foreach (Match v in Regex.Matches(insert.Groups[2].Value, @"\s*(?:'((?:[^']|'')*)'|([^,]+))\s*(?:,|$)"))
                {
                    if (v.Length == 0)
                        continue;
                    ICell cell = row.CreateCell(i++);
                    if (v.Groups[1].Success)
                        cell.SetCellValue(v.Groups[1].Value.Replace("''", "'"));
                    else
                        cell.SetCellValue(double.Parse(v.Groups[2].Value.Trim(), System.Globalization.CultureInfo.InvariantCulture));
                }
                return 1;
            }
            throw new NotSupportedException(sql);
        }

        public void Dispose()
        {
        }
    }
}
