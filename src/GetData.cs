/*
 * Reads, filters, pages and exports table data through the shared IDatabase, and turns rows into
 * string dictionaries or DataTables for callers. Most read methods first decide where rows come
 * from. A "01" catalog type means a direct table read; any other type goes through StoreData. When
 * a menu or object ID is supplied, the same authorization filter narrows the rows: each entry from
 * AuthObject names a field and its allowed values. The export methods build column sets from table
 * structures and fill them from generated queries. ExportMDNew writes the master-data export into
 * an .xls file under the configured upload folder.
 */
using SoldeVex.PriveBex.Business.AuthorizationObject;
using SoldeVex.PriveBex.Business.ORM;
using SoldeVex.PriveBex.Business.PY;
using SoldeVex.PriveBex.Business.WorkFlow;
using SoldeVex.PriveBex.Core.Application.Message;
using SoldeVex.PriveBex.Core.ExportImportExcel;
using SoldeVex.PriveBex.Core.Security;
using SoldeVex.PriveBex.Core.Util;
using SoldeVex.PriveBex.Core.Web;
using SoldeVex.PriveBex.Data.Access;
using SoldeVex.PriveBex.Data.Core;
using SoldeVex.PriveBex.HR.SysData;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;




namespace SoldeVex.PriveBex.Data.Element
{
    public class GetData
    {
        /// <summary>
        /// Created once in the constructor; every method of this instance queries through it.
        /// </summary>
        private IDatabase db;

        private static GetData instance = null;

        /// <summary>
        /// Creates one shared GetData lazily on first access. The constructor is public, so callers
        /// may also create separate instances, each with its own database object.
        /// </summary>
        public static GetData Instance
        {
            get
            {
                if (instance == null)
                    instance = new GetData();
                return instance;
            }
        }

        public GetData()
        {
            db = DatabaseFactory.Create();
        }

        /// <summary>
        /// Turns every key/value pair of every input dictionary into an Equal where clause, all
        /// placed in one list. An empty input gives an empty clause list. Every returned value is
        /// converted with ToString, so callers get string-only rows with the same keys the database
        /// returned.
        /// </summary>
        public IEnumerable<Dictionary<string, string>> GetDataTable(string tableName, IEnumerable<Dictionary<string, object>> _data)
        {
            List<WhereClause> where = new List<WhereClause>();
            List<Dictionary<string, string>> ls = new List<Dictionary<string, string>>();
            List<Dictionary<string, object>> data = _data.ToList();
            if (data.Count > 0)
            {
                foreach (var ocek in data)
                {
                    foreach (KeyValuePair<string, object> entry in ocek)
                    {
                        WhereClause wc = new WhereClause();
                        wc.FieldName = entry.Key;
                        wc.Operator = WhereClauseOperator.Equal;
                        // The value is compared as text, so a number 5 and the string "5" produce
                        // the same clause.
                        wc.TargetValue = entry.Value.ToString();
                        where.Add(wc);
                    }
                }
            }

            // How the collected clauses are combined is decided by db.GetData, not here.
            var dt = db.GetData(tableName, where);
            foreach (var item in dt)
            {
                Dictionary<string, string> a = new Dictionary<string, string>();

                foreach (KeyValuePair<string, object> entry in item)
                {
                    a.Add(entry.Key, entry.Value.ToString());
                }
                ls.Add(a);
            }

            return ls;
        }

        /// <summary>
        /// Paging is done by the database: only the requested slice is fetched. TotalCount comes
        /// from a separate count query over the same clauses, so it reports all matching rows, not
        /// just the slice.
        /// </summary>
        public IEnumerable<Dictionary<string, string>> GetDataTablePaging(string tableName, string param, int page, int start, int limit, ref int TotalCount)
        {
            List<Dictionary<string, string>> dataReturn = new List<Dictionary<string, string>>();
            List<WhereClause> where = new List<WhereClause>();

            where = DictionaryData.Instance.GetWhereClauseByString(param);
            // The where clauses are parsed from the param string by DictionaryData.
            var dt = db.GetDataPaging(tableName, where, page, start, limit);
            TotalCount = Convert.ToInt32(db.GetDataCountExistRecord(tableName, where));
            foreach (var item in dt)
            {
                Dictionary<string, string> a = new Dictionary<string, string>();

                foreach (KeyValuePair<string, object> entry in item)
                {
                    a.Add(entry.Key, entry.Value.ToString());
                }
                dataReturn.Add(a);
            }

            return dataReturn;
        }

