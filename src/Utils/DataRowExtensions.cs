using System.Collections.Generic;
using System.Data;

namespace LanroVel.Utils
{
    public static class DataRowExtensions
    {
        /// <summary>
        /// A table with the rows' columns and copies of the rows; an empty list gives an empty table.
        /// </summary>
        public static DataTable ToDataTable(this List<DataRow> rows)
        {
            if (rows.Count == 0)
            {
                return new DataTable();
            }
            DataTable table = rows[0].Table.Clone();
            foreach (DataRow row in rows)
            {
                table.ImportRow(row);
            }
            return table;
        }
    }
}
