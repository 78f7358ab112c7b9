/*
 * Both public readers open the file read-only, let WorkbookFactory choose the format from the
 * stream, and pass each sheet to ReadSheet. ReadSheet builds string columns from a header row and
 * adds the non-blank rows below it. Errors come back through the ref error string.
 * ReadExcelFileNew then returns null, while ReadFileXLS returns the sheets read before the
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using NPOI.SS.UserModel;

namespace SoldeVex.PriveBex.Core.ExportImportExcel
{
    /// <summary>
    /// Reads .xls and .xlsx workbooks (NPOI) into DataTables; every value is the cell's displayed text.
    /// </summary>
    public class ReadFileExcel
    {
        #region read

        /// <summary>
        /// The first sheet; its first row gives the column names.
        /// </summary>
        public DataTable ReadExcelFileNew(String path, ref String error)
        {
            try
            {
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    IWorkbook workbook = WorkbookFactory.Create(stream);
                    ISheet sheet = workbook.GetSheetAt(0);
                    // The sheet's first used row is the header and the next row starts the data;
                    // these are 0-based indexes, unlike the arguments of ReadFileXLS.
                    return ReadSheet(sheet, true, sheet.FirstRowNum + 1, sheet.FirstRowNum);
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Every sheet, TableName = sheet name. dataRow and headerRow are 1-based row numbers.
        /// </summary>
        public DataTable[] ReadFileXLS(String path, Boolean hasHeader, Int32 dataRow, Int32 headerRow, ref String error)
        {
            List<DataTable> tables = new List<DataTable>();
            try
            {
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    IWorkbook workbook = WorkbookFactory.Create(stream);
                    for (Int32 i = 0; i < workbook.NumberOfSheets; i++)
                    {
                        // The 1-based arguments become 0-based indexes: headerRow 1 and dataRow 2
                        // read the header at index 0 and data from index 1.
                        tables.Add(ReadSheet(workbook.GetSheetAt(i), hasHeader, dataRow - 1, headerRow - 1));
                    }
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            return tables.ToArray();
        }

        private static DataTable ReadSheet(ISheet sheet, Boolean hasHeader, Int32 firstDataRow, Int32 headerRow)
        {
            // DataFormatter gives the text a cell shows, so numbers and dates come back formatted
            // and a missing cell gives "".
            DataFormatter formatter = new DataFormatter();
            DataTable table = new DataTable(sheet.SheetName);
            IRow header = sheet.GetRow(headerRow);
            // A missing header row yields an empty table with no columns; with hasHeader false
            // this row still sets the column count.
            if (header == null)
                return table;

            // LastCellNum is one past the last cell. A blank header cell, or hasHeader false,
            // names the column Column plus its 1-based place, e.g. Column3. Two equal names make
            // Columns.Add throw, and the public readers report that through error.
            for (Int32 c = 0; c < header.LastCellNum; c++)
            {
                String name = hasHeader ? formatter.FormatCellValue(header.GetCell(c)).Trim() : String.Empty;
                table.Columns.Add(name == String.Empty ? "Column" + (c + 1) : name, typeof(String));
            }

            for (Int32 r = firstDataRow; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null)
                    continue;
                DataRow dataRow = table.NewRow();
                Boolean blank = true;
                // Only as many cells as there are columns are read; cells beyond the header's
                // width are ignored.
                for (Int32 c = 0; c < table.Columns.Count; c++)
                {
                    String value = formatter.FormatCellValue(row.GetCell(c));
                    dataRow[c] = value;
                    if (value.Trim() != String.Empty)
                        blank = false;
                }
                // Rows whose values are all empty or whitespace are dropped, like rows missing
                // from the sheet.
                if (!blank)
                    table.Rows.Add(dataRow);
            }
            return table;
        }

        #endregion
    }
}
