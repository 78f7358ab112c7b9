/*
 * Builds the whole workbook in memory and writes it to path in one step.
 */
using System;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace SoldeVex.PriveBex.Core.ExportImportExcel
{
    /// <summary>
    /// Writes a DataTable as an .xls workbook (NPOI): one sheet, column names in the first row, values as text.
    /// </summary>
    public class ExcelExport
    {
        #region export

        public void ExportDataTable(DataTable dt, String path)
        {
            IWorkbook workbook = new HSSFWorkbook();
            // A DataTable without a name gets the sheet name Sheet1.
            ISheet sheet = workbook.CreateSheet(String.IsNullOrEmpty(dt.TableName) ? "Sheet1" : dt.TableName);

            IRow header = sheet.CreateRow(0);
            for (Int32 c = 0; c < dt.Columns.Count; c++)
            {
                header.CreateCell(c).SetCellValue(dt.Columns[c].ColumnName);
            }

            // Data rows start at index 1 because row 0 holds the column names; a DBNull value
            // leaves its cell absent, so it shows as blank.
            for (Int32 r = 0; r < dt.Rows.Count; r++)
            {
                IRow row = sheet.CreateRow(r + 1);
                for (Int32 c = 0; c < dt.Columns.Count; c++)
                {
                    if (dt.Rows[r][c] != DBNull.Value)
                        row.CreateCell(c).SetCellValue(dt.Rows[r][c].ToString());
                }
            }

            // FileMode.Create overwrites an existing file; the stream is disposed even if Write
            // throws.
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(stream);
            }
        }

        #endregion
    }
}