        /// <summary>
        /// Loads rows for tableName, then applies the object authorization tied to menuId. An empty
        /// or blank menuId skips authorization, which is how GetStore calls it. The catalog's first
        /// row decides the source: TableType "01" reads the table directly with the parsed param
        /// clauses, and any other type loads tblCat.StoreTable through StoreData with param as the
        /// single argument.
        /// </summary>
        public IEnumerable<Dictionary<string, string>> GetStoreAuth(string tableName, string param, string menuId, string Token)
        {
            List<Dictionary<string, string>> dataReturn = new List<Dictionary<string, string>>();
            string errorMessage = string.Empty;
            var tblCat = db.GetTableCatalog(tableName).FirstOrDefault();
            if (tblCat.TableType == "01")
            {
                List<WhereClause> where = new List<WhereClause>();
                where = DictionaryData.Instance.GetWhereClauseByString(param);
                var dt = db.GetData(tableName, where);

                foreach (var item in dt)
                {
                    Dictionary<string, string> a = new Dictionary<string, string>();

                    foreach (KeyValuePair<string, object> entry in item)
                    {
                        a.Add(entry.Key, entry.Value.ToString());
                    }
                    dataReturn.Add(a);
                }
                // Sorting happens only for direct table reads and is checked against the first
                // row's keys. The second OrderByDescending replaces the first, but LINQ sorting is
                // stable, so rows with equal Sequence keep their EndDate descending order. Values
                // are compared as strings, so "9" sorts above "10".
                if (dataReturn.Count() > 0)
                {
                    var dataNew = new List<Dictionary<string, string>>();
                    var data0 = dataReturn.FirstOrDefault();
                    if (data0.ContainsKey("EndDate"))
                    {
                        dataNew = dataReturn.OrderByDescending(x => x["EndDate"]).ToList();
                        dataReturn = dataNew;
                    }
                    if (data0.ContainsKey("Sequence"))
                    {
                        dataNew = dataReturn.OrderByDescending(x => x["Sequence"]).ToList();
                        dataReturn = dataNew;
                    }
                }
            }
            else
            {
                // Any error text from LoadDataSource lands in errorMessage, which is not inspected
                // afterwards.
                dataReturn = StoreData.Instance.LoadDataSource(tblCat.StoreTable, new object[] { param }, Token, ref errorMessage).ToList();
            }

            // Each authorization entry is read by position: its first value is a field name and
            // its second value is the allowed values. "*" means no restriction. Entries are
            // applied one after another, so a row must pass every entry whose field exists.
            if (!string.IsNullOrWhiteSpace(menuId))
            {
                AuthObject obJob = new AuthObject();
                List<Dictionary<string, object>> objAuth = new List<Dictionary<string, object>>();
                objAuth = obJob.ListObjectAuth(menuId, Token);

                if (dataReturn.Count() > 0)
                {
                    // Field presence is checked only on the first row; all rows are assumed to
                    // share its keys.
                    var first = dataReturn.ElementAt(0);
                    foreach (Dictionary<string, object> a in objAuth)
                    {
                        var property = a.FirstOrDefault().Value.ToString();
                        if (first.ContainsKey(property))
                        {
                            if (a.ElementAt(1).Value.ToString() != "*")
                            {
                                // With a list such as "A,B", the Join keeps rows whose field
                                // equals A or B. Rows are kept in their original order, and a
                                // value listed twice keeps matching rows twice. A single value
                                // uses a plain equality filter.
                                var cek = a.ElementAt(1).Value.ToString().Split(',');
                                if (cek.Length > 1)
                                    dataReturn = dataReturn.Join(cek, p => p[property].ToString(), v => v, (p, v) => p).ToList();
                                else
                                    dataReturn = dataReturn.Where(x => x[property].ToString() == cek[0]).ToList();
                            }
                        }
                    }

                }
            }

            return dataReturn;
        }

        /// <summary>
        /// Same as GetStoreAuth with no menu, so no authorization filter is applied.
        /// </summary>
        public IEnumerable<Dictionary<string, string>> GetStore(string tableName, string param, string Token)
        {
            return GetStoreAuth(tableName, param, "", Token);
        }

