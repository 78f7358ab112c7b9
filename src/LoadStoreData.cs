/*
 * Serves as a catalogue of read-only lookups. Each public method takes a filter string and turns
 * it into WhereClause objects with DictionaryData.Instance.GetWhereClauseByString. It returns rows
 * as a sequence of column-name-to-value dictionaries. Simple lookups pass a table name and the
 * clauses to IDatabase.GetData. The others build SQL text by hand, get the WHERE text and its
 * DbParameter array from ConstructSQLQueryWhereClause, and run the text on a DbAccess built from
 * the data-access configuration section. Many queries branch on the configured DatabaseType and
 * add WITH (nolock) hints only for SQLServer, and a few methods change or trim the rows in memory
 * after the query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using SoldeVex.PriveBex.Core.Util;
using SoldeVex.PriveBex.Data.Access;
using SoldeVex.PriveBex.Core.Security;

namespace SoldeVex.PriveBex.Data.Element
{
    /// <summary>
    /// Has no instance fields, so the shared object returned by Instance carries no state between
    /// calls. Every method creates its own IDatabase and, where needed, its own DbAccess on each
    /// call.
    /// </summary>
    public class LoadStoreData
    {
        /// <summary>
        /// Backing field for the shared object; it stays null until Instance is first read.
        /// </summary>
        private static LoadStoreData instance = null;

        /// <summary>
        /// Creates the object on first access and returns that same object on every later access.
        /// </summary>
        public static LoadStoreData Instance
        {
            get
            {
                if (instance == null)
                    instance = new LoadStoreData();
                return instance;
            }
        }

        /// <summary>
        /// Returns the SDATATYPE rows that match the parsed filter. IDatabase.GetData chooses the
        /// columns and builds the WHERE from the clauses.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetDataType(String _params)
        {
            // A fresh IDatabase comes from the factory on each call; nothing is cached on the
            // singleton.
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            // The list created on the line above is replaced by the parsed clauses, so only the
            // parsed list matters. The same two-step pattern opens nearly every method below.
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);

            var dataType = db.GetData("SDATATYPE", whereClauses);

            return dataType;
        }

        /// <summary>
        /// Reads SDATAFIELDREF rows. For each row that has a DataType column, it adds DataTypeDesc
        /// holding the Name of the SDATATYPE row whose Id equals that DataType, at the cost of one
        /// extra query per such row.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetDataFieldReference(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);

            // ToList materialises the rows, so the dictionaries can be changed in place and the
            // same list returned to the caller.
            var dataFieldRef = db.GetData("SDATAFIELDREF", whereClauses).ToList();
            // The check only skips the loop; an empty list is returned unchanged.
            if (dataFieldRef.Count() > 0)
            {
                foreach (var row in dataFieldRef)
                {
                    if (row.ContainsKey("DataType"))
                    {
                        var tempDic = new Dictionary<string, object>();
                        var tempWhere = new List<WhereClause>();
                        // DataType is compared through its string form. For example, a row with
                        // DataType 5 triggers an SDATATYPE lookup with Id equal to "5".
                        tempWhere.Add(new WhereClause() { FieldName = "Id", Operator = WhereClauseOperator.Equal, TargetValue = row["DataType"].ToString() });
                        var tempFields = new List<string>();
                        // Only Name is requested, so the row returned by the lookup should hold a
                        // single entry, and the loop below adds DataTypeDesc once.
                        tempFields.Add("Name");
                        // The FirstOrDefault result is enumerated directly below, so every
                        // DataType value is expected to match an SDATATYPE row.
                        var tempResult = db.GetData("SDATATYPE", tempFields, tempWhere).FirstOrDefault();
                        foreach (var keyValue in tempResult)
                        {
                            // Dictionary.Add throws on a duplicate key, so a row must not already
                            // carry DataTypeDesc when it reaches this point.
                            row.Add("DataTypeDesc", keyValue.Value);
                        }
                    }
                }
            }

            return dataFieldRef;
        }

        /// <summary>
        /// Joins field references to their caption texts and data type names in one query. It
        /// returns FieldName, ScreenCaption, LangId, DataType and Length, where DataType is the
        /// SDATATYPE Name rather than the stored reference. A field appears once per matching
        /// SDATAFIELDREFTXT row.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetDataFieldReference1(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();

            // The configuration section must exist and be a DataConfigSection. Otherwise the as
            // cast yields null and building DbAccess on the next line throws. Every hand-built
            // query in this class depends on this.
            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            // A new DbAccess is built on each call from the configured database type, server,
            // database name and credentials.
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            // The enum name selects the SQL dialect below; only the exact text SQLServer takes the
            // branch with nolock hints.
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            string selectQuery = string.Empty;
            // Starts empty. ConstructSQLQueryWhereClause receives it by ref and may fill or
            // replace it with the parameters its WHERE text refers to, and the same array is then
            // passed to ExecuteToDictionary.
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };

            if (dbType == "SQLServer")
            {
                // The join is wrapped in a derived table named Tbl, so appended filters test the
                // output columns. A filter on DataType therefore compares against the type Name,
                // not against SDATAFIELDREF's stored DataType value.
                selectQuery = @" select * from (select ref.FieldName, reftxt.ScreenCaption, reftxt.LangId, type.Name as DataType, ref.Length " +
                                      "      from SDATAFIELDREF as ref " + nolockHint +
                                              " inner join SDATAFIELDREFTXT as reftxt " + nolockHint + " on ref.FieldName = reftxt.FieldName " +
                                              " inner join SDATATYPE as type " + nolockHint + " on ref.DataType = type.Id) as Tbl " +
                                              "                                 ";
            }
            else
            {
                // The same query without table hints, used for every other database type.
                selectQuery = @" select * from (select ref.FieldName, reftxt.ScreenCaption, reftxt.LangId, type.Name as DataType, ref.Length
                                     from SDATAFIELDREF as ref 
                                             inner join SDATAFIELDREFTXT as reftxt on ref.FieldName = reftxt.FieldName 
                                             inner join SDATATYPE as type on ref.DataType = type.Id) as Tbl 
                                             ";
            }

                // Builds the WHERE text and fills dbParam from the same clauses in one step,
                // before the select is appended.
                string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
                builder.Append(selectQuery);
                // With no clauses nothing is appended, and the whole derived table is returned.
                if (whereClauses.Count > 0)
                {
                    builder.Append(whereClauseConstruct);
                }

                // Runs the assembled text with the parameters from the WHERE construction.
                // dbOutParam and command are passed by ref because ExecuteToDictionary takes them
                // that way.
                var dataFieldRef = dbAccess.ExecuteToDictionary(
                        dbParam,
                        ref dbOutParam,
                        builder.ToString(),
                        ref command);
               
                return dataFieldRef;
        }



        /// <summary>
        /// Returns the SDATAFIELDREFTXT rows that match the filter, through GetData.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetDataFieldReferenceTxt(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);

            var dataFieldRef = db.GetData("SDATAFIELDREFTXT", whereClauses);
            return dataFieldRef;
        }

        /// <summary>
        /// Lists TableName, TableDescription and TableType from SDATATABLE. Unlike most hand-built
        /// queries here, there is no derived table, so filters refer directly to SDATATABLE
        /// columns.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetTableDataTable(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);

            string command = String.Empty;
            StringBuilder builder = new StringBuilder();

            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            string selectQuery = string.Empty;
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };


            if (dbType == "SQLServer")
            {
                // The hint comes after the table name, and the appended WHERE text follows it,
                // producing select ... from SDATATABLE WITH (nolock) WHERE ....
                selectQuery = @"select TableName, " +
                              " TableDescription, " +
                              " TableType " +
                              " from SDATATABLE " + nolockHint;
             }
            else
            {
                selectQuery = @"select TableName, 
                              TableDescription, 
                              TableType 
                              from SDATATABLE ";
             }

                // The WHERE text goes straight after the FROM clause, so each clause field name
                // must be a SDATATABLE column.
                string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
                builder.Append(selectQuery);
                if (whereClauses.Count > 0)
                {
                    builder.Append(whereClauseConstruct);
                } 
           
            var tableDt = dbAccess.ExecuteToDictionary(
                    dbParam,
                    ref dbOutParam,
                    builder.ToString(),
                    ref command);

            return tableDt;
        }

        /// <summary>
        /// Returns SDATATABLEFIELD rows through GetData; GetCutStructure runs the same lookup.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetTableDataTableField(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);

            var tableDtField = db.GetData("SDATATABLEFIELD", whereClauses);
            return tableDtField;
        }

        /// <summary>
        /// Returns all PCUSTROLE columns for the filter through GetData. GetUserRole returns only
        /// the distinct RoleId and name pairs from the same table.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetRoleId(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);

            var roleId = db.GetData("PCUSTROLE", whereClauses);
            return roleId;
        }

        /// <summary>
        /// Returns the PCUSTFEATURE rows that match the filter, through GetData.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetFeature(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);

            var feature = db.GetData("PCUSTFEATURE", whereClauses);
            return feature;
        }

        /// <summary>
        /// Returns each distinct RoleId with its RoleDescription renamed RoleName. DISTINCT runs
        /// inside the derived table, so PCUSTROLE rows that share both values come back once, and
        /// the caller's filters then apply to RoleId and RoleName only.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetUserRole(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);

            string command = String.Empty;
            StringBuilder builder = new StringBuilder();

            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            string selectQuery = string.Empty;
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };


            if (dbType == "SQLServer")
            {
                // Filters must use the alias RoleName, because RoleDescription is not visible
                // outside tb. Any other PCUSTROLE column is also out of reach for the appended
                // WHERE.
                selectQuery = @"select * from ( select distinct " +
                              " RoleId, " +
                              " RoleDescription as RoleName from PCUSTROLE " + nolockHint + " ) AS tb ";
            }
            else
            {
                selectQuery = @" select * from ( select distinct 
                              RoleId, 
                              RoleDescription as RoleName from PCUSTROLE  ) AS tb ";                                     
            }

                // The WHERE lands after the closing AS tb, so it filters the distinct pairs rather
                // than the base rows.
                string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
                builder.Append(selectQuery);
                if (whereClauses.Count > 0)
                {
                    builder.Append(whereClauseConstruct);
                } 
            
            var userRoles = dbAccess.ExecuteToDictionary(
                       dbParam,
                       ref dbOutParam,
                       builder.ToString(),
                       ref command);

            return userRoles;
        }

        /// <summary>
        /// Returns the SUSERPERSONALIZATION rows that match the filter, through GetData.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetUserPersonalization(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);

            var userPersonalization = db.GetData("SUSERPERSONALIZATION", whereClauses);
            return userPersonalization;
        }

        /// <summary>
        /// Returns PCUSTAUTHORIZATIONOBJECT rows, keeping only the first of each run of consecutive
        /// rows that share an AuthorizationObjectId.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetCustAutorizationObject(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);

            var custAuthObject = db.GetData("PCUSTAUTHORIZATIONOBJECT", whereClauses);

            List<Dictionary<string, Object>> dataTemp = new List<Dictionary<string, object>>();
            // Holds the id of the last row kept, so a row is dropped only when it repeats the id
            // directly before it.
            string counterCheck = string.Empty;
            foreach (var itemAuthObj in custAuthObject)
            {
                // Only adjacent repeats are dropped. Ids A, A, B, A come back as A, B, A, so the
                // result depends on the row order GetData returns. Every row must have an
                // AuthorizationObjectId key, or the indexer throws.
                if (counterCheck != itemAuthObj["AuthorizationObjectId"].ToString())
                {
                    counterCheck = itemAuthObj["AuthorizationObjectId"].ToString();
                    dataTemp.Add(itemAuthObj);
                }

            }


            // A new list of the same dictionary objects is returned; the rows themselves are not
            // copied.
            return dataTemp;
        }

        /// <summary>
        /// Returns the SUSERPROFILE rows that match the filter, through GetData.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetUserProfile(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);

            var userProfile = db.GetData("SUSERPROFILE", whereClauses);
            return userProfile;
        }

        /// <summary>
        /// Lists users from susergeneraldata with UserType, Active and Lock taken from suser. The
        /// left join keeps users who have no suser row, and their three suser columns are then
        /// null. Filters apply to the derived table tbl.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetAllUserData(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();

            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            string selectQuery = string.Empty;
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };
            if (dbType == "SQLServer")
            {
                // Because filters act on tbl, a filter on Active or Lock compares with the suser
                // values. For users with no suser row those values are null, and an equality
                // filter on them does not match.
                selectQuery = @" select * from (select g.UserName, g.Name, g.FormatName, g.EmployeeID, s.UserType, s.Active, s.Lock " +
                                  " from susergeneraldata as g " + nolockHint +
                                  " left join suser as s " + nolockHint + " on g.UserName=s.UserName) as tbl ";                                          
            }
            else
            {
                selectQuery = @"  select * from (select g.UserName, g.Name, g.FormatName, g.EmployeeID, s.UserType, s.Active, s.Lock 
                                  from susergeneraldata as g 
                                  left join suser as s on g.UserName=s.UserName) as tbl ";  
            }

                string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
                builder.Append(selectQuery);
                if (whereClauses.Count > 0)
                {
                    builder.Append(whereClauseConstruct);
                }

                var users = dbAccess.ExecuteToDictionary( 
                        dbParam,
                        ref dbOutParam,
                        builder.ToString(),
                        ref command);
 
            return users;
        }

        public IEnumerable<Dictionary<string, Object>> GetFileCatalog(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);

            var fileCatalog = db.GetData("SFILECATALOG", whereClauses);
            return fileCatalog;
        }

        /// <summary>
        /// Joins each employee office to its area. It adds the area Description as EmpAreaDesc and
        /// the office Description as EmpOfficeDesc. The query text is the same for every database
        /// type, carries no hints and names the dbo schema.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetAreaOffice(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();
            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);

            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };
             // An office whose EmployeeArea has no PCUSTEMPAREA row is dropped by the inner join.
             // Filters apply to tbl, so they use the aliased names such as EmpAreaDesc and
             // EmpOfficeDesc rather than Description.
             string selectQuery =
                          " SELECT * FROM ( SELECT a.CompanyCode ,"+
                        "         o.EmployeeOffice ,"+
                        "         o.EmployeeArea ,"+
                        "         a.Description AS EmpAreaDesc ,"+
                        "         o.Description AS EmpOfficeDesc ,"+
                        "         o.TaxOffice ,"+
                        "         o.NPWP ,"+
                        "         o.Address ,"+
                        "         o.StartDate ,"+
                        "         o.EndDate "+ 
                        " FROM "+
                         "  dbo.PCUSTEMPOFFICE AS o "+
                         " INNER JOIN dbo.PCUSTEMPAREA AS a ON o.EmployeeArea = a.EmployeeArea ) as tbl ";
            // The clause list comes only from the caller; no validity date is added, so offices
            // with any StartDate and EndDate are returned unless the caller filters on them.
            string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
            builder.Append(selectQuery);
            if (whereClauses.Count > 0)
            {
                builder.Append(whereClauseConstruct);
            }
            var areaOffice = dbAccess.ExecuteToDictionary(dbParam,ref dbOutParam,
                    builder.ToString(),
                    ref command);
            return areaOffice;
        }

        /// <summary>
        /// Returns the PCUSTPROFILE rows that match the filter, through GetData.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetCustProfile(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);

            var custProfile = db.GetData("PCUSTPROFILE", whereClauses);
            return custProfile;
        }

        /// <summary>
        /// Joins PHRPA0001, PHRPA0002 and PHRPA0003 by EmployeeID. It keeps only rows where all
        /// three records are valid today by adding a StartDate and an EndDate check for each alias
        /// to the caller's clauses.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> DatasetTest1(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();
            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };

            // No derived table wraps the join, so caller filters name base columns. A column that
            // exists in more than one joined table, such as EmployeeID, needs an alias prefix the
            // way the added clauses use md1., md2. and md3..
            string selectQuery =

                          " SELECT  md1.StartDate StartDateMd1 "+
                         "            ,md1.EndDate AS EndDateMd1 "+
                          "   ,md1.EmployeeID AS EmployeeID "+
                         "    ,md1.FullName AS FullName "+
                         "    ,md2.StartDate AS StartDateMd2 "+
                         "   ,md2.EndDate AS EndDateMd2 "+
                         "   ,md2.MovementType "+
                         "   ,md2.MovementReason "+
                         "   ,md2.CompanyID "+
                         "   ,md2.CostCenter "+
                         "   ,md2.EmployeeArea "+
                         "   ,md2.EmployeeOffice "+
                         "   ,md2.EmployeeStatus "+
                         "   ,md2.EmployeeType "+
                         "   ,md2.EmployeeSubType "+
                         "   ,md2.PayrollGroup "+
                         "   ,md3.StartDate AS StartDateMd3 "+
                         "   ,md3.EndDate AS EndDateMd3 "+
                         "   ,md3.BankAccount "+
                         "   ,md3.BankType "+
                         "   ,md3.BankAccountName "+
                         "   ,md3.BankTypeNP "+
                         "   ,md3.BankAccountNameNP"+
               " FROM    dbo.PHRPA0001 md1"+
               " INNER JOIN dbo.PHRPA0002 md2 ON md1.EmployeeID = md2.EmployeeID"+
               " INNER JOIN dbo.PHRPA0003 md3 ON md1.EmployeeID = md3.EmployeeID";
                             
            // The converter's text is parsed as an integer, so it must consist of digits only, or
            // int.Parse throws. The resulting number is the bound for every StartDate and EndDate
            // comparison below.
            int dt = int.Parse(DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now));
            // For each table, the pair StartDate <= dt and EndDate >= dt keeps the record whose
            // range contains dt. Both bounds are inclusive, so a record that starts or ends on dt
            // still counts.
            whereClauses.Add(new WhereClause() { FieldName = "md1.StartDate", Operator = WhereClauseOperator.LessThanOrEqual, TargetValue = dt });
            whereClauses.Add(new WhereClause() { FieldName = "md1.EndDate", Operator = WhereClauseOperator.GreaterThanOrEqual, TargetValue = dt });
            whereClauses.Add(new WhereClause() { FieldName = "md2.StartDate", Operator = WhereClauseOperator.LessThanOrEqual, TargetValue = dt });
            whereClauses.Add(new WhereClause() { FieldName = "md2.EndDate", Operator = WhereClauseOperator.GreaterThanOrEqual, TargetValue = dt });
            whereClauses.Add(new WhereClause() { FieldName = "md3.StartDate", Operator = WhereClauseOperator.LessThanOrEqual, TargetValue = dt });
            whereClauses.Add(new WhereClause() { FieldName = "md3.EndDate", Operator = WhereClauseOperator.GreaterThanOrEqual, TargetValue = dt });
            string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
            builder.Append(selectQuery);
            // Always true here, because six clauses were just added, so the WHERE with the
            // caller's filters and the validity checks is always appended.
            if (whereClauses.Count > 0)
            {
                builder.Append(whereClauseConstruct);
            } 
          
            var custDetails = dbAccess.ExecuteToDictionary(
                    dbParam,
                    ref dbOutParam,
                    builder.ToString(),
                    ref command);
           
            return custDetails;
        }

        /// <summary>
        /// Follows the same pattern as DatasetTest1 over PHRPA0001 and PHRPA0002 only. It returns a
        /// wider set of personal columns from md1 and assignment columns from md2, each table
        /// limited to its record valid today.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> DatasetTest2(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();
            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };

            // Notes from both tables are returned as NotesMd1 and NotesMd2. Without those aliases,
            // the two columns of the same name would collide as dictionary keys.
            string selectQuery =

                         " SELECT  md1.StartDate StartDateMd1 "+
                         " , md1.EndDate AS EndDateMd1"+
                         " , md1.EmployeeID AS EmployeeID"+
                         " , md1.FullName AS FullName"+
                         " , md1.NickName AS NickName"+
                         ", md1.ExternalID"+
                         ", md1.FirstTitle"+
                         ", md1.LastTitle"+
                         ", md1.Gender"+
                         ", md1.BirthDate"+
                         ", md1.BirthPlace"+
                         ", md1.Nationality"+
                         ", md1.Ethnic"+
                         ", md1.Religion"+
                         ", md1.MaritalStatus"+
                         ", md1.MaritalStatusSince"+
                         ", md1.NumberOfChildren"+
                         ", md1.IDCard"+
                         ", md1.Notes NotesMd1"+
                         ", md2.StartDate AS StartDateMd2"+
                         ", md2.EndDate AS EndDateMd2"+
                         ", md2.MovementType"+
                         ", md2.MovementReason"+
                         ", md2.CompanyID"+
                         ", md2.CostCenter"+
                         ", md2.EmployeeArea"+
                         ", md2.EmployeeOffice"+
                         ", md2.EmployeeStatus"+
                         ", md2.EmployeeType"+
                         ", md2.EmployeeSubType"+
                         ", md2.PayrollGroup"+
                         ", md2.Organization"+
                         ", md2.Position"+
                         ", md2.Job"+
                         ", md2.SuratPerintahKerja"+
                         ", md2.SuratKerja"+
                         ", md2.Vendor"+
                         ", md2.Notes NotesMd2"+
               " FROM    dbo.PHRPA0001 md1"+
               " INNER JOIN dbo.PHRPA0002 md2 ON md1.EmployeeID = md2.EmployeeID";
                             
            // The four clauses keep only md1 and md2 records valid on dt. With them the list is
            // never empty, so the WHERE is always appended.
            int dt = int.Parse(DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now));
            whereClauses.Add(new WhereClause() { FieldName = "md1.StartDate", Operator = WhereClauseOperator.LessThanOrEqual, TargetValue = dt });
            whereClauses.Add(new WhereClause() { FieldName = "md1.EndDate", Operator = WhereClauseOperator.GreaterThanOrEqual, TargetValue = dt });
            whereClauses.Add(new WhereClause() { FieldName = "md2.StartDate", Operator = WhereClauseOperator.LessThanOrEqual, TargetValue = dt });
            whereClauses.Add(new WhereClause() { FieldName = "md2.EndDate", Operator = WhereClauseOperator.GreaterThanOrEqual, TargetValue = dt });
            string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
            builder.Append(selectQuery);
            if (whereClauses.Count > 0)
            {
                builder.Append(whereClauseConstruct);
            } 
          
            var custDetails = dbAccess.ExecuteToDictionary(
                    dbParam,
                    ref dbOutParam,
                    builder.ToString(),
                    ref command);
           
            return custDetails;
        }

        /// <summary>
        /// Follows the same pattern over PHRPA0001 and PHRPA0003. It returns personal columns with
        /// md3 bank, payroll, tax, insurance and pension columns, each table limited to its record
        /// valid today.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> DatasetTest3(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();
            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };

            // md3.EndDate is aliased EndDate while md1.EndDate is EndDateMd1, so the EndDate key
            // in each returned dictionary belongs to the PHRPA0003 record.
            string selectQuery =

                         " SELECT  md1.StartDate StartDateMd1 , md1.EndDate AS EndDateMd1, md1.EmployeeID AS EmployeeID, md1.FullName AS FullName, md1.NickName AS NickName, md1.ExternalID, md1.FirstTitle, md1.LastTitle, md1.Gender, md1.BirthDate, md1.BirthPlace, md1.Nationality, md1.Ethnic, md1.Religion, md1.MaritalStatus, md1.MaritalStatusSince, md1.NumberOfChildren, md1.IDCard, md1.Notes AS NotesMd1, md3.StartDate AS StartDateMd3, md3.EndDate AS EndDate, md3.BankAccount, md3.BankType, md3.BankAccountName, md3.BankTypeNP, md3.BankAccountNameNP, md3.PayrollIndustry, md3.PayrollArea, md3.PayrollClass, md3.PayrollGrade, md3.Currency, md3.TaxStatus, md3.NPWP, md3.BPJSTKType, md3.BPJSTKNumber, md3.BPJSTKLevel, md3.BPJSKesType, md3.BPJSKesNumber, md3.BPJSKesLevel, md3.PensionType, md3.PensionNumber, md3.PensionLevel, md3.Notes NotesMd3"+
               " FROM    dbo.PHRPA0001 md1"+
               " INNER JOIN dbo.PHRPA0003 md3 ON md1.EmployeeID = md3.EmployeeID";
                             
            // dt is built the same way as in DatasetTest1, and the four clauses below bound md1
            // and md3 by it inclusively.
            int dt = int.Parse(DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now));
            whereClauses.Add(new WhereClause() { FieldName = "md1.StartDate", Operator = WhereClauseOperator.LessThanOrEqual, TargetValue = dt });
            whereClauses.Add(new WhereClause() { FieldName = "md1.EndDate", Operator = WhereClauseOperator.GreaterThanOrEqual, TargetValue = dt });
            whereClauses.Add(new WhereClause() { FieldName = "md3.StartDate", Operator = WhereClauseOperator.LessThanOrEqual, TargetValue = dt });
            whereClauses.Add(new WhereClause() { FieldName = "md3.EndDate", Operator = WhereClauseOperator.GreaterThanOrEqual, TargetValue = dt });
            string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
            builder.Append(selectQuery);
            if (whereClauses.Count > 0)
            {
                builder.Append(whereClauseConstruct);
            } 
          
            var custDetails = dbAccess.ExecuteToDictionary(
                    dbParam,
                    ref dbOutParam,
                    builder.ToString(),
                    ref command);
           
            return custDetails;
        }

        /// <summary>
        /// Lists employees whose PHRPA0001, PHRPA0002 and PHRPA0003 records are valid today and who
        /// also have a PHRPA0015 row. It returns identity and assignment columns, and caller
        /// filters apply to the derived table.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetEmpLookUp(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);

            string command = String.Empty;
            StringBuilder builder = new StringBuilder();

            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            string selectQuery = string.Empty;
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };

            if (dbType == "SQLServer")
            {
                // dateNow is concatenated without quotes, so each comparison uses the converter's
                // text as a bare literal. The date limits sit inside tbl, ahead of any caller
                // WHERE.
                selectQuery = " SELECT * FROM ( select  MD01.EmployeeID, MD01.ExternalID, MD01.FullName," +
                              " MD02.CompanyID, MD02.EmployeeArea, MD02.EmployeeOffice, MD02.PayrollGroup" +
                              " FROM         PHRPA0001 AS MD01" + nolockHint +
                                     " INNER JOIN  PHRPA0002 AS MD02" + nolockHint +
                                     " ON MD01.EmployeeID = MD02.EmployeeID" +
                                     " INNER JOIN  PHRPA0003 AS MD03" + nolockHint +
                                     " ON MD01.EmployeeID = MD03.EmployeeID AND MD02.EmployeeID = MD03.EmployeeID" +
                                     " INNER JOIN  PHRPA0015 AS MD15" + nolockHint +
                                     " ON MD01.EmployeeID = MD15.EmployeeID AND MD02.EmployeeID = MD15.EmployeeID AND MD03.EmployeeID = MD15.EmployeeID" +
                " WHERE MD01.StartDate <= " + dateNow +
                                                    " AND MD01.EndDate >= " + dateNow +
                                                    " AND MD02.StartDate <= " + dateNow +
                                                    " AND MD02.EndDate >= " + dateNow +
                                                    " AND MD03.StartDate <= " + dateNow +
                                                    " AND MD03.EndDate >= " + dateNow +
                       " ) AS tbl ";
       
            }
            else
            {
                selectQuery = " SELECT * FROM ( SELECT MD01.EmployeeID, MD01.ExternalID, MD01.FullName," +
                              " MD02.CompanyID, MD02.EmployeeArea, MD02.EmployeeOffice, MD02.PayrollGroup" +
                              " FROM         PHRPA0001 AS MD01" +
                                     " INNER JOIN  PHRPA0002 AS MD02" +
                                     " ON MD01.EmployeeID = MD02.EmployeeID" +
                                     " INNER JOIN  PHRPA0003 AS MD03" +
                                     " ON MD01.EmployeeID = MD03.EmployeeID AND MD02.EmployeeID = MD03.EmployeeID" +
                                     " INNER JOIN  PHRPA0015 AS MD15" +
                                     " ON MD01.EmployeeID = MD15.EmployeeID AND MD02.EmployeeID = MD15.EmployeeID AND MD03.EmployeeID = MD15.EmployeeID" +
                " WHERE MD01.StartDate <= " + dateNow +
                                                    " AND MD01.EndDate >= " + dateNow +
                                                    " AND MD02.StartDate <= " + dateNow +
                                                    " AND MD02.EndDate >= " + dateNow +
                                                    " AND MD03.StartDate <= " + dateNow +
                                                    " AND MD03.EndDate >= " + dateNow +
                       " ) AS tbl ";                           
            }

                // Caller filters can only use the seven selected column names, since everything
                // else stays inside tbl.
                string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
                builder.Append(selectQuery);
                if (whereClauses.Count > 0)
                {
                    builder.Append(whereClauseConstruct);
                } 
           
              var employees = dbAccess.ExecuteToDictionary(
                    dbParam,
                    ref dbOutParam,
                    builder.ToString(),
                    ref command);
            return employees;
        }

        /// <summary>
        /// Lists distinct applicants from PHRRC0001 whose record is valid today, with
        /// ApplicantAction and ApplicantStatus from PHRRC0002. The left join keeps applicants with
        /// no PHRRC0002 row and leaves those two columns null.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetAppLookUp(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);

            string command = String.Empty;
            StringBuilder builder = new StringBuilder();

            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            // Here the hint is cleared for other database types instead of keeping a second copy
            // of the query, so one text serves both.
            if (dbType != "SQLServer")
            {
                nolockHint = "";
            }
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };

            // PHRRC0002 rows are not limited by date, so an applicant with several of them gives
            // one row per distinct combination of action and status.
            string selectQuery = " SELECT * FROM (SELECT DISTINCT RC01.EmployeeID, " +
                                                             "         RC01. FullName, " + 
                                                             "         RC02.ApplicantAction, " +
                                                             "         RC02.ApplicantStatus " +
                                                             "         FROM PHRRC0001 AS RC01" + nolockHint +
                                                             "  LEFT JOIN PHRRC0002 AS RC02 " + nolockHint +
                                                                     " ON RC01.EmployeeID=RC02.EmployeeID " +
                                                             "         WHERE RC01.StartDate <= " + dateNow+ 
                                                                     "  AND RC01.EndDate >= " + dateNow +
                                                                    
                                                                     " ) AS TBL";


                string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
                builder.Append(selectQuery);
                if (whereClauses.Count > 0)
                {
                    builder.Append(whereClauseConstruct);
                } 
           
              var employees = dbAccess.ExecuteToDictionary(
                    dbParam,
                    ref dbOutParam,
                    builder.ToString(),
                    ref command);
            return employees;
        }

        /// <summary>
        /// Returns field definitions from sdatatablefield, with the function code from PCMFUNC and
        /// captions from sdatafieldreftxt, sorted by Sequence then FieldName. The caller's clauses
        /// are split: the first becomes part of the caption join and the rest filter the outer
        /// result.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetAllField(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();
            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);

            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            string outerWhereCond = string.Empty;
            string whereCond = string.Empty;
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            DbParameter[] dbParam = new DbParameter[] { };

            // The constructed text is taken to start with " WHERE " and to join conditions with "
            // AND ". Both are stripped and the rest is split. For conditions a, b, c the pieces
            // are [a, b, c]: a goes into the sdatafieldreftxt join and "b and c" filters tbl.
            string[] parts = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam).Substring(" WHERE ".Length).Split(new string[] { " AND " }, StringSplitOptions.None);
            // With exactly three pieces, the outer condition combines the second and third;
            // otherwise it is the second alone. Both branches read parts[1], so at least two
            // clauses are needed.
            if (parts.Count() == 3)
            {
                // The first condition goes into the LEFT JOIN's ON clause. It limits which caption
                // rows attach but never removes a field row.
                whereCond = parts[0];
                outerWhereCond = parts[1] + " and " + parts[2];
            }
            else
            {
                whereCond = parts[0];
                outerWhereCond = parts[1];
            }

            int startCountWhereClause = 0;
            if (dbType != "SQLServer")
            {
                nolockHint = "";
            }

            DbParameter[] dbOutParam = new DbParameter[] { };

            // ISNULL falls back to the field name, so a field with no matching caption row gets
            // its FieldName as both HeaderTitle and ScreenCaption. The PCMFUNC join matches only
            // ACTIVE = '1' rows whose FuncName equals the field's DefaultValue.
            string selectQuery1 = " SELECT * FROM (SELECT st.TableName , "+
                     " st.FieldName , "+
                     " st.DataType as FieldDataType , " +
                     " st.DataRef , "+
                     " st.Length , "+
                     " st.Prec , "+
                     " st.Scale , "+
                     " st.TableRef , "+
                     " st.SearchFunction , "+
                     " st.SearchType , "+
                     " st.IsPrimaryKey , "+
                     " st.IsIdentity , "+
                     " st.AllowNull , "+
                     " st.SelectFunction , "+
                     " st.FormatRef , "+
                     " st.DefaultValue , "+
                     " st.IsRequired , "+
                     " st.IsHidden , "+
                     " st.ReadOnly , "+
                     " st.ColumnNo , "+
                     " st.Sequence , "+
                     " st.GridView , "+
                     " st.ValueField , "+
                     " st.DisplayValue , "+
                     " st.LookupGrid , "+
                     " st.LookupFilter , "+
                     " st.ParamCombo , "+
                     " st.TriggerCombo , "+
                     " st.FixedValue," +
                     " st.LookupFunction," +
                     " fc.FunctionCode, st.IsCustomizationFilter," +
                     "  ref.LangId ," +
                     "  ref.ShortDescription , ISNULL(ref.HeaderTitle,st.FieldName) as HeaderTitle," +
                     "  ISNULL(ref.ScreenCaption,st.FieldName) as ScreenCaption" +
                     "  FROM    sdatatablefield AS st" + nolockHint + 
                     " LEFT OUTER JOIN PCMFUNC AS fc" + nolockHint + 
                     " ON fc.FuncName = st.DefaultValue" +
                             "           AND fc.ACTIVE = '1'" + 
                     "  LEFT JOIN sdatafieldreftxt AS ref" + nolockHint +
                             "  ON ref.FieldName = st.DataRef and " + whereCond + ") as tbl where " + outerWhereCond + " order by tbl.Sequence, tbl.FieldName";

             builder.Append(selectQuery1);
        
            
            // selectQuery1 is sent as built, with dbParam still holding the parameters of all the
            // split conditions, wherever each piece ended up in the text.
            var allField = dbAccess.ExecuteToDictionary(
                    dbParam,
                    ref dbOutParam,
                    selectQuery1,
                    ref command);
            return allField;
        }

        /// <summary>
        /// Returns SDATATABLEFIELD rows through GetData, the same lookup as GetTableDataTableField.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetCutStructure(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            var cutStructure = db.GetData("SDATATABLEFIELD", whereClauses);
            return cutStructure;
        }

        /// <summary>
        /// Joins CV headers to their detail fields and to the caption text of each field reference.
        /// It returns the header type and state with each field's table, field, layout, column and
        /// captions, and the inner joins drop details that have no caption row.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetCVAllField(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();
            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);

            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            if (dbType != "SQLServer")
            {
                nolockHint = "";
            }

            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };
            // Built before the select so it can be concatenated at the end. It is appended without
            // a count check, and filter names refer to the joined tables directly, with the hd, cd
            // or rt prefix where a name occurs in more than one.
            string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);

            // cd.Sequence is returned twice, as Sequence and as FieldSequence. Column is bracketed
            // because it is a reserved word in SQL Server syntax.
            string selectQuery = " SELECT " +
                                         "  hd.CVType , " +
                                         "  hd.CVDetailType , " +
                                         "  CVHeaderTitle , " +
                                         "  hd.Active AS HeaderActive, " +
                                         "  cd.Sequence , " +
                                         "  cd.TableName , " +
                                         "  cd.Field , " +
                                         "  cd.FieldReference , " +
                                         "  cd.CVLayout , " +
                                         "  cd.[Column] , " +
                                         "  cd.Sequence AS FieldSequence , " +
                                         "  cd.Active AS FieldActive,"+
                                         "  rt.HeaderTitle,"+
                                         "  rt.ScreenCaption"+
                                         " FROM    dbo.PHRPACVHEADER AS hd" + nolockHint +
                                         " JOIN PHRPACVDETAIL AS cd" + nolockHint +
                                         " ON hd.CVDetailType = cd.CVDetailType" +
                                         " JOIN dbo.SDATAFIELDREFTXT AS rt" + nolockHint +
                                         " ON cd.FieldReference = rt.FieldName" +
                                         whereClauseConstruct;

            builder.Append(selectQuery);
            var fields = dbAccess.ExecuteToDictionary(
                    dbParam,
                    ref dbOutParam,
                    selectQuery,
                    ref command);
            return fields;
        }

        /// <summary>
        /// Returns the selection fields of a report from PCMEPRPTSELECTION with captions from
        /// SDATAFIELDREFTXT. The parsed clauses must yield at least three conditions: the third
        /// joins the captions and the first two filter the selections.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetRptFieldSelections(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();
            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);

            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            if (dbType != "SQLServer")
            {
                nolockHint = "";
            }
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            string alias = string.Empty;
            string whereCond = string.Empty;
            string whereCond2 = string.Empty;
            DbParameter[] dbParam = new DbParameter[] { };

            // Splits the WHERE text as GetAllField does. For conditions a, b, c, the ON clause
            // gets c and the WHERE gets a AND b. parts[2] is read, so fewer than three conditions
            // throw.
            string[] parts = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam).Substring(" WHERE ".Length).Split(new string[] { " AND " }, StringSplitOptions.None);

            // Order matters: the clause meant to limit caption rows must be third in the parsed
            // list, and only the first three are used.
            whereCond = parts[2];
            whereCond2 = parts[0] + " AND " + parts[1];

            DbParameter[] dbOutParam = new DbParameter[] { };
        

            // The third condition sits in the LEFT JOIN, so selections keep their rows when no
            // caption matches, and ShortDescription, HeaderTitle and ScreenCaption then come back
            // null.
            string selectQuery = "SELECT " +
                              "  ps.ReportID" +
                              " ,ps.FieldName" +
                              " ,ps.ColumnNo" +
                              " ,ps.Sequence" +
                              " ,ps.Description" +
                              " ,ps.Required AS IsRequired" +
                              " ,ps.IsActive" +
                              " ,ps.IsHidden" +
                              " ,ps.FieldRef" +
                              " ,ps.SelectionType" +
                              " ,ps.SearchType" +
                              " ,ps.TableRef" +
                              " ,ps.TriggerCombo" +
                              " ,ps.SearchFunction" +
                              " ,ps.ParamCombo" +
                              " ,ps.ReadOnly" +
                              " ,ps.SelectFunction" +
                              " ,ps.FixedValue" +
                              " ,ps.DefaultValue" +
                              " ,ps.Notes" +
                              " ,ps.FormatRef" +
                              " ,ft.ShortDescription,ft.HeaderTitle" +
                              " ,ft.ScreenCaption," +
                              " ps.LookupFunction " +
                              " FROM    dbo.PCMEPRPTSELECTION AS ps" + nolockHint +
                              " LEFT JOIN dbo.SDATAFIELDREFTXT AS ft" + nolockHint +
                              " ON ps.FieldRef = ft.FieldName" +
                              " AND " + whereCond +
                              " WHERE " + whereCond2 + "";
            builder.Append(selectQuery);
            var selections = dbAccess.ExecuteToDictionary(
                   dbParam,
                   ref dbOutParam,
                   selectQuery,
                   ref command);
            return selections;
        }

        /// <summary>
        /// Lists employees whose PHRPA0001 and PHRPA0002 records are valid today and who have a
        /// PHRPA0015 row. It adds a combined EmpIDExternalIDFullName column for searching, applies
        /// the caller's filters and sorts by EmployeeID.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> FilterAppLookup(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);

            string command = String.Empty;
            StringBuilder builder = new StringBuilder();

            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            // Appended after the caller's WHERE, so the sort applies to the filtered outer query.
            string orderBy = " order by tblResult.EmployeeID asc";
            string selectQuery = string.Empty;
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };

            if (dbType == "SQLServer")
            {
                // string.Format puts dateNow, quoted, into each {0}, so any literal brace added to
                // this text must be doubled. EmpIDExternalIDFullName joins the three values with
                // +: IDs E1 and X1 with name Ann give E1X1Ann.
                selectQuery = string.Format(" SELECT * FROM ( SELECT DISTINCT ( MD01.EmployeeID + MD01.ExternalID + MD01.FullName ) AS EmpIDExternalIDFullName, "+
                 " MD01.EmployeeID, "+
                 " MD01.ExternalID, "+
                 " MD01.FullName,"+
                 " MD02.CompanyID,"+
                 " MD02.EmployeeArea,"+
                 " MD02.EmployeeOffice,"+
                 " MD02.EmployeeStatus,"+
                 " MD02.PayrollGroup,"+
                 " MD02.EmployeeType "+
                 "  FROM "+
                 "     PHRPA0001 AS MD01 WITH ( NOLOCK ) "+
                 " INNER JOIN PHRPA0002 AS MD02 WITH ( NOLOCK ) ON MD01.EmployeeID = MD02.EmployeeID "+ 
                 " AND MD02.StartDate <= '{0}' "+
                 " AND MD02.EndDate >= '{0}' "+
                 " INNER JOIN PHRPA0015 AS MD15 WITH ( NOLOCK ) ON MD01.EmployeeID = MD15.EmployeeID "+
                 " AND MD02.EmployeeID = MD15.EmployeeID " +
                 " WHERE "+
                 "    MD01.StartDate <= '{0}' "+
                 " AND MD01.EndDate >= '{0}' "+
                 " ) AS tblResult ",dateNow);

            }
            else
            {
                // Other database types get the same query without the hints.
                selectQuery = string.Format(" SELECT * FROM ( SELECT DISTINCT ( MD01.EmployeeID + MD01.ExternalID + MD01.FullName ) AS EmpIDExternalIDFullName, " +
                 " MD01.EmployeeID, " +
                 " MD01.ExternalID, " +
                 " MD01.FullName," +
                 " MD02.CompanyID," +
                 " MD02.EmployeeArea," +
                 " MD02.EmployeeOffice," +
                 " MD02.EmployeeStatus," +
                 " MD02.PayrollGroup," +
                 " MD02.EmployeeStatus," +
                 " MD02.EmployeeType " +
                 "  FROM " +
                 "     PHRPA0001 AS MD01 " +
                 " INNER JOIN PHRPA0002 AS MD02 ON MD01.EmployeeID = MD02.EmployeeID " +
                 " AND MD02.StartDate <= '{0}' " +
                 " AND MD02.EndDate >= '{0}' " +
                 " INNER JOIN PHRPA0015 AS MD15 ON MD01.EmployeeID = MD15.EmployeeID " +
                 " AND MD02.EmployeeID = MD15.EmployeeID " +
                 " WHERE " +
                 "    MD01.StartDate <= '{0}' " +
                 " AND MD01.EndDate >= '{0}' " +
                 " ) AS tblResult ", dateNow);
            }

                // Caller filters run against tblResult, so they can test EmpIDExternalIDFullName
                // with a LIKE to search ID, external ID and name at once.
                string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
                builder.Append(selectQuery);
                if (whereClauses.Count > 0)
                {
                    builder.Append(whereClauseConstruct);
                }
                // ORDER BY must come last, after the optional WHERE, or the text would not parse.
                builder.Append(orderBy);
                var employees = dbAccess.ExecuteToDictionary(
                       dbParam,
                       ref dbOutParam,
                       builder.ToString(),
                       ref command);

                return employees;
        }

        /// <summary>
        /// Lists the active steps of each wizard with the description of the table each step points
        /// to, sorted by Sequence. It adds a WizardMandatory column that reads Yes or No.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetAllWizardInfo(String _params)
        {
            IDatabase db = DatabaseFactory.Create();

            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();

            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);

            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };

            // string.Format has no arguments here, but the text is still scanned for braces. The
            // Active filter on the step sits in its join, and steps whose TableReference has no
            // SDATATABLE row are dropped by the inner join.
            var selectQuery = string.Format(" SELECT  * FROM "+
                         "   ( SELECT    wm.WizardDescription ,"+
                         "                     ws.Sequence ,"+
                         "                    st.TableDescription ,"+
                         "                     st.TableName ,"+
                         "                     ws.Mandatory ,"+
                         "                     ws.WizardLayout,"+
                         "                    wm.WizardFunction,"+
                         "                    ws.Active,"+
                         "                    ws.Wizard"+
                         "           FROM      dbo.PHRPAWIZMAIN AS wm"+
                         "                    INNER JOIN PHRPAWIZDETAIL AS ws ON wm.Wizard = ws.Wizard and ws.Active='1'"+
                         "                    INNER JOIN SDATATABLE AS st ON st.TableName = ws.TableReference"+
                         "         ) AS tbl ");
            string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
            builder.Append(selectQuery);
            if (whereClauses.Count > 0)
            {
                builder.Append(whereClauseConstruct);
            }

            // The sort is appended after the WHERE and names the derived-table column Sequence,
            // which is the step sequence.
            string selectQueryOrderBy = builder.ToString() + "  ORDER BY Sequence";
            var appWizard = dbAccess.ExecuteToDictionary(
                   dbParam,
                   ref dbOutParam,
                   selectQueryOrderBy,
                   ref command);
            // Collects the same row objects into a new list; each row gains WizardMandatory in
            // place. With no rows, the empty list is returned.
            List<Dictionary<string, Object>> data = new List<Dictionary<string, Object>>();
            if (appWizard.Count > 0)
            {
                foreach (var row in appWizard)
                {
                    // Mandatory must be present and non-null for ToString. The text 1 gives Yes
                    // and any other value gives No.
                    if (row["Mandatory"].ToString() == "1")
                    {
                        row.Add("WizardMandatory", "Yes");
                    }
                    else
                    {
                        row.Add("WizardMandatory", "No");
                    }
                    data.Add(row);

                }

            }
            return data;
        }

        /// <summary>
        /// Returns wage type amounts per employee from one of two sources, chosen by a Source
        /// clause. With Source 01 it reads PHRPA0004 and PHRPA0005 records of employees whose
        /// PHRPA0001 to PHRPA0003 records are valid today; otherwise it reads payroll result rows
        /// from PHRPYTR0300 and PHRPYTR0301.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> DataSetWTReport(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();
            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            string selectQuery = string.Empty;
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };
            string source = string.Empty;
            string runPeriod = string.Empty;
            string rPYear = string.Empty;
            string rPMonth = string.Empty;
            // Walks the clause list by index and removes the clauses handled here. After a removal
            // i is not increased, because the next clause has moved into slot i.
            int i = 0;
            while (i < whereClauses.Count())
            {
                var w = whereClauses.ElementAt(i);
                if (w.FieldName == "Source")
                {
                    // The Source clause is removed whatever its value, so it never reaches the
                    // WHERE; only its text decides which query is built.
                    source = w.TargetValue.ToString();
                    whereClauses.RemoveAt(i);
                }
                else
                {
                    // source is set only once the Source clause has been passed. RunPeriodYear and
                    // RunPeriodMonth are taken out only if they come after Source in the list;
                    // earlier ones stay as ordinary filters on tbl.
                    if (source == "01")
                    {
                        if (w.FieldName == "RunPeriodYear")
                        {
                            rPYear = w.TargetValue.ToString();
                            // Remove(w) takes out the clause just read at position i, so i again
                            // stays where it is.
                            whereClauses.Remove(w);
                        }
                        else if (w.FieldName == "RunPeriodMonth")
                        {
                            rPMonth = w.TargetValue.ToString();
                            whereClauses.Remove(w);
                        }
                        else
                        {
                            i++;
                        }
                    }
                    else
                    {
                        i++;
                    }
                }
            }
            // Year then month, so 1234 and 05 give 123405. A year without a month gives just the
            // year, which still works as a prefix.
            runPeriod = rPYear + rPMonth;
            if (runPeriod != "")
            {
                // A prefix match on Periode, the first six characters of each record's StartDate,
                // e.g. Periode LIKE 123405%. It is only added when Source is 01, whose query is
                // the only one with a Periode column.
                whereClauses.Add(new WhereClause() { FieldName = "Periode", Operator = WhereClauseOperator.Like, TargetValue = runPeriod + "%" });
            }

            if (dbType == "SQLServer")
            {
                if (source == "01")
                {
                    // PHRPA0004 and PHRPA0005 are combined with UNION ALL over select *, so both
                    // must have the same column layout. Each record gets a Periode made of its
                    // StartDate's first six characters.
                    selectQuery = " select * from  ( select  md45.EmployeeID, " +
                              " md1.FullName, " +
                              " md45.Amount, " +
                              " md45.WageType, " +
                              " md45.StartDate, " +
                              " md45.EndDate, " +
                              " md2.PayrollGroup, " +
                              " md2.CompanyID, " +
                              " md2.EmployeeArea, " +
                              " md2.EmployeeOffice, " +
                              " md2.EmployeeType, " +
                              " md2.EmployeeSubType, " +
                              " md3.PayrollClass, " +
                              " md3.PayrollGrade, " +
                              " md2.Organization, " +
                              " md2.CostCenter, " +
                              " md45.Periode, " +
                              " md3.PayrollType, " +
                              " md3.PayrollArea " +
                              " from PHRPA0001 md1 " + nolockHint +
                              " join PHRPA0002 md2" + nolockHint +
                              "on md1.EmployeeID=md2.EmployeeID " +
                              " join PHRPA0003 md3" + nolockHint +
                              "on md1.EmployeeID=md3.EmployeeID " +
                              " join (select * from " +
                              " ( select *, substring (StartDate, 1,6 ) Periode " +
                              " from PHRPA0004 union all " +
                              " select *, substring (StartDate, 1,6 ) Periode from PHRPA0005 " +
                              " ) as tbl ) md45 on md1.EmployeeID=md45.EmployeeID " +
                              " WHERE md1.StartDate <= " + dateNow +
                              " AND md1.EndDate >= " + dateNow +
                              " AND md2.StartDate <= " + dateNow +
                              " AND md2.EndDate >= " + dateNow +
                              " AND md3.StartDate <= " + dateNow +
                              " AND md3.EndDate >= " + dateNow +
                              ") as tbl ";
                }
                else
                {
                    // For other sources, each PHRPYTR0301 row joins its PHRPYTR0300 header on
                    // EmployeeID and on the four pay and run period columns. No date limit is
                    // applied, and filters such as RunPeriodYear stay in the caller's list and
                    // apply to tbl.
                    selectQuery = " select * from (select tr.EmployeeID, " +
                             " md.FullName, " +
                             " tr1.Amount, " +
                             " tr1.WageType, " +
                             " tr1.PayPeriodMonth, " +
                             " tr1.PayPeriodYear, " +
                             " tr1.RunPeriodMonth, " +
                             " tr1.RunPeriodYear, " +
                             " tr.PayrollGroup, " +
                             " tr.CompanyID, " +
                             " tr.EmployeeArea, " +
                             " tr.EmployeeOffice, " +
                             " tr.EmployeeSubType, " +
                             " tr.EmployeeType," +
                             " tr.PayrollClass," +
                             " tr.PayrollGrade," +
                             " tr.Organization, " +
                             " tr.CostCenter, " +
                             " tr.PayrollType, " +
                             " tr.PayrollArea " +
                             " from PHRPYTR0300 as tr " + nolockHint +
                             " inner join PHRPYTR0301 as tr1" + nolockHint +
                                     "on tr.EmployeeID=tr1.EmployeeID " +
                             " and tr1.PayPeriodMonth = tr.PayPeriodMonth " +
                             " and tr1.PayPeriodYear = tr.PayPeriodYear " +
                             " and tr1.RunPeriodMonth = tr.RunPeriodMonth " +
                             " and tr1.RunPeriodYear = tr.RunPeriodYear" +
                             " inner join PHRPA0001 as md" + nolockHint +
                                     "on tr.EmployeeID=md.EmployeeID) as tbl";
                }
            }
            else
            {
                if (source == "01")
                {
                    selectQuery = " select * from  ( select  md45.EmployeeID, " +
                                  " md1.FullName, " +
                                  " md45.Amount, " +
                                  " md45.WageType, " +
                                  " md45.StartDate, " +
                                  " md45.EndDate, " +
                                  " md2.PayrollGroup, " +
                                  " md2.CompanyID, " +
                                  " md2.EmployeeArea, " +
                                  " md2.EmployeeOffice, " +
                                  " md2.EmployeeType, " +
                                  " md2.EmployeeSubType, " +
                                  " md3.PayrollClass, " +
                                  " md3.PayrollGrade, " +
                                  " md2.Organization, " +
                                  " md2.CostCenter, " +
                                  " md45.Periode, " +
                                  " md3.PayrollType, " +
                                  " md3.PayrollArea " +
                                  " from PHRPA0001 md1 " +
                                  " join PHRPA0002 md2 " +
                                  "on md1.EmployeeID=md2.EmployeeID " +
                                  " join PHRPA0003 md3 " +
                                  "on md1.EmployeeID=md3.EmployeeID " +
                                  " join (select * from " +
                                  " ( select *, substring (StartDate, 1,6 ) Periode " +
                                  " from PHRPA0004 union all " +
                                  " select *, substring (StartDate, 1,6 ) Periode from PHRPA0005 " +
                                  " ) as tbl ) md45 on md1.EmployeeID=md45.EmployeeID " +
                                  " WHERE md1.StartDate <= " + dateNow +
                                  " AND md1.EndDate >= " + dateNow +
                                  " AND md2.StartDate <= " + dateNow +
                                  " AND md2.EndDate >= " + dateNow +
                                  " AND md3.StartDate <= " + dateNow +
                                  " AND md3.EndDate >= " + dateNow +
                                  ") as tbl ";
                }
              else
              {
                  selectQuery = " select * from (select tr.EmployeeID, " +
                             " md.FullName, " +
                             " tr1.Amount, " +
                             " tr1.WageType, " +
                             " tr1.PayPeriodMonth, " +
                             " tr1.PayPeriodYear, " +
                             " tr1.RunPeriodMonth, " +
                             " tr1.RunPeriodYear, " +
                             " tr.PayrollGroup, " +
                             " tr.CompanyID, " +
                             " tr.EmployeeArea, " +
                             " tr.EmployeeOffice, " +
                             " tr.EmployeeSubType, " +
                             " tr.EmployeeType," +
                             " tr.PayrollClass," +
                             " tr.PayrollGrade," +
                             " tr.Organization, " +
                             " tr.CostCenter, " +
                             " tr.PayrollType, " +
                             " tr.PayrollArea " +
                             " from PHRPYTR0300 as tr " +
                             " inner join PHRPYTR0301 as tr1 " +
                                     "on tr.EmployeeID=tr1.EmployeeID " +
                             " and tr1.PayPeriodMonth = tr.PayPeriodMonth " +
                             " and tr1.PayPeriodYear = tr.PayPeriodYear " +
                             " and tr1.RunPeriodMonth = tr.RunPeriodMonth " +
                             " and tr1.RunPeriodYear = tr.RunPeriodYear" +
                             " inner join PHRPA0001 as md " +
                                     "on tr.EmployeeID=md.EmployeeID) as tbl";
              }  
            }

            // Runs after the Source clause and any period clauses were removed, so only the
            // remaining caller clauses and the optional Periode clause end up in the WHERE.
            string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
            builder.Append(selectQuery);
            if (whereClauses.Count > 0)
            {
                builder.Append(whereClauseConstruct);
            }

            var wageTypeReport = dbAccess.ExecuteToDictionary(
                   dbParam,
                   ref dbOutParam,
                   builder.ToString(),
                   ref command);

            return wageTypeReport;
        }

        /// <summary>
        /// Searches SDATATABLE for a free text anywhere in TableName or TableDescription. It
        /// returns each table with its type name from SDATATYPE and class description from
        /// STABLECLASS, sorted by TableName, and the filter string is not parsed into clauses.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> LookupTableNameBI(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();
            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);

            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            string selectQuery = string.Empty;
            string searchText = string.Empty;

            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };
            string[] parts;
            if (_params != "")
            {
                // The search text is the second piece after splitting on ], so input a]emp
                // searches for emp. Non-empty input must contain ], since parts[1] is read.
                parts = _params.Split(']');
                // Single quotes are doubled because the text is placed inside a quoted LIKE
                // literal, so it's becomes it''s.
                searchText = parts[1].Replace("'", "''");
            }
            else
            {
                // Empty input searches for a single space, so LIKE '% %' matches only names or
                // descriptions that contain a space.
                searchText = " ";
            }


            if (dbType == "SQLServer")
            {
                // AND binds tighter than OR, so the condition reads as (1 = 1 AND name like) OR
                // description like and matches a table when either column contains the text. The
                // inner joins drop tables without a class or type row.
                selectQuery = " select * from (SELECT (t.TableName + t.TableDescription)as TableNameDescription, " +
                " t.TableName, " +
                " t.TableDescription, " +
                " t.TableType, " +
                " SDATATYPE.Name  as TableTypeName, " +
                " t.TableClass, " +
                " STABLECLASS.Description  as TableClassDescription, " +
                " t.DevStatus, " +
                " t.IsEditable, " +
                " t.TimeConstraint, " +
                " t.StoreTable " +
                " FROM SDATATABLE AS t with (nolock) " +
                " INNER JOIN " +
                                 " STABLECLASS with (nolock) ON t.TableClass = STABLECLASS.TableClass " +
                " INNER JOIN " +
                                 " SDATATYPE with (nolock) ON t.TableType = SDATATYPE.Id " +
                " WHERE 1 = 1" +
                " AND t.TableName like '%" + searchText + "%'" +
                " OR t.TableDescription like '%" + searchText + "%') as x order by x.TableName";

             }
            else
            {
                selectQuery = " select concat (t.TableName, t.TableDescription)as TableNameDescription, " +
                              " t.TableName, " +
                              " t.TableDescription, " +
                              " t.TableType, " +
                              " SDATATYPE.Name  as TableTypeName, " +
                              " t.TableClass, " +
                              " STABLECLASS.Description  as TableClassDescription, " +
                              " t.DevStatus, " +
                              " t.IsEditable, " +
                              " t.TimeConstraint, " +
                              " t.StoreTable " +
                              " FROM SDATATABLE AS t with (nolock) " +
                              " INNER JOIN " +
                                       " STABLECLASS with (nolock) ON t.TableClass = STABLECLASS.TableClass " +
                              " INNER JOIN " +
                                       " SDATATYPE with (nolock) ON t.TableType = SDATATYPE.Id " +
                              " WHERE 1 = 1" +
                              " AND t.TableName like '%" + searchText + "%'" +
                              " OR t.TableDescription like '%" + searchText + "%') as x order by x.TableName";
            }

                builder.Append(selectQuery);
                // selectQuery is run with the empty parameter array, since the search text is
                // already inside the SQL.
                var lookupTablename = dbAccess.ExecuteToDictionary(
                       dbParam,
                       ref dbOutParam,
                       selectQuery,
                       ref command);

            return lookupTablename;
        }

        /// <summary>
        /// Searches PCMSTGRUP for a free text found in StatisticGroup or Description and returns
        /// both columns plus their combination as StatisticDescription. The search text comes from
        /// _params as in LookupTableNameBI, and the query has no sort or hints.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> LookupStatisticGroup(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();
            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);

            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            string selectQuery = string.Empty;
            string searchText = string.Empty;

            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };
            string[] parts;
            if (_params != "")
            {
                // Second piece after splitting on ], with quotes doubled; input x]tax searches for
                // tax in both columns. Non-empty input without ] throws here.
                parts = _params.Split(']');
                searchText = parts[1].Replace("'", "''");
            }
            else
            {
                searchText = " ";
            }


            if (dbType == "SQLServer")
            {
                // StatisticDescription joins the two values with +, so group G1 with description
                // Tax gives G1Tax, which suits a single search box.
                selectQuery = " select (StatisticGroup + Description) as StatisticDescription, " +
                              " StatisticGroup, " +
                              " Description " +
                              " from PCMSTGRUP " +
                              " where StatisticGroup like '%" + searchText + "%' or Description like '%" + searchText + "%' ";
            }
            else
            {
                selectQuery = " select (StatisticGroup, Description) as StatisticDescription, " +
                              " StatisticGroup, " +
                              " Description " +
                              " from PCMSTGRUP " +
                              " where StatisticGroup like '%" + searchText + "%' or Description like '%" + searchText + "%' ";
            }

            builder.Append(selectQuery);
            var lookupStatics = dbAccess.ExecuteToDictionary(
                       dbParam,
                       ref dbOutParam,
                       selectQuery,
                       ref command);

            return lookupStatics;
        }

        /// <summary>
        /// Lists menu entries with their texts, one row per SMENUTXT row (MenuText with LangId),
        /// along with parent menu, active flag, sequence, group flag and target URL. Filters apply
        /// to tbl.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> LookupMenuManagement(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);

            string command = String.Empty;
            StringBuilder builder = new StringBuilder();

            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            string selectQuery = string.Empty;
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };

            if (dbType == "SQLServer")
            {
                // The inner join drops menus that have no text row, so a menu without any SMENUTXT
                // entry never appears, whatever the filter.
                selectQuery = " select * from (select M.MenuId," +
" MT.MenuText," +
" MT.LangId," +
" M.ParentMenuId," +
" M.Active," +
" M.Sequence," +
" M.IsMenuGroup," +
" M.TargetUrl " +
" FROM SMENU AS M " + nolockHint +
" INNER JOIN SMENUTXT AS MT " + nolockHint +
"ON M.MenuId=MT.MenuId ) as tbl ";
             }
            else
            {
                selectQuery = " select * from (select M.MenuId," +
                              " MT.MenuText," +
                              " MT.LangId," +
                              " M.ParentMenuId," +
                              " M.Active," +
                              " M.Sequence," +
                              " M.IsMenuGroup," +
                              " M.TargetUrl " +
                              " FROM SMENU AS M " +
                              " INNER JOIN SMENUTXT AS MT ON M.MenuId=MT.MenuId ) as tbl ";                                  
            }

                string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
                builder.Append(selectQuery);
                if (whereClauses.Count > 0)
                {
                    builder.Append(whereClauseConstruct);
                }

                var lookupMenu = dbAccess.ExecuteToDictionary(
                       dbParam,
                       ref dbOutParam,
                       builder.ToString(),
                       ref command);

            return lookupMenu;
        }

        /// <summary>
        /// Lists active wage type definitions from PHRPYCU0300 that are linked to PCMEPMDCONSUB
        /// through MdSub. It then adds an Amount and, when found, a Currency to each row from a
        /// second table chosen by the Valuation code.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetWtDesc(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();


            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            if (dbType != "SQLServer")
            {
                nolockHint = "";
            }
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };

            // Valuation is selected twice: as Valuation for the branch below and as Flag for the
            // caller. WageTypeDefinition is renamed WageType, which is also the key used by the
            // lookups per row.
            var selectQuery = string.Format( "SELECT  * FROM " +
                         "   ( SELECT  cs.TableName ," +
                         "                   c300.WageTypeDefinition as WageType ," +
                         "                   c300.WTDefinitionDesc as WageTypeDesc ," +
                         "                   c300.Valuation," +
                         "                   c300.Valuation  as Flag," +
                         "                   c300.Overwrite," +
                         "                    c300.IsActive " +
                         "           FROM    dbo.PCMEPMDCONSUB AS cs" + nolockHint +
                         "                    INNER JOIN PHRPYCU0300 AS  c300" + nolockHint + " ON cs.MdSub = c300.WageTypeDefinition" +
                         "        AND c300.IsActive='1' ) AS tbl ");

                string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
                builder.Append(selectQuery);
                if (whereClauses.Count > 0)
                {
                    builder.Append(whereClauseConstruct);
                } 
           
            var wtDesc = dbAccess.ExecuteToDictionary(
                   dbParam,
                   ref dbOutParam,
                   builder.ToString(),
                   ref command);
            List<Dictionary<string, Object>> data = new List<Dictionary<string, Object>>();
            foreach (var row in wtDesc)
            {
                // nilai stays empty unless a matching row supplies Amount.
                var nilai = string.Empty;
                // Valuation I1 reads the first PHRPYCU0303 row for the wage type, and I2 the first
                // PHRPYCU0304 row. Each costs one extra query per row; Valuation must be non-null
                // for ToString.
                if (row["Valuation"].ToString() == "I1")
                {
                    var w = new List<WhereClause>();
                    w.Add(new WhereClause() { FieldName = "WageType", Operator = WhereClauseOperator.Equal, TargetValue = row["WageType"].ToString() });
                    var rowResult = db.GetData("PHRPYCU0303", w).FirstOrDefault();
                    w.Clear();
                    // With no matching row, Amount is added as empty text and no Currency key is
                    // added, so Currency may be missing from I1 and I2 rows.
                    if (rowResult != null)
                    {
                        nilai = rowResult["Amount"].ToString();
                        row.Add("Currency", rowResult["Currency"].ToString());
                    }
                    row.Add("Amount", nilai);

                }
                else if (row["Valuation"].ToString() == "I2")
                {
                    var w = new List<WhereClause>();
                    w.Add(new WhereClause() { FieldName = "WageType", Operator = WhereClauseOperator.Equal, TargetValue = row["WageType"].ToString() });
                    var rowResult = db.GetData("PHRPYCU0304", w).FirstOrDefault();
                    w.Clear();
                    if (rowResult != null)
                    {
                        nilai = rowResult["Amount"].ToString();
                        row.Add("Currency", rowResult["Currency"].ToString());
                    }
                    row.Add("Amount", nilai);
                }
                else
                {
                    // All other valuations get both keys with empty values.
                    row.Add("Amount", "");
                    row.Add("Currency", "");
                }

                data.Add(row);

            }
            return data;
        }

        /// <summary>
        /// Same as GetWtDesc, with each definition's StartDate and EndDate added to the selected
        /// columns. The Amount and Currency enrichment is identical, one lookup per I1 or I2 row.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> PDSPA0012(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();


            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            if (dbType != "SQLServer")
            {
                nolockHint = "";
            }
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };

            var selectQuery = string.Format("SELECT  * FROM " +
                         "   ( SELECT  cs.TableName ," +
                         "                   c300.StartDate," +
                         "                   c300.EndDate," +
                         "                   c300.WageTypeDefinition as WageType ," +
                         "                   c300.WTDefinitionDesc as WageTypeDesc ," +
                         "                   c300.Valuation," +
                         "                   c300.Valuation  as Flag," +
                         "                   c300.Overwrite," +
                         "                    c300.IsActive " +
                         "           FROM    dbo.PCMEPMDCONSUB AS cs" + nolockHint +
                         "                    INNER JOIN PHRPYCU0300 AS  c300" + nolockHint + " ON cs.MdSub = c300.WageTypeDefinition" +
                         "        AND c300.IsActive='1' ) AS tbl ");

            string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
            builder.Append(selectQuery);
            if (whereClauses.Count > 0)
            {
                builder.Append(whereClauseConstruct);
            } 
           
              var wtDesc = dbAccess.ExecuteToDictionary(
                  dbParam,
                  ref dbOutParam,
                  builder.ToString(),
                  ref command);
            List<Dictionary<string, Object>> data = new List<Dictionary<string, Object>>();
            foreach (var row in wtDesc)
            {
                var nilai = string.Empty;
                // The branch logic is the same as in GetWtDesc; a change to one method usually has
                // to be repeated in the other to keep their rows alike.
                if (row["Valuation"].ToString() == "I1")
                {
                    var w = new List<WhereClause>();
                    w.Add(new WhereClause() { FieldName = "WageType", Operator = WhereClauseOperator.Equal, TargetValue = row["WageType"].ToString() });
                    var rowResult = db.GetData("PHRPYCU0303", w).FirstOrDefault();
                    w.Clear();
                    if (rowResult != null)
                    {
                        nilai = rowResult["Amount"].ToString();
                        row.Add("Currency", rowResult["Currency"].ToString());
                    }
                    row.Add("Amount", nilai);

                }
                else if (row["Valuation"].ToString() == "I2")
                {
                    var w = new List<WhereClause>();
                    w.Add(new WhereClause() { FieldName = "WageType", Operator = WhereClauseOperator.Equal, TargetValue = row["WageType"].ToString() });
                    var rowResult = db.GetData("PHRPYCU0304", w).FirstOrDefault();
                    w.Clear();
                    if (rowResult != null)
                    {
                        nilai = rowResult["Amount"].ToString();
                        row.Add("Currency", rowResult["Currency"].ToString());
                    }
                    row.Add("Amount", nilai);
                }
                else
                {
                    row.Add("Amount", "");
                    row.Add("Currency", "");
                }

                data.Add(row);

            }
            return data;
        }

        /// <summary>
        /// Lists PHROM0001 objects with cost center, cost element, vacancy status and job from
        /// PHROM0006. The left join on ObjectID and ObjectClass keeps objects that have no
        /// PHROM0006 row, with those four columns null.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetObjORM(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();


            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            if (dbType != "SQLServer")
            {
                nolockHint = "";
            }
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };

            // No date limit is applied to either table, so each dated record of an object appears,
            // multiplied by its PHROM0006 records.
            var selectQuery = string.Format("SELECT  * FROM " +
                         "  ( SELECT  om1.ObjectID ,"+
                        "                om1.ObjectClass ,"+
                        "                om1.EndDate ,"+
                        "                om1.ObjectDescription ,"+
                        "                om1.Abbreviation ,"+
                        "                om6.CostCenter ,"+
                        "                om6.CostElement ,"+
                        "                om6.VacancyStatus ,"+
                        "                om6.Job"+
                        "        FROM    dbo.PHROM0001 AS om1" + nolockHint +
                        "               LEFT JOIN PHROM0006 AS om6" + nolockHint + " ON om6.ObjectID = om1.ObjectID" +
                        "                                             AND om1.ObjectClass = om6.ObjectClass ) AS tbl ");

            string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
            builder.Append(selectQuery);
            if (whereClauses.Count > 0)
            {
                builder.Append(whereClauseConstruct);
            } 
           
              var objects = dbAccess.ExecuteToDictionary(
                  dbParam,
                  ref dbOutParam,
                  builder.ToString(),
                  ref command);
 
            return objects;
        }

        /// <summary>
        /// Lists distinct applicants valid today with a combined AppIDExternalIDFullName search
        /// column and their action and status. It applies the caller's filters and sorts by
        /// EmployeeID.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetAppLookUpQuickSearch(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);

            string command = String.Empty;
            StringBuilder builder = new StringBuilder();

            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            string orderBy = " order by TBL.EmployeeID asc";
            string selectQuery = string.Empty;
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };

            if (dbType == "SQLServer")
            {
                // The PHRRC0002 date checks are in WHERE, so despite the LEFT JOIN only applicants
                // with a PHRRC0002 row valid today are returned, unlike in GetAppLookUp.
                selectQuery =  " SELECT * FROM (SELECT  DISTINCT (RC01.EmployeeID + RC01.ExternalID + RC01.FullName) AS AppIDExternalIDFullName, " +
                                                             "   RC01.EmployeeID, " + 
                                                             "   RC01.ExternalID, " + 
                                                             "   RC01.FullName, " + 
                                                             "   RC02.ApplicantAction, " + 
                                                             "   RC02.ApplicantStatus " + 
                                                             "   FROM PHRRC0001 AS RC01" + nolockHint + 
                                                             "  LEFT JOIN PHRRC0002 AS RC02 " + nolockHint + 
                                                                     " ON RC01.EmployeeID=RC02.EmployeeID " +
                                                             "   WHERE RC01.StartDate <= " + dateNow +
                                                                     "  AND RC01.EndDate >= " + dateNow +
                                                                     "  AND RC02.StartDate <= " + dateNow +
                                                                     "  AND RC02.EndDate >= " + dateNow +
                                                                     " ) AS TBL ";
            }
            else
            {
                selectQuery =  " SELECT * FROM (SELECT  DISTINCT (RC01.EmployeeID, RC01.ExternalID, RC01.FullName) AS AppIDExternalIDFullName, " +
                                                             "   RC01.EmployeeID, " + 
                                                             "   RC01.ExternalID " +  
                                                             "   RC01.FullName, " + 
                                                             "   RC02.ApplicantAction, " + 
                                                             "   RC02.ApplicantStatus " + 
                                                             "   FROM PHRRC0001 AS RC01" + 
                                                             "   LEFT JOIN PHRRC0002 AS RC02 ON RC01.EmployeeID=RC02.EmployeeID " +
                                                             "   WHERE RC01.StartDate <= " + dateNow +
                                                                     "  AND RC01.EndDate >= " + dateNow +
                                                                     "  AND RC02.StartDate <= " + dateNow +
                                                                     "  AND RC02.EndDate >= " + dateNow +
                                                                     ") AS TBL ";
            }

                string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
                builder.Append(selectQuery);
                if (whereClauses.Count > 0)
                {
                    builder.Append(whereClauseConstruct);
                }
                // The sort is appended after the optional WHERE so that it applies to the filtered
                // rows.
                builder.Append(orderBy);
                var applicants = dbAccess.ExecuteToDictionary(
                       dbParam,
                       ref dbOutParam,
                       builder.ToString(),
                       ref command);

            return applicants;
        }

        /// <summary>
        /// Lists PHROM0002 relations of relationship type 001 from class O objects valid today to
        /// class P positions. The position's PHROM0006 row must have VacancyStatus O, and position
        /// and job names come from PHROM0001.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetVacantMPP(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();

            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            if (dbType != "SQLServer")
            {
                nolockHint = "";
            }
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };

            // om1 is the object on the ObjectID side and om1l the related position. om12 is a left
            // join on the job, so a position without a class J object gets a null JobName.
            var selectQuery = "SELECT * FROM ( SELECT    om1.StartDate," +
                            "  om1.EndDate," +
                            "  om1.ObjectID," +
                            "  om6.Job," +
                            "  om12.ObjectDescription as JobName," +
                            "  om2.RelationshipObject," +
                            "  om1l.ObjectDescription as PositionName " +
                            "   FROM " +
                            "     phrom0002 AS om2" + nolockHint +
                                      " INNER JOIN phrom0006 AS om6" + nolockHint + " ON om2.RelationshipObject = om6.ObjectID and VacancyStatus='O' " +
                                       "  INNER JOIN phrom0001 AS om1" + nolockHint + " ON om2.ObjectID = om1.ObjectID " + 
                                       "  INNER JOIN phrom0001 AS om1l" + nolockHint + " ON om2.RelationshipObject = om1l.ObjectID" +
				                       "                                               and om1l.ObjectClass = om2.RelationshipClass " +
                                       "  LEFT JOIN phrom0001 AS om12" + nolockHint + " ON om6.Job = om12.ObjectID and om12.ObjectClass='J' " +
                            "   WHERE " +
                            "     om1.ObjectClass = 'O' " +
                            "     AND om2.RelationshipType = 001 " +
                            "     AND om2.RelationshipClass = 'P' " +
                            "     AND om1.StartDate <= " + dateNow +
                            "     AND om1.EndDate >= " + dateNow +
                            ") AS tbl ";

            string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
            builder.Append(selectQuery);
            if (whereClauses.Count > 0)
            {
                builder.Append(whereClauseConstruct);
            } 
          
             var vacantMPP = dbAccess.ExecuteToDictionary(
                  dbParam,
                  ref dbOutParam,
                  builder.ToString(),
                  ref command);
            return vacantMPP;
        }

        /// <summary>
        /// Identical to GetVacantMPP, except that positions must have VacancyStatus V in PHROM0006.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetHeadCountMPP(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();

            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            if (dbType != "SQLServer")
            {
                nolockHint = "";
            }
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };

            // Keep this text in step with GetVacantMPP; only the VacancyStatus literal differs
            // between the two.
            var selectQuery = "SELECT * FROM ( SELECT    om1.StartDate," +
                            "  om1.EndDate," +
                            "  om1.ObjectID," +
                            "  om6.Job," +
                            "  om12.ObjectDescription as JobName," +
                            "  om2.RelationshipObject," +
                            "  om1l.ObjectDescription as PositionName " +
                            "   FROM " +
                            "     phrom0002 AS om2" + nolockHint +
                                      " INNER JOIN phrom0006 AS om6" + nolockHint + " ON om2.RelationshipObject = om6.ObjectID and VacancyStatus='V' " +
                                       "  INNER JOIN phrom0001 AS om1" + nolockHint + " ON om2.ObjectID = om1.ObjectID " +
                                       "  INNER JOIN phrom0001 AS om1l" + nolockHint + " ON om2.RelationshipObject = om1l.ObjectID" +
                                       "                                               and om1l.ObjectClass = om2.RelationshipClass " +
                                       "  LEFT JOIN phrom0001 AS om12" + nolockHint + " ON om6.Job = om12.ObjectID and om12.ObjectClass='J' " +
                                       "   WHERE " +
                                        "     om1.ObjectClass = 'O' " +
                                        "     AND om2.RelationshipType = 001 " +
                                        "     AND om2.RelationshipClass = 'P' " +
                                        "     AND om1.StartDate <= " + dateNow +
                                        "     AND om1.EndDate >= " + dateNow +
                                        ") AS tbl ";

            string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
            builder.Append(selectQuery);
            if (whereClauses.Count > 0)
            {
                builder.Append(whereClauseConstruct);
            }

            var headCountMPP = dbAccess.ExecuteToDictionary(
                 dbParam,
                 ref dbOutParam,
                 builder.ToString(),
                 ref command);
            return headCountMPP;
        }

        /// <summary>
        /// Lists employees whose PHRPA0001 and PHRPA0002 records are valid today. It returns parts
        /// of BirthDate, a picture file name, an ID and name label, the position description and an
        /// age in years, sorted by Tanggal.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetEmployeeBirthDays(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();

            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            // Tanggal is two characters of text, so the ascending sort by character order matches
            // numeric order.
            string sortQuery = " order by Tanggal asc";
            if (dbType != "SQLServer")
            {
                nolockHint = "";
            }
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };

            // Bulan is characters 5 and 6 of BirthDate and Tanggal characters 7 and 8, so a
            // BirthDate of abcdefgh gives ef and gh. An empty or null Picture becomes nophoto.gif.
            var selectQuery = " select * from (select " +
" distinct " +
" substring (BirthDate, 5, 2) as Bulan, " +
" substring (BirthDate, 7, 2) as Tanggal, " +
                                                         " case when (md1.Picture = '') or (md1.Picture IS NULL) then 'nophoto.gif' " +
                                                         " else md1.Picture end as Picture, " +
 " (md2.EmployeeID + ' - ' + md1.FullName)as Employee, " +
 " om1.ObjectDescription as Position, " +
 " md1.BirthDate, " +
 " datediff(yy, BirthDate,getdate()) as Umur " +
 " from phrpa0002 as md2 "+ nolockHint +
" left join phrpa0001 as md1 "+ nolockHint +
" on md2.EmployeeID=md1.EmployeeID " +
" left join phrom0001 as om1 "+ nolockHint +
" on md2.Position=om1.ObjectID " +
" and ObjectClass='P' " +
" where md1.StartDate <= " + dateNow +
" and md1.EndDate >= " + dateNow +
" and md2.StartDate <= " + dateNow +
" and md2.EndDate >= " + dateNow +
 ") as tbl ";

            string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
            builder.Append(selectQuery);
            if (whereClauses.Count > 0)
            {
                builder.Append(whereClauseConstruct);
            }
            // The sort goes after the optional WHERE; a caller can filter on Bulan to limit the
            // list to one month.
            builder.Append(sortQuery);
            var birthday = dbAccess.ExecuteToDictionary(
                  dbParam,
                  ref dbOutParam,
                  builder.ToString(),
                  ref command);
            return birthday;
        }

        /// <summary>
        /// Returns reminder tasks from phrpa0052 for one user. _params is taken as a user name, not
        /// a filter string, and matched against PIC1 to PIC4 and the group assignment in
        /// PCMEPGROUPPICREMINDER, with task type, position and organisation descriptions joined in.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetEmployeeReminder(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();
            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);

            string dbType = dbConfigSection.DatabaseType.ToString();
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            string nolockHint = " WITH (nolock)";
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };
            if (dbType != "SQLServer")
            {
                nolockHint = "";
            }

            // A null _params becomes empty, and single quotes are doubled because the name is
            // placed inside quoted literals.
            string userName = (_params ?? string.Empty).Replace("'", "''");

            // In the format, {0} is dateNow, {1} the escaped user name and {4} the hint. The group
            // join matches only rows of that user, so UserName in the outer WHERE is that user or
            // null.
            string selectQuery = string.Format(" SELECT *                                                                                                        FROM   ( SELECT    SUBSTRING(DateOfTask, 5, 2) AS Bulan ,                                                                       SUBSTRING(DateOfTask, 7, 2) AS Tanggal ,                                                                     CASE WHEN ( md1.Picture = '' )                                                                                         OR ( md1.Picture IS NULL ) THEN 'nophoto.gif'                                                           ELSE md1.Picture                                                                                        END AS Picture ,                                                                                             ( md52.EmployeeID + ' - ' + md1.FullName ) AS Employee ,                                                     md52.StartDate ,                                                                                             md52.EndDate ,                                                                                               om11.ObjectDescription AS Organization ,                                                                     om1.ObjectDescription AS Position ,                                                                          md52.DateOfTask ,                                                                                            pc.TaskTypeDescription ,                                                                                     md52.TaskStatus ,                                                                                            md52.Notes ,                                                                                                 md52.GroupID ,                                                                                               md52.PIC1 ,                                                                                                  md52.PIC2 ,                                                                                                  md52.PIC3 ,                                                                                                  md52.PIC4 ,                                                                                                  pic.UserName                                                                                       FROM      phrpa0052 AS md52 {4}                       LEFT JOIN phrpa0001 AS md1 {4} ON md52.EmployeeID = md1.EmployeeID                               LEFT JOIN phrpa0002 AS md2 {4} ON md52.EmployeeID = md2.EmployeeID                               LEFT JOIN PHRPATASKTYP AS pc {4} ON md52.TaskType = pc.TaskType                                  LEFT JOIN phrom0001 AS om1 {4} ON md2.Position = om1.ObjectID                                                                              AND ObjectClass = 'P'                                              LEFT JOIN phrom0001 AS om11 {4} ON md2.Organization = om11.ObjectID                                                                        AND om11.ObjectClass = 'O'                                         LEFT JOIN PCMEPGROUPPICREMINDER AS pic {4} ON md52.GroupID = pic.GroupID                                                                   AND pic.UserName = '{1}'              WHERE     md1.StartDate <= '{0}'                        AND md1.EndDate >= '{0}'                        AND md2.StartDate <= '{0}'                        AND md2.EndDate >= '{0}'                        AND md52.StartDate <= '{0}'                        AND md52.EndDate >= '{0}'            ) AS tbl             WHERE  StartDate <= '{0}'            AND EndDate >= '{0}'            AND PIC1 = '{1}'            OR PIC2 = '{1}'            OR PIC3 = '{1}'            OR PIC4 = '{1}'            OR UserName = '{1}'                ORDER BY Tanggal ASC               ",dateNow,userName,"","",nolockHint);

                builder.Append(selectQuery);
         
                var dataReminder = dbAccess.ExecuteToDictionary(
                      dbParam,
                      ref dbOutParam,
                       builder.ToString(),
                      ref command);
       
            return dataReminder;
        }

        /// <summary>
        /// Returns at most ten phrpa0029 rows for a fixed Period, highest FinalScore first. It adds
        /// the picture, label and position of employees whose PHRPA0001 and PHRPA0002 records are
        /// valid today.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetEmployeeTopPerformance(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();

            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            if (dbType != "SQLServer")
            {
                nolockHint = "";
            }
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };
            // TOP 10 and the ORDER BY run inside the derived table, so caller filters apply after
            // the ten rows are chosen and can only narrow them. The query does not fix the order
            // of the outer result.
            var selectQuery = " select * from (select  top 10  " +
                                  "  case when (md1.Picture = '') OR (md1.Picture IS NULL) then 'nophoto.gif' " +
                                  "  else md1.Picture end as Picture, " +
                                  "  (md2.EmployeeID + ' - ' + md1.FullName)as Employee, " +
                                  "  om1.ObjectDescription as Position, " +
                                  "  md29.FinalScore, " +
                                  "  md29.IndexScore " +
                                  "  from phrpa0029 as md29 " + nolockHint +
                                  " inner join phrpa0001 as md1 " + nolockHint + " on md29.EmployeeID=md1.EmployeeID " +
                                  "  left join phrpa0002 as md2 " + nolockHint + " on md1.EmployeeID=md2.EmployeeID " +
                                  "  left join phrom0001 as om1 " + nolockHint + " on md2.Position=om1.ObjectID " +
                                  "  and ObjectClass='P' " +
                                  "  where md1.StartDate <= " + dateNow +
                                  "  and md1.EndDate >= " + dateNow +
                                  "  and md2.StartDate <= " + dateNow +
                                  "  and md2.EndDate >= " + dateNow +
                                  "  and md29.Period='2016' order by  md29.FinalScore desc) as tbl ";

            string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
            builder.Append(selectQuery);
            if (whereClauses.Count > 0)
            {
                builder.Append(whereClauseConstruct);
            }
            var topPerformance = dbAccess.ExecuteToDictionary(
                   dbParam,
                   ref dbOutParam,
                   builder.ToString(),
                   ref command);
            return topPerformance;
        }

        /// <summary>
        /// Counts employees of EmployeeType 01 per OrganizationLevel2, for Gender 01 as Pria and
        /// Gender 02 as Wanita, with that level's description from PHROM0001.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetEmployeeGender(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();

            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            if (dbType != "SQLServer")
            {
                nolockHint = "";
            }
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };

            // The two counts come from separate grouped subqueries joined on OrganizationLevel2.
            // The inner join keeps only levels that have both genders, so a level with only one
            // gives no row.
            string selectQuery = " SELECT pria.OrganizationLevel2,"+
                        "        pria.ObjectDescription,"+
                        "        pria.Pria,"+
                        "        wanita.Wanita"+
                        "    FROM ("+
                        "        SELECT emp1.OrganizationLevel2,"+
                        "            om1.ObjectDescription,"+
                        "            count(emp1.Gender) AS Pria"+
                        "        FROM phrpagender AS gen " + nolockHint +
                                    "INNER JOIN phrstemp0001 AS emp1" + nolockHint + " ON emp1.Gender = gen.Gender"+
                        "            AND gen.Gender = '01'"+
                        "        INNER JOIN phrom0001 AS om1" + nolockHint + " ON emp1.OrganizationLevel2 = om1.ObjectID"+
                        "            AND om1.ObjectClass = 'O'"+
                        "        WHERE emp1.EmployeeType = '01'"+
                        "        GROUP BY emp1.OrganizationLevel2,"+
                        "            om1.ObjectDescription"+
                        "        ) pria"+
                        "    JOIN ("+
                        "        SELECT emp1.OrganizationLevel2,"+
                        "            om1.ObjectDescription,"+
                        "            count(emp1.Gender) AS Wanita"+
                        "        FROM phrpagender AS gen "+ nolockHint +
                                    "INNER JOIN phrstemp0001 AS emp1" + nolockHint+ " ON emp1.Gender = gen.Gender"+
                        "            AND gen.Gender = '02'"+
                        "        INNER JOIN phrom0001 AS om1"+nolockHint+" ON emp1.OrganizationLevel2 = om1.ObjectID"+
                        "            AND om1.ObjectClass = 'O'"+
                        "        WHERE emp1.EmployeeType = '01'"+
                        "        GROUP BY emp1.OrganizationLevel2,"+
                        "            om1.ObjectDescription"+
                        "        ) wanita ON pria.OrganizationLevel2 = wanita.OrganizationLevel2 ";

            string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
            builder.Append(selectQuery);
            if (whereClauses.Count > 0)
            {
                builder.Append(whereClauseConstruct);
            }
            var genderCount = dbAccess.ExecuteToDictionary(
                  dbParam,
                  ref dbOutParam,
                  builder.ToString(),
                  ref command);
            return genderCount;
        }

        /// <summary>
        /// Lists pay result headers from PHRPYTR0300 with combined RunPeriod and PayPeriod values,
        /// filtered by the caller and sorted newest first.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetLookupPayResult(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);

            string command = String.Empty;
            StringBuilder builder = new StringBuilder();

            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            string sortQuery = " ORDER BY PayPeriodYear DESC, PayPeriodMonth DESC, RunPeriodYear DESC, RunPeriodMonth DESC";
            string selectQuery = string.Empty;
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };

            if (dbType == "SQLServer")
            {
                // For text columns + concatenates, so RunPeriod puts month before year: month 05
                // and year 1234 give 051234. The sort still uses the separate year and month
                // columns.
                selectQuery = " SELECT EmployeeID, RunPeriodMonth , " +
                                                                     " RunPeriodYear , " +
                                                                     " PayPeriodMonth , " +
                                                                     " PayPeriodYear ," +
                                                                     " (RunPeriodMonth + RunPeriodYear) AS RunPeriod, " +
                                                                     " (PayPeriodMonth + PayPeriodYear) AS PayPeriod " +
                                                 " FROM dbo.PHRPYTR0300 " + nolockHint;

            }
            else
            {
                selectQuery = " SELECT EmployeeID, RunPeriodMonth , " +
                                         " RunPeriodYear , " +
                                         " PayPeriodMonth , " +
                                         " PayPeriodYear ," +
                                         " (RunPeriodMonth, RunPeriodYear) AS RunPeriod, " +
                                         " (PayPeriodMonth, PayPeriodYear) AS PayPeriod " +
                               " FROM dbo.PHRPYTR0300 ";
            }

            string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
            builder.Append(selectQuery);
            if (whereClauses.Count > 0)
            {
                builder.Append(whereClauseConstruct);
            }
            // The sort comes after the optional WHERE; years are compared before months, pay
            // period first and run period second.
            builder.Append(sortQuery);
            var payresult = dbAccess.ExecuteToDictionary(
                   dbParam,
                   ref dbOutParam,
                   builder.ToString(),
                   ref command);
            return payresult;
        }

        /// <summary>
        /// Lists each day of every work schedule type with its description and day type.
        /// SequenceDay 1 to 7 is named Monday to Sunday in a Day column, and any other value gives
        /// a null Day.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetWorkScheduleDetail(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();

            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            if (dbType != "SQLServer")
            {
                nolockHint = "";
            }
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };

            // The inner join drops day rows whose WorkScheduleType has no PHRTMWSTYP row; filters
            // apply to the derived table t.
            string selectQuery = " SELECT  *                                                                                                     FROM    ( SELECT    wsgen.WorkScheduleType ,                                                                                    wstyp.WorkScheduleTypeDesc ,                                                                                wsgen.SequenceDay ,                                                                                         wsgen.DayType ,                                                                                             CASE SequenceDay                                                                                                WHEN '1' THEN 'Monday'                                                                                      WHEN '2' THEN 'Tuesday'                                                                                     WHEN '3' THEN 'Wednesday'                                                                                   WHEN '4' THEN 'Thursday'                                                                                    WHEN '5' THEN 'Friday'                                                                                      WHEN '6' THEN 'Saturday'                                                                                    WHEN '7' THEN 'Sunday'                                                                                  END 'Day'                                                                                           FROM      dbo.PHRTMWSGEN AS wsgen " + nolockHint +
           "                        INNER JOIN PHRTMWSTYP AS wstyp " + nolockHint +
                         " ON wsgen.WorkScheduleType = wstyp.WorkScheduleType" +
                "               ) AS t                         " +
                "   ";

            string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
            builder.Append(selectQuery);
            if (whereClauses.Count > 0)
            {
                builder.Append(whereClauseConstruct);
            }

            var workschedule = dbAccess.ExecuteToDictionary(
                  dbParam,
                 ref dbOutParam,
                  builder.ToString(),
                  ref command);
            return workschedule;
        }

        /// <summary>
        /// Builds a workflow inbox of open PIC rows (IsExecute 0 or null) that belong to a given
        /// user, employee, position or a fixed list of groups. Each row carries request, creator,
        /// on-behalf name, last task, last PIC and date, and current task name.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetInboxWF(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();
            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            string groupUserName = "";
            string empID = "";
            string position = "";
            string wfFormParam = "";
            string createDateParam = "";
            string createIDP = "";
            string subject = "";
            string fullname = "";
            string reqno = "";
            string flowType = "";
            if (dbType != "SQLServer")
            {
                nolockHint = "";
            }

            // Uses the same removal walk as DataSetWTReport: a removal at i leaves i unchanged,
            // and every other clause moves it forward.
            int i = 0;
            while (i < whereClauses.Count())
            {
                var w = whereClauses.ElementAt(i);
                if (w.FieldName == "PICUser")
                {
                    // An empty value becomes two quote characters, which format into '''' inside
                    // the quoted placeholder; other values have their quotes doubled because they
                    // go inside quoted literals.
                    if (w.TargetValue.ToString() == "")
                    {
                        groupUserName = "''";
                    }
                    else
                    {
                        groupUserName = w.TargetValue.ToString().Replace("'", "''");
                    }
                    // Removed so that PICUser is not applied again as a column filter on Tbl,
                    // which has PIC rather than PICUser.
                    whereClauses.RemoveAt(i);
                }
                else if (w.FieldName == "EmployeeID")
                {
                    if (w.TargetValue.ToString() == "")
                    {
                        empID = "''";
                    }
                    else
                    {
                        empID = w.TargetValue.ToString().Replace("'", "''");
                    }
                    whereClauses.RemoveAt(i);
                }
                else if (w.FieldName == "Position")
                {
                    if (w.TargetValue.ToString() == "")
                    {
                        position = "''";
                    }
                    else
                    {
                        position = w.TargetValue.ToString().Replace("'", "''");
                    }
                    whereClauses.RemoveAt(i);
                }
                else if (w.FieldName == "WfFormParam")
                {
                    if (w.TargetValue.ToString() == "")
                    {
                        wfFormParam = "''";
                    }
                    else
                    {
                        wfFormParam = w.TargetValue.ToString();
                    }
                    whereClauses.RemoveAt(i);
                }
                else
                {
                    // These six values are copied, but the clauses stay in the list and i moves
                    // on, so they still apply as ordinary filters on Tbl.
                    if (w.FieldName == "CreateDateParam")
                    {
                        createDateParam = w.TargetValue.ToString();
                    }
                    else if (w.FieldName == "CreatorIDParam")
                    {
                        createIDP = w.TargetValue.ToString();
                    }
                    else if (w.FieldName == "Subject")
                    {
                        subject = w.TargetValue.ToString();
                    }
                    else if (w.FieldName == "FullName")
                    {
                        fullname = w.TargetValue.ToString();
                    }
                    else if (w.FieldName == "RequestNo")
                    {
                        reqno = w.TargetValue.ToString();
                    }
                    else if (w.FieldName == "FlowType")
                    {
                        flowType = w.TargetValue.ToString();
                    }
                    i++;
                }

            }
            // group is the fixed literal '', so ISNULL('', '') != '1' is always true and the
            // FlowType alternative adds no restriction.
            string group = "''";

            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };
            // Tables are joined with commas and linked by conditions in the WHERE, which continues
            // below. Every literal brace in this text would have to be doubled, since it later
            // passes through string.Format with {0} to {3}.
            string selectQuery = " select * FROM    " +
                          "   ( SELECT DISTINCT                                                                 \t" +
                         " runmain.ChangeDate , " +
                         "    runpic.RegID as RequestNo , " +
                         "   runpic.PICUser as PIC, " +
                         "   runmain.Description , " +
                         "   runmain.CreateDate , " +
                         "   defproc.BizProcessName as WorkflowName , " +
                         "   CONVERT(VARCHAR(100), runmain.EmpIDCreate " +
                         "   + ' - ' " +
                         "   + ( SELECT TOP ( 1 ) " +
                         "       p.FullName " +
                         "   FROM    PHRPA0001 AS p " + nolockHint +
                         "   WHERE   p.StartDate <= " + dateNow +
                         "   AND p.EndDate >= " + dateNow +
                         "   AND EmployeeID = runmain.EmpIDCreate " +
                         "   )) AS RequestName , " +
                         "   CONVERT(VARCHAR(100), runmain.EmpIDAs" +
                         "   + ' - ' + pers.FullName) AS OnBehalfName , " +
                         "   ( select TaskID from PCMWFRUNTASK where RegID = runmain.RegID and Sequence = (" +
                         "   	SELECT MAX(Sequence) as s  FROM PCMWFRUNTASK where RegID = runmain.RegID )) as LastAction,  " +
                         "    " +
                         "   (select PICUser from PCMWFRUNPIC where RegID = runmain.RegID and Sequence = (" +
                         "   	SELECT MAX(Sequence) as s  FROM PCMWFRUNPIC where RegID = runmain.RegID )) as LastActionPIC, " +
                         "    	" +
                         "   (select ExecuteDt from PCMWFRUNPIC where RegID = runmain.RegID and Sequence = (" +
                         "   	SELECT MAX(Sequence) as s  FROM PCMWFRUNPIC where RegID = runmain.RegID )) as LastActionDate,  " +
                         "    " +
                         "   (select substring (CreateDate, 1,8) from PCMWFRUNMAIN where RegID = runmain.RegID ) as StartDate,                               " +
                         "	(select substring (CreateDate, 1,8) from PCMWFRUNMAIN where RegID = runmain.RegID) as EndDate,                                        " +
                         "   ( SELECT TOP ( 1 ) " +
                         "               deftask.TaskName " +
                         "   FROM      PCMWFDEFTASK AS deftask " + nolockHint +
                         "   WHERE     deftask.TaskID = runtask.TaskIDRun " +
                         "   AND deftask.BizFlowID = runtask.BizFlowIDRun " +
                         "   AND deftask.Active = '1' " +
                         " ) AS TaskName , " +
                         "   runmain.Subject " +
                         " FROM      PCMWFRUNPIC AS runpic " + nolockHint + ", " +
                         "   PCMWFRUNMAIN AS runmain" + nolockHint + ", " +
                         "   PCMWFRUNTASK AS runtask " + nolockHint + ", " +
                         "   PHRPA0001 AS pers " + nolockHint + ", " +
                         "   PCMWFDEFBIZPROC AS defproc " + nolockHint +
                         " WHERE     ( runpic.IsExecute = '0' " +
                         " OR runpic.IsExecute IS NULL " +
                         " ) " +
                         " AND ( ( runpic.PICUser != '' " +
                         "            AND runpic.PICUser = '{0}'" +
                         "            ) " +
                         "            OR ( runpic.PICEmpID != '' " +
                         "                AND runpic.PICEmpID = '{1}'" +
                         "                 ) " +
                         "                OR ( runpic.PICPosition != '' " +
                         "                   AND runpic.PICPosition = '{2}'" +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'adm_trv_cost_review' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'adm_trv_order_review' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'app' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'cashier' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'dir_fin_approval' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'finance' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'hc_om_mis' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'hc_services' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'hc_services_apv' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'hr' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'hr_address' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'hr_communication' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'hr_education' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'hr_family' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'hr_group_approval' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'hr_group_reviewer' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'hr_health' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'hr_language' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'hr_loan_approval' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'hr_persdata' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'hr_persidentity' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'hr_reward' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'hr_workexperience' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'hrga_approval' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'it_facilities' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'sr_hc_om' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'sr_hc_review' " +
                         "                 ) " +
                         "                 OR ( runpic.PICGroup != '' " +
                         "                AND runpic.PICGroup = 'tm_admin' " +
                         "                 ) " +
                         "                 ) " ;

                         // Continues the WHERE: pers is the on-behalf employee's PHRPA0001 record
                         // valid on {3}, and runtask is the task whose Sequence equals that of the
                         // PIC row.
                         selectQuery = selectQuery +
                         " AND defproc.Active = '1' " +
                         " AND runtask.RegID = runpic.RegID " +
                         " AND runtask.Sequence = runpic.Sequence " +
                         " AND ( pers.EmployeeID = runmain.EmpIDAs ) " +
                         " AND runmain.RegID = runpic.RegID " +
                         " AND pers.[StartDate] <= '{3}'" +
                         " AND pers.EndDate >=  '{3}'" +
                         " AND defproc.BizProcessID = runmain.BizprocID " +
                         " AND ( ISNULL(" + group + ", '') != '1' " +
                         " OR runtask.FlowType = '900'" +
                         " ) " +
                         "         ) AS Tbl ";
            // Fills {0} with the user, {1} the employee, {2} the position and {3} dateNow, all
            // taken from the clauses removed above.
            string selectQueryFormated = string.Format(selectQuery, groupUserName, empID, position, dateNow);
            // Built after the loop, so it covers only the clauses left in the list.
            string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
            builder.Append(selectQueryFormated);
            if (whereClauses.Count > 0)
            {
                builder.Append(whereClauseConstruct);
            }

            var workflowInbox = dbAccess.ExecuteToDictionary(
                   dbParam,
                  ref dbOutParam,
                 builder.ToString(),
                 ref command);
            return workflowInbox;
        }

        /// <summary>
        /// Lists every dated PHROM0001 record with the labels Class (class and its description) and
        /// Object (ID and description) plus change data. With no date limit, a filter on ObjectID
        /// returns an object's whole history.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> GetObjectOMHistory(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();

            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            if (dbType != "SQLServer")
            {
                nolockHint = "";
            }
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };

            // The inner join drops records whose ObjectClass has no PCMEPORMOBJ row; filters apply
            // to Tbl.
            string selectQuery = " SELECT  *                                                                                      FROM    ( SELECT    om1.StartDate ,                                                                              om1.EndDate ,                                                                                om1.ObjectClass ,                                                                            ( om1.ObjectClass + ' - ' + obj.ObjectClassDescription ) AS Class ,                          om1.ObjectID ,                                                                               ( om1.ObjectID + ' - ' + om1.ObjectDescription ) AS Object ,                                 om1.Abbreviation ,                                                                           om1.ChangeBy ,                                                                               om1.ChangeDate                                                                     FROM      phrom0001 om1 " + nolockHint +
           "                       INNER JOIN PCMEPORMOBJ obj" + nolockHint +
                         " ON om1.ObjectClass = obj.ObjectClass" +
                 "                  ) AS Tbl" +
                 "    ";

            string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
            builder.Append(selectQuery);
            if (whereClauses.Count > 0)
            {
                builder.Append(whereClauseConstruct);
            }

            var objhistory = dbAccess.ExecuteToDictionary(
                 dbParam,
                ref dbOutParam,
                 builder.ToString(),
                 ref command);

            return objhistory;
        }

        /// <summary>
        /// Lists relationships from PHROM0002 as readable text. Dari describes the source object
        /// and Ke the related object. RelationDirection comes from PCMEPORMREL: direction A uses
        /// REL_A and any other direction uses REL_B.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> PDSOM0007(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();

            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            if (dbType != "SQLServer")
            {
                nolockHint = "";
            }
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };

            // The source object needs a PHROM0001 record valid today (inner join), while the
            // related object's record is optional. Under the default null concatenation setting, a
            // missing related record makes Ke null.
            var selectQuery = " SELECT * FROM (SELECT DISTINCT " +
    "     OM2.StartDate , " +
     " OM2.EndDate , " +
" OM2.ObjectID , " +
" OM2.ObjectClass , " +
" ( OM2.ObjectClass ) + ' - ' "+
 "      + ( OBJ.ObjectClassDescription ) + ' ' "+
" + ( OM2.ObjectID ) " +
" + ' - ' + ( OM1.ObjectDescription ) AS Dari , " +
 " OM2.Sequence , "+
" ( OM2.RelationshipClass ) + ' - ' " +
" + ( OBJ_REL.ObjectClassDescription ) + ' ' "+
 "  + OM2.RelationshipObject  + ' - ' "+
  " + OM1_REL.ObjectDescription AS Ke , "+
 " CASE OM2.RelationshipDirectory "+
  " WHEN 'A' "+
  " THEN ( ( OM2.RelationshipDirectory ) + ' - ' "+
 "  + REL_A.RelationType + ' - ' "+
 " + REL_A.ADescription ) "+
  " ELSE ( ( OM2.RelationshipDirectory ) + ' - ' "+
  " + REL_B.RelationType + ' - ' + REL_B.ADescription ) "+
 " END AS RelationDirection , "+
    "  OM2.Notes , "+
   "  OM2.CreateBy , "+
    "  OM2.CreateDate ," +
    "  OM2.ChangeBy , "+
    "  OM2.ChangeDate "+
     " FROM "+
     "     dbo.PHROM0002 OM2 " + nolockHint + 
    "  INNER JOIN dbo.PHROM0001 OM1 ON OM1.ObjectID = OM2.ObjectID "+
    "  AND OM1.ObjectClass = OM2.ObjectClass "+
    "  AND OM1.StartDate <= " + dateNow +
     "  AND OM1.EndDate >= " + dateNow +
    "  LEFT OUTER JOIN dbo.PHROM0001 OM1_REL ON OM1_REL.ObjectID = OM2.RelationshipObject "+
    "  AND OM1_REL.ObjectClass = OM2.RelationshipClass "+
     "  AND OM1_REL.StartDate <= " + dateNow +
     "  AND OM1_REL.EndDate >= " + dateNow +
    "  LEFT OUTER JOIN dbo.PCMEPORMREL REL_A ON REL_A.RelationType = OM2.RelationshipType  "+
    "  AND OM2.RelationshipDirectory = 'A' "+
    "  LEFT OUTER JOIN dbo.PCMEPORMREL REL_B ON REL_B.RelationType = OM2.RelationshipType "+
    "  AND OM2.RelationshipDirectory = 'B' "+
    "  LEFT OUTER JOIN dbo.PCMEPORMOBJ OBJ ON OM2.ObjectClass = OBJ.ObjectClass "+
     "  LEFT OUTER JOIN dbo.PCMEPORMOBJ OBJ_REL ON OM2.RelationshipClass = OBJ_REL.ObjectClass "+
    "  ) AS Tbl";

            string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
            builder.Append(selectQuery);
            if (whereClauses.Count > 0)
            {
                builder.Append(whereClauseConstruct);
            }

            var posStruHrchy = dbAccess.ExecuteToDictionary(
                 dbParam,
                 ref dbOutParam,
                 builder.ToString(),
                 ref command);

            return posStruHrchy;
        }

        /// <summary>
        /// Lists workflow runs with their latest task and latest PIC. RTK and PIC2 pick the highest
        /// Sequence per RegID in PCMWFRUNTASK and PCMWFRUNPIC, and the rows with those sequences
        /// are joined back.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> PDSWFFORWARDTASKRESULT(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();

            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            if (dbType != "SQLServer")
            {
                nolockHint = "";
            }
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };

            // StartDate and EndDate are both the first eight characters of CreateDate. PICType is
            // Employee when the PIC row has an employee ID and no group, otherwise Group, and
            // PICEmployee holds the matching ID or group. RTK is an inner join, so runs with no
            // task are left out.
            var selectQuery = " SELECT * FROM ( SELECT  MN.RegID AS RegID , " +
" LEFT(MN.CreateDate, 8) AS StartDate , " +
" LEFT(MN.CreateDate, 8) AS EndDate , " +
" MN.BizprocID WorkflowName , " +
" MN.EmpIDCreate +' - '+ PA1.FullName EmpIDCreate , " +
                                                "   TASK.TaskID AS TaskName , " +
       "     CASE WHEN ( PIC.PICEmpID <> '' AND PIC.PICGroup = '' ) "+
       "          THEN 'Employee' "+
       "          ELSE 'Group' "+
       "     END AS PICType , "+
        " CASE WHEN ( PIC.PICEmpID <> '' AND PIC.PICGroup = '' ) "+
        "         THEN PIC.PICEmpID "+
        "         ELSE PIC.PICGroup "+
        " END AS PICEmployee , "+
    "     MN.Subject AS Subject , "+
" MN.Description AS Notes " +
" FROM    PCMWFRUNMAIN MN " + nolockHint +
                         "   LEFT OUTER JOIN dbo.PHRPA0001 PA1 ON MN.EmpIDCreate=PA1.EmployeeID AND PA1.StartDate <= " + dateNow +
                         " AND PA1.EndDate >= " + dateNow +
                         "   INNER JOIN ( SELECT MAX(a.Sequence) AS Seq , " +
                                "                   a.RegID " +
                                "          FROM   dbo.PCMWFRUNTASK a " +
                                "          GROUP BY a.RegID) AS RTK ON MN.RegID = RTK.RegID " +
                         "   LEFT OUTER JOIN dbo.PCMWFRUNTASK TASK " +
                                " ON TASK.RegID = RTK.RegID AND TASK.Sequence = RTK.Seq " +
                         "   LEFT OUTER JOIN ( SELECT    MAX(b.Sequence) AS Seq , " +
                                "                                 b.RegID " +
                                "                      FROM      dbo.PCMWFRUNPIC b " +
                                "                      GROUP BY  b.RegID) AS PIC2 ON MN.RegID = PIC2.RegID " +
                         "   LEFT OUTER JOIN PCMWFRUNPIC PIC " +
                                "ON PIC2.Seq = PIC.Sequence AND PIC2.RegID = PIC.RegID " +
                                " ) AS Tbl";

            string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
            builder.Append(selectQuery);
            if (whereClauses.Count > 0)
            {
                builder.Append(whereClauseConstruct);
            }

            var wfFwdResult = dbAccess.ExecuteToDictionary(
                 dbParam,
                 ref dbOutParam,
                 builder.ToString(),
                 ref command);

            return wfFwdResult;
        }

        /// <summary>
        /// Returns DEMOPDSTL0012 rows, wrapped in Tbl so the caller's filters apply to its columns.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> DEMOPDSTL0012(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();

            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            if (dbType != "SQLServer")
            {
                nolockHint = "";
            }
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };

            string selectQuery = " SELECT * FROM ( SELECT * FROM DEMOPDSTL0012) AS Tbl";

            string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
            builder.Append(selectQuery);
            if (whereClauses.Count > 0)
            {
                builder.Append(whereClauseConstruct);
            }

            var demoData = dbAccess.ExecuteToDictionary(
                 dbParam,
                 ref dbOutParam,
                 builder.ToString(),
                 ref command);

            return demoData;
        }

        /// <summary>
        /// Returns DEMOPDSTL0007 rows, wrapped in Tbl the same way as DEMOPDSTL0012.
        /// </summary>
        public IEnumerable<Dictionary<string, Object>> DEMOPDSTL0007(String _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses = DictionaryData.Instance.GetWhereClauseByString(_params);
            string command = String.Empty;
            StringBuilder builder = new StringBuilder();

            DataConfigSection dbConfigSection = System.Configuration.ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbAccess = new DbAccess(dbConfigSection.DatabaseType, dbConfigSection.Server, dbConfigSection.Database, dbConfigSection.User, dbConfigSection.Password);
            string dateNow = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            string dbType = dbConfigSection.DatabaseType.ToString();
            string nolockHint = " WITH (nolock)";
            if (dbType != "SQLServer")
            {
                nolockHint = "";
            }
            DbParameter[] dbParam = new DbParameter[] { };
            DbParameter[] dbOutParam = new DbParameter[] { };

            string selectQuery = " SELECT * FROM ( SELECT * FROM DEMOPDSTL0007) AS Tbl";

            string whereClauseConstruct = db.ConstructSQLQueryWhereClause(whereClauses, ref dbParam);
            builder.Append(selectQuery);
            if (whereClauses.Count > 0)
            {
                builder.Append(whereClauseConstruct);
            }

            var demoData = dbAccess.ExecuteToDictionary(
                 dbParam,
                 ref dbOutParam,
                 builder.ToString(),
                 ref command);

            return demoData;
        }
    }
}