        /// <summary>
        /// Same loading and authorization steps as GetStoreAuth, but paging is done in memory after
        /// filtering. The page argument is not used; only start and limit select the slice.
        /// </summary>
        public IEnumerable<Dictionary<string, string>> GetStorePagingAuth(string tableName, string param, string menuId, string Token, int page, int start, int limit, ref int TotalCount)
        {
            List<Dictionary<string, string>> dataReturn = new List<Dictionary<string, string>>();
            string errorMessage = string.Empty;
            var tblCat = db.GetTableCatalog(tableName).FirstOrDefault();
            if (tblCat.TableType == "01")
            {
                List<WhereClause> where = new List<WhereClause>();
                where = DictionaryData.Instance.GetWhereClauseByString(param);
                var dt = db.GetData(tableName, where);

                foreach (var item in dt)
                {
                    Dictionary<string, string> a = new Dictionary<string, string>();

                    foreach (KeyValuePair<string, object> entry in item)
                    {
                        a.Add(entry.Key, entry.Value.ToString());
                    }
                    dataReturn.Add(a);
                }
                if (dataReturn.Count() > 0)
                {
                    var dataNew = new List<Dictionary<string, string>>();
                    var data0 = dataReturn.FirstOrDefault();
                    // For this table only DocNo decides the order, and the EndDate/Sequence
                    // sorting is skipped.
                    if(tableName == "PTRSALESHEADER")
                    {
                        if (data0.ContainsKey("DocNo"))
                        {
                            dataNew = dataReturn.OrderByDescending(x => x["DocNo"]).ToList();
                            dataReturn = dataNew;
                        }
                    }
                    else
                    {
                        if (data0.ContainsKey("EndDate"))
                        {
                            dataNew = dataReturn.OrderByDescending(x => x["EndDate"]).ToList();
                            dataReturn = dataNew;
                        }
                        if (data0.ContainsKey("Sequence"))
                        {
                            dataNew = dataReturn.OrderByDescending(x => x["Sequence"]).ToList();
                            dataReturn = dataNew;
                        }
                    }
                }
            }
            else
            {
                dataReturn = StoreData.Instance.LoadDataSource(tblCat.StoreTable, new object[] { param }, Token, ref errorMessage).ToList();
            }

            if (!string.IsNullOrWhiteSpace(menuId))
            {
                AuthObject obJob = new AuthObject();
                List<Dictionary<string, object>> objAuth = new List<Dictionary<string, object>>();
                objAuth = obJob.ListObjectAuth(menuId, Token);

                if (dataReturn.Count() > 0)
                {
                    var first = dataReturn.ElementAt(0);
                    foreach (Dictionary<string, object> a in objAuth)
                    {
                        var property = a.FirstOrDefault().Value.ToString();
                        if (first.ContainsKey(property))
                        {
                            if (a.ElementAt(1).Value.ToString() != "*")
                            {
                                var cek = a.ElementAt(1).Value.ToString().Split(',');
                                if (cek.Length > 1)
                                    dataReturn = dataReturn.Join(cek, p => p[property].ToString(), v => v, (p, v) => p).ToList();
                                else
                                    dataReturn = dataReturn.Where(x => x[property].ToString() == cek[0]).ToList();
                            }


                        }
                    }

                }
            }

            // The count is taken after authorization and before slicing. For example, 45 allowed
            // rows with start 20 and limit 10 give TotalCount 45 and return rows 21 to 30.
            TotalCount = dataReturn.Count();
            if (dataReturn.Count() > 0)
                dataReturn = dataReturn.Skip(start).Take(limit).ToList();

            return dataReturn;
        }

        /// <summary>
        /// Paged read without authorization, delegating with an empty menuId.
        /// </summary>
        public IEnumerable<Dictionary<string, string>> GetStorePaging(string tableName, string param, string Token, int page, int start, int limit, ref int TotalCount)
        {
            return GetStorePagingAuth(tableName, param, "", Token, page, start, limit, ref TotalCount);
        }

        /// <summary>
        /// Returns the SFILECATALOG rows whose FileName equals the argument, with values left as
        /// objects.
        /// </summary>
        public IEnumerable<Dictionary<string, object>> GetDataFile(string FileName)
        {
            var where = new List<WhereClause>();
            where.Add(new WhereClause { FieldName = "FileName", Operator = WhereClauseOperator.Equal, TargetValue = FileName });
            return db.GetData("SFILECATALOG", where);
        }

        public IEnumerable<TableStructure> GetTableStructure(string tableName)
        {
            return db.GetTableStructure(tableName);

        }

        public List<FieldRefTxt> GetFieldRefTxt(string fieldName, string LangId)
        {
            return db.GetFieldRefTxt(fieldName, LangId);
        }

        /// <summary>
        /// Direct pass-through to the database with caller-built clauses; values are not converted
        /// to strings.
        /// </summary>
        public IEnumerable<Dictionary<string, object>> GetTableData(string tableName, List<WhereClause> onWhere)
        {
            return db.GetData(tableName, onWhere);
        }

        /// <summary>
        /// Errors from the reader, whether reported in errorMessage or thrown, end up in
        /// errorMessage. The method then returns an empty DataTable instead of throwing. A null
        /// result from the reader also yields an empty table.
        /// </summary>
        public DataTable GetDataFromExcel(string tmpFilePath, ref string errorMessage)
        {
            DataTable dataTable = new DataTable();
            ReadFileExcel readfile = new ReadFileExcel();

            try
            {
                DataTable tmpDT = readfile.ReadExcelFileNew(tmpFilePath, ref errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    // Rethrowing sends the reader's message through the same catch, which writes
                    // it back into errorMessage.
                    throw new Exception(errorMessage);
                }
                if (tmpDT != null)
                {
                    dataTable = tmpDT;
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }

            return dataTable;
        }

        /// <summary>
        /// Unlike GetDataFromExcel, this returns null on error or when the reader yields no tables.
        /// Callers must check for null as well as errorMessage.
        /// </summary>
        public DataTable[] GetAllDataFromExcel(string tmpFilePath, ref string errorMessage)
        {
            DataTable[] dataTable = null;
            ReadFileExcel readfile = new ReadFileExcel();

            try
            {
                DataTable[] tmpDT = readfile.ReadFileXLS(tmpFilePath, true, 2, 1, ref errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    throw new Exception(errorMessage);
                }
                if (tmpDT.Count() > 0)
                {
                    dataTable = tmpDT;
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }

            return dataTable;
        }

        /// <summary>
        /// Builds a string-typed DataTable shaped like tableName and fills it with master-data rows
        /// matching the period, employee, creator and changer ranges. When content is false, or the
        /// table is PHRPA0015, the result is only the column layout plus one empty row. Query or
        /// decryption errors set Message to code 000005 and throw.
        /// </summary>
        public DataTable ExportMDDataExecute(string tableName, string periodSt, string periodEnd, string empStart, string empEnd,
            string createBy, string createSt, string createEnd, string changeBy, string changeSt, string changeEnd, bool content, ref SolreraMessage Message,string Token)
        {
            DataTable dt = new DataTable();
            // Every space in the token is turned back into '+' before the token reaches the
            // authorization calls.
            Token = Token.Replace(" ", "+");

            IEnumerable<TableStructure> tableStructure = new List<TableStructure>();
            string errorMessage = string.Empty;
            List<Dictionary<string, object>> dataExport = new List<Dictionary<string, object>>();

            // Import 15
            if (tableName == "PHRPA0015")
            {
                // PHRPA0015 takes its layout from PHRPA0001, with HiringDate as the first column.
                tableStructure = db.GetTableStructure("PHRPA0001");
                dt.Columns.Add("HiringDate", typeof(string));
            }
            else
            {
                tableStructure = db.GetTableStructure(tableName);
            }
            
            foreach (TableStructure d in tableStructure)
            {
                dt.Columns.Add(d.FieldName, typeof(string));
            }

            // remove start date and end date
            if (tableName == "PHRPA0015")
            {
                // DataColumnCollection.Remove throws if the column is absent, so PHRPA0001 must
                // have StartDate and EndDate fields.
                dt.Columns.Remove("StartDate");
                dt.Columns.Remove("EndDate");
            }

            // Only this branch runs the export query; PHRPA0015 always gets the empty template row
            // below.
            if (content == true && tableName != "PHRPA0015")
            {
                IQueryString queryString = QueryFactory.Get();
                string query = queryString.QuerySelectDataExportMasterData(tableName, periodSt, periodEnd, empStart, empEnd,
                    createBy, createSt, createEnd, changeBy, changeSt, changeEnd);
                IEnumerable<Dictionary<string, object>> dataByQuery =
                    db.GetDataDictionaryByQuery(query, ref errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    Message = GetMessage.GetMessageWithParam("000005", "EN", errorMessage);
                    throw new Exception(Message.text.ToString());
                }

                var where = new List<WhereClause>();
                where.Add(new WhereClause { FieldName = "TableName", Operator = WhereClauseOperator.Equal, TargetValue = tableName });
                // The module type of the table comes from PCMEPMDLIST. It selects which
                // PCMEPGENPARAM row gives the authorization object ID for the export.
                string moduleType = db.GetData("PCMEPMDLIST", where).FirstOrDefault()["ModuleType"].ToString();

                where.Clear();
                where.Add(new WhereClause { FieldName = "Parameter", Operator = WhereClauseOperator.Equal, TargetValue = "PHRPA_EXPORT_MODULE" });
                where.Add(new WhereClause { FieldName = "Module", Operator = WhereClauseOperator.Equal, TargetValue = moduleType });
                string ObjID = "";
                var dataParam = db.GetData("PCMEPGENPARAM", where);
                if(dataParam.Count() > 0)
                {
                    ObjID = dataParam.FirstOrDefault()["Value1"].ToString();
                }

                AuthObject objJob = new AuthObject();
                // An empty ObjID means no authorization row was configured, and every queried row
                // is exported unfiltered.
                if(ObjID != "")
                {
                    AuthObject objAuth = new AuthObject();
                    List<Dictionary<string, object>> objAuthList = new List<Dictionary<string, object>>();
                    objAuthList = objAuth.ListObjectAuth(ObjID, Token);

                    if (dataByQuery.Count() > 0)
                    {
                        // Same field-by-field filtering as in GetStoreAuth, applied to the queried
                        // rows with the export object's authorization.
                        var first = dataByQuery.ElementAt(0);
                        foreach (Dictionary<string, object> a in objAuthList)
                        {
                            var property = a.FirstOrDefault().Value.ToString();
                            if (first.ContainsKey(property))
                            {
                                if (a.ElementAt(1).Value.ToString() != "*")
                                {
                                    var cek = a.ElementAt(1).Value.ToString().Split(',');
                                    if (cek.Length > 1)
                                    {
                                        dataByQuery = dataByQuery.Join(cek, p => p[property].ToString(), v => v, (p, v) => p).ToList();
                                    }
                                    else
                                    {
                                        dataByQuery = dataByQuery.Where(x => x[property].ToString() == cek[0]).ToList();
                                    }
                                }
                            }
                        }

                    }


                    if (dataByQuery.Count() > 0)
                    {
                        var first = dataByQuery.ElementAt(0);
                        // Employee filtering applies only when rows carry an EmployeeID column.
                        if (first.ContainsKey("EmployeeID"))
                        {
                            objJob = new AuthObject();
                            // The first authorization row holds a comma-separated EmployeeID list.
                            // If no rows come back, the rows are exported without employee
                            // filtering.
                            var dataEmployeID = objJob.ListEmpIDAuth(ObjID, Token);
                            if(dataEmployeID.Count() > 0)
                            {
                                var dataEmp = dataEmployeID.FirstOrDefault()["EmployeeID"].ToString();
                                // Rows are gathered per listed ID, so the export follows the
                                // list's order. For example, "E2, E1" exports E2's rows before
                                // E1's. Spaces inside each ID are removed before comparing.
                                var empID = dataEmp.Split(',');
                                for (int i = 0; i < empID.Length; i++)
                                {
                                    var dataEmplye = new List<Dictionary<string, object>>();
                                    var valueEmploye = empID[i];
                                    // AsParallel without AsOrdered does not keep source order, so
                                    // rows for one employee may come back in any order.
                                    dataEmplye = dataByQuery.AsParallel().Where(a => a["EmployeeID"].ToString() == valueEmploye.Replace(" ", "")).ToList();
                                    if (dataEmplye.Count() > 0)
                                    {
                                        dataExport.AddRange(dataEmplye);
                                    }
                                }
                            }
                            else
                            {
                                dataExport.AddRange(dataByQuery);
                            }

                        }
                        else
                        {
                            dataExport.AddRange(dataByQuery);
                        }
                    }

                }
                else
                {
                    // Reached when no export object ID is configured.
                    dataExport.AddRange(dataByQuery);
                }





                foreach (Dictionary<string, object> item in dataExport)
                {
                    DataRow dtRow = dt.NewRow();
                    foreach (KeyValuePair<string, object> entry in item)
                    {
                        // Keys with no matching column and null values are skipped, leaving those
                        // cells empty.
                        if (dt.Columns.Contains(entry.Key) && entry.Value != null)
                        {
                            // For these two tables the Amount field is stored encrypted and is
                            // exported decrypted. Every other field is copied as text.
                            if (tableName == "PHRPA0004" || tableName == "PHRPA0005")
                            {
                                if (entry.Key == "Amount")
                                {
                                    // errorMessage is shared with the query step, which has
                                    // already been checked empty. Any text here therefore comes
                                    // from decryption.
                                    dtRow[entry.Key] = DecryptData(entry.Value.ToString(), ref errorMessage);
                                    if (!string.IsNullOrWhiteSpace(errorMessage))
                                    {
                                        Message = GetMessage.GetMessageWithParam("000005", "EN", errorMessage);
                                        throw new Exception(Message.text.ToString());
                                    }
                                }
                                else
                                {
                                    dtRow[entry.Key] = entry.Value.ToString();
                                }
                            }
                            else
                            {
                                dtRow[entry.Key] = entry.Value.ToString();
                            }
                        }
                    }

                    dt.Rows.Add(dtRow);
                }
            }
            else
            {
                // isi null
                DataRow dtRow = dt.NewRow();
                // The single blank row gives the exported sheet a header with no data.
                dt.Rows.Add(dtRow);
            }

            return dt;
        }

        /// <summary>
        /// Fills the caller's data and keys dictionaries in place and returns a one-element list
        /// holding that same data dictionary. Later changes to data therefore show up in the
        /// returned list. Only fields present both in the table structure and in the row's columns
        /// are copied.
        /// </summary>
        public IEnumerable<Dictionary<string, object>> ExtractMDDataFromDataRow(
                                string entityTable, 
                                DataRow rowData, 
                                Dictionary<string, object> keys, 
                                Dictionary<string, object> data)
        {
            IEnumerable<TableStructure> tableStructure = db.GetTableStructure(entityTable);

            // Both dictionaries are cleared first, so earlier contents from a previous row never
            // leak into this one.
            data.Clear();
            foreach (TableStructure tableStruct in tableStructure)
            {
                if (rowData.Table.Columns.Contains(tableStruct.FieldName))
                {
                    // Every value is stored as a trimmed string, whatever the column type of the
                    // DataRow.
                    object dataObj = rowData[tableStruct.FieldName].ToString().Trim();
                    if (dataObj != null)
                    {
                        data.Add(tableStruct.FieldName, dataObj);
                    }
                }

            }

            List<Dictionary<string, object>> dataAdd = new List<Dictionary<string, object>>();
            dataAdd.Add(data);

            keys.Clear();
            // SystData.Instance.SetKeyEntityTable derives the key pairs from the extracted row,
            // and they are copied into keys.
            foreach (KeyValuePair<string, object> key in SystData.Instance.SetKeyEntityTable(entityTable, dataAdd))
                keys.Add(key.Key, key.Value);

            return dataAdd;
        }

        /// <summary>
        /// Delegates ID generation to SystUtility.GetORMID for the given class and user.
        /// </summary>
        public string GetLastObjID(string class_, string user)
        {
            return SystUtility.GetORMID(class_, user);
        }

        /// <summary>
        /// Empty or null input returns an empty string without calling the decryptor. On failure
        /// the exception message goes into errorMessage and an empty string is returned.
        /// </summary>
        public string DecryptData(string st, ref string errorMessage)
        {
            string getResult = string.Empty;

            try
            {
                if (!string.IsNullOrEmpty(st))
                {
                    // The result is whatever SQLUtil.SDE returns for the stored text and this
                    // fixed key.
                    getResult = SQLUtil.SDE(st, "DECRYPTION_KEY_PLACEHOLDER");
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }

            return getResult;
        }

        /// <summary>
        /// Delivers the highest SFILECATALOG Id through ID. The return value is always 0. An empty
        /// table, a blank maximum or an unparsable value gives ID 0. If an exception occurs before
        /// the assignment, ID keeps the caller's value and errorMessage holds the message.
        /// </summary>
        public int GetMaxIdFileCatalog(ref int ID, ref string errorMessage)
        {
            int res = 0;
            try
            {
                List<WhereClause> where = new List<WhereClause>();
                List<string> listField = new List<string>();
                // The aggregate is passed as a field expression, so the row has a single column
                // aliased Id.
                listField.Add("MAX(Id) AS Id");
                var data = db.GetData("SFILECATALOG", listField, where).FirstOrDefault();

                int vId = 0;
                if (data != null)
                {
                    string valueId = data["Id"].ToString();
                    if (!string.IsNullOrWhiteSpace(valueId))
                        int.TryParse(valueId, out vId);
                }

                ID = vId;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }
            return res;
        }

        /// <summary>
        /// Turns serialized user data into a DataTable with Tablename's columns. Only keys that
        /// match a column and have non-null values are written. Errors are caught into
        /// errorMessage, and the rows and columns built before the error are still returned.
        /// </summary>
        public DataTable ExportMassUserResult(string Tablename, string UserData,string Token, ref string errorMessage)
        {

            DataTable dataTable = new DataTable();

            IEnumerable<TableStructure> tableStructure = new List<TableStructure>();
            IEnumerable<Dictionary<string, object>> _dataUser = new List<Dictionary<string, object>>();

            try
            {
                tableStructure = db.GetTableStructure(Tablename);
                // UserData is parsed by ServiceDictionary into a sequence of dictionaries, one per
                // output row.
                _dataUser = ServiceDictionary.Instance.DeserializeDictionary(UserData);

                foreach (TableStructure col in tableStructure)
                {
                    dataTable.Columns.Add(col.FieldName, typeof(string));
                }
                foreach (Dictionary<string, object> a in _dataUser)
                {
                    DataRow dtRow = dataTable.NewRow();
                    foreach (KeyValuePair<string, object> entry in a)
                    {
                        if (dataTable.Columns.Contains(entry.Key) && entry.Value != null)
                        {
                            dtRow[entry.Key] = entry.Value.ToString();
                        }
                    }
                    dataTable.Rows.Add(dtRow);
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }

            return dataTable;
        }

        /// <summary>
        /// Exports organizational master data for tableName. The ORM lookup list supplies the
        /// relation code and object class, and the general parameters supply a group code for that
        /// class. An ORM search computes the Period value used by the export query. No
        /// authorization filtering is applied here. When content is false, one empty row is
        /// returned under the columns.
        /// </summary>
        public DataTable ExportORMMDTypeDataExecute(string tableName, string periodSt, string periodEnd, string objStart, string objEnd,
            string createBy, string createSt, string createEnd, string changeBy, string changeSt, string changeEnd, bool content, ref SolreraMessage Message, string Token)
        {
            // Setup storage tabel
            string RelationStructureCode = "";
            string BSGroup = "";
            string ObjectClass = "";
            DataTable dt = new DataTable();

            IEnumerable<TableStructure> tableStructure = new List<TableStructure>();
            string errorMessage = string.Empty;

            tableStructure = db.GetTableStructure(tableName);

            ORM objJob = new ORM();

            List<Dictionary<string, object>> supObjId = new List<Dictionary<string, object>>();
            var Period = "";

            List<WhereClause> where = new List<WhereClause>();
            where.Clear();
            where.Add(new WhereClause { FieldName = "TableName", Operator = WhereClauseOperator.Equal, TargetValue = tableName });
            // With no PCMEPORMMDLIST row, RelationStructureCode and ObjectClass stay empty, and
            // the lookups below run with empty values.
            var dataMDList = db.GetData("PCMEPORMMDLIST", where);
            if (dataMDList.Count() > 0)
            {
                var dt0 = dataMDList.FirstOrDefault();
                RelationStructureCode = dt0["RelationStructureCode"].ToString();
                ObjectClass = dt0["ObjectClass"].ToString();
            }

            where.Clear();
            where.Add(new WhereClause { FieldName = "Parameter", Operator = WhereClauseOperator.Equal, TargetValue = "PHROMMDTYPE_IMPORT_MODULE" });
            where.Add(new WhereClause { FieldName = "Module", Operator = WhereClauseOperator.Equal, TargetValue = "ORM" });
            where.Add(new WhereClause { FieldName = "Value1", Operator = WhereClauseOperator.Equal, TargetValue = ObjectClass });
            // BSGroup is the Value2 of the import-module parameter row whose Value1 equals the
            // object class; it stays empty if no row matches.
            var dataBSGroup = db.GetData("PCMEPGENPARAM", where);
            if (dataBSGroup.Count() > 0)
            {
                BSGroup = dataBSGroup.FirstOrDefault()["Value2"].ToString();
            }


            // The search starts from today in the database's eight-character date format unless a
            // period start is given. It runs up to 99991231.
            var _startDate = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Today);
            if (periodSt != "")
            {
                _startDate = periodSt;
            }

            // Only the Period output is used afterwards. The search also runs when content is
            // false, although its result then goes unused.
            SolreraResult resultObj = objJob.SearchByObjectValidation(_startDate, "99991231", "", ObjectClass, ObjectClass,
                "", "", BSGroup, RelationStructureCode, "1", "0", "100000", Token, ref supObjId, ref Period);

            foreach (TableStructure col in tableStructure)
            {
                dt.Columns.Add(col.FieldName, typeof(string));
            }
            // Rows are copied as text, skipping keys without a matching column and null values.
            if (content == true)
            {
                IQueryString queryString = QueryFactory.Get();
                string query = queryString.QuerySelectDataExportORMMasterData(tableName, periodSt, periodEnd, objStart, objEnd,
                    createBy, createSt, createEnd, changeBy, changeSt, changeEnd, Period);
                IEnumerable<Dictionary<string, object>> dataByQuery =
                    db.GetDataDictionaryByQuery(query, ref errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    Message = GetMessage.GetMessageWithParam("000005", "EN", errorMessage);
                    throw new Exception(Message.text.ToString());
                }

                foreach (Dictionary<string, object> item in dataByQuery)
                {
                    DataRow dtRow = dt.NewRow();
                    foreach (KeyValuePair<string, object> entry in item)
                    {
                        if (dt.Columns.Contains(entry.Key) && entry.Value != null)
                        {
                            dtRow[entry.Key] = entry.Value.ToString();
                        }
                    }

                    dt.Rows.Add(dtRow);
                }
            }
            else
            {
                // isi null
                DataRow dtRow = dt.NewRow();
                dt.Rows.Add(dtRow);
            }

            return dt;
        }


        /// <summary>
        /// Returns the Pass column of the first row for the employee and code on today's date, or
        /// an empty string when nothing matches. Query errors are rethrown as exceptions.
        /// </summary>
        public string GetPaySlipPassword(string EmployeeID, string Kode)
        {
            string Pass = "";
            IQueryString queryString = QueryFactory.Get();
            string errorMessage = string.Empty;
            string query = queryString.QueryGetPaySlipPassword(EmployeeID, Kode, DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now));
            IEnumerable<Dictionary<string, object>> dataByQuery = db.GetDataDictionaryByQuery(query, ref errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                throw new Exception(errorMessage);
            }
            if (dataByQuery.Count() > 0)
            {
                Pass = dataByQuery.FirstOrDefault()["Pass"].ToString();
            }

            return Pass;
        }

        /// <summary>
        /// Writes the master-data export to "&lt;UploadFolder&gt;&lt;tableName&gt;.xls" and returns
        /// that path in data with success true. Any failure, including ones thrown by
        /// ExportMDDataExecute, is caught. The method then reports success false with an exception
        /// message, so callers check success instead of catching.
        /// </summary>
        public SolreraResult ExportMDNew(string tableName, string periodSt, string periodEnd, string empStart, string empEnd,
            string createBy, string createSt, string createEnd, string changeBy, string changeSt, string changeEnd, bool content, ref SolreraMessage Message, string Token)
        {
            // Setup storage tabel
            SolreraResult objResult = new SolreraResult();
            List<Dictionary<string, object>> objData = new List<Dictionary<string, object>>();
            objResult.success = true;

            try
            {
                // Setup temp files
                string folderTmp = ConfigurationSettings.AppSettings["UploadFolder"];
                // The folder setting is joined directly to the table name, so the path is only
                // correct when the setting ends with a directory separator.
                string tmpFilePath = folderTmp + tableName + ".xls";
                // A table name that leads outside the folder is rejected before any file is
                // deleted. An example is one containing "..\" that resolves into another
                // directory.
                if (!IsFileInFolder(folderTmp, tmpFilePath))
                    throw new Exception("Invalid table name.");
                // An earlier export for the same table is removed so the new file does not mix
                // with old content.
                if (System.IO.File.Exists(tmpFilePath))
                    System.IO.File.Delete(tmpFilePath);

                // Export Execute
                DataTable tmpData = ExportMDDataExecute(tableName, periodSt, periodEnd, empStart, empEnd,
                        createBy, createSt, createEnd, changeBy, changeSt, changeEnd, content, ref Message, Token);

                ExcelExport expExcel = new ExcelExport();
                expExcel.ExportDataTable(tmpData, tmpFilePath);

                // The path is returned, not the file content; the caller reads the file from
                // there.
                objResult.data = tmpFilePath;
            }
            catch (Exception ex)
            {
                Message.type = MessageType.ExceptionMessage;
                // Uses the deepest message among up to two levels of inner exceptions. This
                // replaces any text ExportMDDataExecute put into Message before throwing.
                Message.text = ex.InnerException == null ? ex.Message
                                    : ex.InnerException.InnerException == null ? ex.InnerException.Message
                                    : ex.InnerException.InnerException.Message;
                objResult.success = false;
                objResult.message = Message;
            }


            return objResult;

        }

        private static bool IsFileInFolder(string folder, string filePath)
        {
            // Appending a dummy file name lets GetDirectoryName return the folder itself after
            // full-path resolution.
            string expectedDir = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(folder + "_.xls"));
            string actualDir = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(filePath));
            return string.Equals(expectedDir, actualDir, StringComparison.OrdinalIgnoreCase);
        }
    }
}
