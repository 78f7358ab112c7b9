/*
 * Builds SQL SELECT statements for HR, payroll, workflow and travel data and returns each result
 * as a list of dictionaries mapping column names to values. Most methods follow one path: parse
 * the caller's filter string with DictionaryData.GetWhereClauseByString, wrap a fixed query in a
 * derived table so filters can name its output columns, append the text from
 * ConstructSQLQueryWhereClause with its parameter array, and run it through a DbAccess built from
 * the data-access configuration section. Effective-dated tables are limited to rows whose
 * StartDate..EndDate range covers today's date from DateConverter. The workflow inbox, draft,
 * archive and outbox methods first resolve the caller from a Token entry in the filter string, and
 * PDSWFOUTBOX0002 merges the four ListRegIDOutbox queries. The travel type, class and provider
 * methods call GetEmployeeTVRoute or GetEmployeeTVAccom and turn the allowed values into an OR
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SoldeVex.PriveBex.Data.Access;
using System.Data;
using SoldeVex.PriveBex.Data.Core;
using SoldeVex.PriveBex.Core.Util;
using System.Configuration;
using SoldeVex.PriveBex.Core.Application.Message;
using System.Xml.Linq;
using SoldeVex.PriveBex.Business.Core;
using SoldeVex.PriveBex.HR.SysData;
using System.Text;
using SoldeVex.PriveBex.Business.AuthorizationObject;
using SoldeVex.PriveBex.Business.WorkFlow;
using SoldeVex.PriveBex.Service.Data.Contract.Workflow;

namespace SoldeVex.PriveBex.Data.Element
{
    /// <summary>
    /// The class has no instance fields. Every method creates its own IDatabase and DbAccess
    /// objects on each call, so nothing is carried over from one call to the next. The single
    /// object handed out by Instance can therefore serve every caller.
    /// </summary>
    public class LoadDataSet
    {
        /// <summary>
        /// Backing field for Instance. It stays null until the first read of Instance creates the
        /// object.
        /// </summary>
        private static LoadDataSet instance = null;

        /// <summary>
        /// Gives callers one shared object instead of constructing the class themselves.
        /// </summary>
        public static LoadDataSet Instance
        {
            get
            {
                // The object is created on the first read only. Every later read returns the same
                // object.
                if (instance == null)
                    instance = new LoadDataSet();
                return instance;
            }
        }

        /// <summary>
        /// Returns the people records in PHRPA0001 that are in effect today, with an Age column,
        /// narrowed by the filters encoded in _params. The filter text follows the derived table
        /// alias t, so filters name output columns such as Gender or Age rather than
        /// table-qualified ones.
        /// </summary>
        public List<Dictionary<string, object>> DataSet1(string _params)
        {
            // This IDatabase only turns the parsed filters into SQL text and parameters. The query
            // itself runs through the DbAccess created below.
            IDatabase db = DatabaseFactory.Create();
            // Parses the caller's filter string into WhereClause items. They are rendered at the
            // end of the query string.
            List<WhereClause> where = DictionaryData.Instance.GetWhereClauseByString(_params);
            string errMsg = string.Empty;
            StringBuilder sQuery = new StringBuilder();
            // Today's date in the string form DatetimeToDateStrDB8 produces. It is written as a
            // quoted literal into both date conditions, so each employee contributes only the
            // record whose StartDate..EndDate covers today.
            string d1 = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            // Starts empty and is passed by ref to ConstructSQLQueryWhereClause, so that call can
            // hand back the parameters belonging to the filter text. The resulting array is what
            // ExecuteToDictionary binds.
            var whereClause = new DbParameter[]{

            };
            // A separate array that is passed by ref to ExecuteToDictionary. This method never
            // fills it and never reads it afterwards.
            var parameter = new DbParameter[]
            {
            };
            // d1 fills both {0} slots. DATEDIFF(YEAR, ...) counts the year boundaries crossed
            // between BirthDate and now, not completed birthdays. Someone born on the last day of
            // one year therefore shows Age 1 on the first day of the next. The filter text is
            // appended whether or not any filters were parsed.
            string mainQuery = string.Format(@" SELECT  *
                                                FROM    ( SELECT    StartDate ,
                                                            EndDate ,
                                                            EmployeeID ,
                                                            FullName ,
                                                            ExternalID ,
                                                            Gender ,
                                                            BirthDate ,
                                                            DATEDIFF(YEAR, BirthDate, GETDATE()) AS Age
                                                  FROM      dbo.PHRPA0001 WITH (NOLOCK)
                                                  WHERE     StartDate <= '{0}'
                                                            AND EndDate >= '{0}'
                                                ) AS t "
                                                  , d1) + db.ConstructSQLQueryWhereClause(where, ref whereClause);
            // Reads the data-access section from the application configuration. Its DatabaseType,
            // Server, Database, User and Password build the DbAccess. If the section is absent,
            // the as-cast yields null and the next line throws NullReferenceException.
            DataConfigSection section = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbaccess = new DbAccess(section.DatabaseType, section.Server, section.Database, section.User, section.Password);
            // Runs the composed SQL with the filter parameters. errMsg is passed by ref, but the
            // method returns only the rows, so any error text stays inside the method.
            List<Dictionary<string, object>> ds = dbaccess.ExecuteToDictionary(whereClause, ref parameter, mainQuery, ref errMsg);
            return ds;
        }


        /// <summary>
        /// Counts today's people records per BirthPlace and returns rows of BirthPlace and Value.
        /// Grouping happens inside the derived table t, so filters in param act on the grouped
        /// output. A condition on Value compares against the count, and a condition on BirthPlace
        /// picks places.
        /// </summary>
        public List<Dictionary<string, object>> DataSetBirthPlace(string param)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> where = DictionaryData.Instance.GetWhereClauseByString(param);
            var whereClause = new DbParameter[]
            {
            };
            var parameter = new DbParameter[]
            {
            };
            string errMsg = string.Empty;
            StringBuilder sQuery = new StringBuilder();
            // Today's date, used to keep only records in effect today before they are counted.
            string d1 = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            // GROUP BY runs before the appended filter, so filtering narrows which places are
            // listed but never changes their counts. COUNT(BirthPlace) skips NULLs, so records
            // without a BirthPlace form one group whose Value is 0. As in DataSet1, the filter
            // text is appended even when no filter was parsed.
            string query = string.Format(@" SELECT * FROM (          SELECT  BirthPlace ,
                                                                                 COUNT(BirthPlace) Value
                                                      FROM    dbo.PHRPA0001 WITH (NOLOCK)
                                                      WHERE   StartDate <= '{0}'
                                                              AND EndDate >= '{0}'
                                                  GROUP BY    BirthPlace ) AS t 
                                                   ", d1) + db.ConstructSQLQueryWhereClause(where, ref whereClause);
            DataConfigSection section = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbaccess = new DbAccess(section.DatabaseType, section.Server, section.Database, section.User, section.Password);
            // Returns one dictionary per birth place, with keys BirthPlace and Value.
            List<Dictionary<string, object>> items = dbaccess.ExecuteToDictionary(whereClause, ref parameter, query, ref errMsg);
            return items;
        }

        /// <summary>
        /// Returns the header field layout of module types. Each PCMEPMDHEADER row whose Active is
        /// not '0' is joined to its PCMEPMODULETYPE, its SDATATABLEFIELD settings and its
        /// SDATAFIELDREFTXT caption rows. Filters apply to the outer derived table, so they use
        /// output names such as MenuID, FieldName or LangId.
        /// </summary>
        public List<Dictionary<string, object>> GetHeaderMD(string _params)
        {
            // Used only to render the filter text. The query runs through dbaccess.
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> where = new List<WhereClause>();
            where = DictionaryData.Instance.GetWhereClauseByString(_params);
            // Table hint appended after each table alias in the query below. WITH (nolock) is SQL
            // Server table-hint syntax, so it is blanked for any other configured database type.
            string withNoLock = " WITH (nolock)";
            DataConfigSection section = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            // The decision rests on the ToString text of DatabaseType. Only a value whose text is
            // exactly SQLServer keeps the hint.
            string type = section.DatabaseType.ToString();
            if (type != "SQLServer")
            {
                withNoLock = "";
            }
            string errMsg = string.Empty;
            StringBuilder sQuery = new StringBuilder();
            // h.Active != '0' drops rows whose Active is '0', and rows with a NULL Active as well,
            // because that comparison is unknown. The LEFT OUTER JOINs keep a header row even when
            // no SDATATABLEFIELD or caption row matches, with those columns left NULL. Captions
            // are matched on FieldName alone, so a field with captions in several LangId values
            // yields one row per caption. A LangId filter narrows it to one.
            string mainQuery = @" SELECT * FROM (          SELECT  mt.MenuID ,
                                                            mt.ModuleType ,
                                                            mt.Description ,
                                                            h.TableName ,
                                                            h.Field AS FieldName ,
                                                            h.FieldReference ,
                                                            h.[Column] ,
                                                            h.Sequence ,
                                                            h.Active,
                                                            st.TableRef,
                                                            st.FixedValue,
                                                            st.SearchFunction,
                                                            st.SearchType,
                                                            st.ParamCombo,
                                                            ft.ScreenCaption,
                                                            ft.LangId
                                                    FROM    PCMEPMODULETYPE AS mt" + withNoLock + @"
                                                            INNER JOIN PCMEPMDHEADER AS h  " + withNoLock + @" ON mt.ModuleType = h.ModuleType
                                                                                AND h.Active != '0'
                                                            LEFT OUTER JOIN SDATATABLEFIELD AS st   " + withNoLock + @" ON st.TableName = h.TableName
                                                                                AND st.FieldName = h.Field
                                                            LEFT OUTER JOIN SDATAFIELDREFTXT  AS ft   " + withNoLock + @" ON ft.FieldName = h.FieldReference ) AS t ";
            DbParameter[] whereClause = new DbParameter[]
            {
            };
            DbParameter[] parameter = new DbParameter[]
            {
            };
            // Built from the same configuration section that decided the hint, so the hint and the
            // target database agree.
            DbAccess dbaccess = new DbAccess(section.DatabaseType, section.Server, section.Database, section.User, section.Password);
            // Renders the filter even for an empty list. The text is appended only when at least
            // one filter was parsed.
            string query = db.ConstructSQLQueryWhereClause(where, ref whereClause);
            sQuery.Append(mainQuery);
            // With no filters, the bare derived table runs and returns every header row that
            // passes the Active test.
            if (where.Count > 0)
            {
                sQuery.Append(query);
            }
            // Each returned dictionary carries the sixteen selected columns under their output
            // names.
            List<Dictionary<string, object>> items = dbaccess.ExecuteToDictionary(whereClause, ref parameter, sQuery.ToString(), ref errMsg);
            return items;
        }

        /// <summary>
        /// Returns the wizard field defaults from PHRPAWIZFIELD, adding FunctionCode when a field's
        /// DefaultValue names an active PCMFUNC entry. Filters in _params apply to the output
        /// columns Wizard, TableName, FieldName, DefaultValue and FunctionCode.
        /// </summary>
        public List<Dictionary<string, object>> GetWizardParam(string _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> where = new List<WhereClause>();
            where = DictionaryData.Instance.GetWhereClauseByString(_params);
            // Hint for SQL Server only. It is blanked below for every other configured database
            // type.
            string withNoLock = " WITH (nolock)";
            DataConfigSection section = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            string type = section.DatabaseType.ToString();
            if (type != "SQLServer")
            {
                withNoLock = "";
            }
            string errMsg = string.Empty;
            StringBuilder sQuery = new StringBuilder();
            // The LEFT OUTER JOIN compares PCMFUNC.FuncName with the literal DefaultValue. A plain
            // default leaves FunctionCode NULL. A default equal to the name of a PCMFUNC row with
            // ACTIVE '1' returns that function's code. Several active PCMFUNC rows sharing one
            // FuncName would repeat the wizard field once per row.
            string mainQuery = @" SELECT * FROM (  SELECT     wf.Wizard ,
                                                            wf.TableReference AS TableName ,
                                                            wf.Field AS FieldName ,
                                                            wf.DefaultValue ,
                                                            fc.FunctionCode
                                                    FROM    dbo.PHRPAWIZFIELD AS wf" + withNoLock + @"
                                                            LEFT OUTER JOIN PCMFUNC AS fc " + withNoLock + @" ON fc.FuncName = wf.DefaultValue
                                                                             AND fc.ACTIVE = '1' ) AS t ";
            DbParameter[] whereClause = new DbParameter[]
            {
            };
            DbParameter[] parameter = new DbParameter[]
            {
            };
            DbAccess dbaccess = new DbAccess(section.DatabaseType, section.Server, section.Database, section.User, section.Password);
            // The filter text is produced before the check but appended only when where.Count is
            // above zero.
            string query = db.ConstructSQLQueryWhereClause(where, ref whereClause);
            sQuery.Append(mainQuery);
            if (where.Count > 0)
            {
                sQuery.Append(query);
            }
            // Runs the query and returns one dictionary per wizard field and matched function.
            List<Dictionary<string, object>> items = dbaccess.ExecuteToDictionary(whereClause, ref parameter, sQuery.ToString(), ref errMsg);
            return items;
        }

        /// <summary>
        /// Lists published vacant positions in effect today, with their description, job level and
        /// job function description. A PHROM0006 row qualifies only when VacancyStatus is 'V',
        /// RecPublish is '1' and its StartDate..EndDate covers today. The lookups are LEFT JOINs,
        /// also limited to today, so a missing or expired lookup gives NULL columns rather than
        /// dropping the position.
        /// </summary>
        public List<Dictionary<string, object>> GetAllJobTitle(string _params)
        {
            // Table hint for SQL Server. It is removed below when the configured type text is
            // anything else.
            string withNoLock = " WITH (nolock)";
            DataConfigSection section = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            string type = section.DatabaseType.ToString();
            if (type != "SQLServer")
            {
                withNoLock = "";
            }
            string errMsg = string.Empty;
            StringBuilder sQuery = new StringBuilder();
            // Today's date, concatenated into every date condition of the query.
            string d1 = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            // des_p supplies descriptions of ObjectClass 'P' objects. jlv links the position's Job
            // to a job level and a job function, and lv and f turn those codes into text. If the
            // job has several PHROM0018 rows covering today, the position appears once per row.
            string mainQuery = @" SELECT * FROM ( SELECT  p.ObjectID AS PositionID ,
                                            p.Job AS JobID ,
                                            des_p.ObjectDescription AS Position ,
                                            lv.JobLevelDescription AS JobLevel ,
                                            f.JobFunctionDesc AS JobDescription
                                    FROM    PHROM0006 AS p" + withNoLock + @"
                                            LEFT JOIN PHROM0001 AS des_p " + withNoLock + @"ON p.ObjectID = des_p.ObjectID
                                                            AND des_p.ObjectClass = 'P'
                                            LEFT JOIN PHROM0018 AS jlv " + withNoLock + @" ON jlv.ObjectID = p.Job
                                                          AND jlv.StartDate <= '" + d1 + @"'
                                                          AND jlv.EndDate >= '" + d1 + @"'
                                            LEFT JOIN PHROMJOBLVL AS lv " + withNoLock + @" ON jlv.JobLevel = lv.JobLevel
                                                           AND lv.StartDate <= '" + d1 + @"'
                                                           AND lv.EndDate >= '" + d1 + @"'
                                            LEFT JOIN PHROMJOBFUNCT AS f " + withNoLock + @" ON f.JobFunction = jlv.JobFunction
                                                            AND f.StartDate <= '" + d1 + @"'
                                                            AND f.EndDate >= '" + d1 + @"'
                                    WHERE   p.VacancyStatus = 'V'
                                            AND p.RecPublish = '1'
                                            AND p.StartDate <= '" + d1 + @"'
                                            AND p.EndDate >= '" + d1 + "' ) AS t ";
            // Parsed after the query text is built. The order does not matter because the filter
            // is appended separately below.
            List<WhereClause> where = DictionaryData.Instance.GetWhereClauseByString(_params);
            DbParameter[] whereClause = new DbParameter[]
            {
            };
            DbParameter[] parameter = new DbParameter[]
            {
            };
            DbAccess dbaccess = new DbAccess(section.DatabaseType, section.Server, section.Database, section.User, section.Password);
            sQuery.Append(mainQuery);
            if (where.Count > 0)
            {
                // A new IDatabase is created here only when at least one filter exists. It renders
                // the filter text and fills whereClause through the ref argument.
                sQuery.Append(DatabaseFactory.Create().ConstructSQLQueryWhereClause(where, ref whereClause));
            }
            // Returns one dictionary per position and job-level row, keyed PositionID, JobID,
            // Position, JobLevel and JobDescription.
            List<Dictionary<string, object>> items = dbaccess.ExecuteToDictionary(whereClause, ref parameter, sQuery.ToString(), ref errMsg);
            return items;
        }

        /// <summary>
        /// Returns the qualification requirements for one job. _params is taken as a single Job ID,
        /// not as a filter string. Each published vacant position of that job in effect today
        /// yields one row per PHROM0008 requirement with ObjectClass 'J' and QualType '0001', plus
        /// the qualification description from PHROM0001 objects of class 'Q'.
        /// </summary>
        public List<Dictionary<string, object>> GetAllJobReq(string _params)
        {
            // SQL Server hint, dropped for any other configured database type.
            string withNoLock = " WITH (nolock)";
            DataConfigSection section = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            string type = section.DatabaseType.ToString();
            if (type != "SQLServer")
            {
                withNoLock = "";
            }
            string errMsg = string.Empty;
            StringBuilder sQuery = new StringBuilder();
            // Today's date, limiting positions and requirement rows to those in effect today.
            string d1 = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            // There is no outer derived table and no filter is appended, so callers cannot narrow
            // this result further. _params passes through EscapeSqlValue before it is quoted, so a
            // job ID O'X is written as 'O''X'. Because the requirement joins are LEFT JOINs, a
            // position whose job has no matching requirement still returns one row, with NULL
            // Sequence and ObjectDescription.
            string mainQuery = @" SELECT  p.ObjectID AS PositionID,
                                            p.Job AS JobID ,
                                            req.Sequence ,
                                            des_q.ObjectDescription
                                    FROM    PHROM0006 AS p" + withNoLock + @"
                                            LEFT JOIN PHROM0001 AS des_p " + withNoLock + @"ON p.ObjectID = des_p.ObjectID
                                                            AND des_p.ObjectClass = 'P'
                                            LEFT JOIN PHROM0008 AS req ON req.ObjectID = p.Job
                                                          AND req.StartDate <= '" + d1 + @"'
                                                          AND req.EndDate >= '" + d1 + @"'
                                                          AND req.ObjectClass = 'J'
                                                          AND req.QualType = '0001'
                                            LEFT JOIN PHROM0001 AS des_q ON req.RelationshipObject = des_q.ObjectID
                                                           AND des_q.ObjectClass = 'Q'
                                    WHERE   p.VacancyStatus = 'V'
                                            AND p.Job = '" + EscapeSqlValue(_params) + @"'
                                            AND p.RecPublish = '1'
                                            AND p.StartDate <= '" + d1 + @"'
                                            AND p.EndDate >= '" + d1 + "'";
            DbParameter[] whereClause = new DbParameter[]
            {
            };
            DbParameter[] parameter = new DbParameter[]
            {
            };
            // Only the configured DbAccess is needed here, because no filter text has to be
            // rendered.
            DbAccess dbaccess = new DbAccess(section.DatabaseType, section.Server, section.Database, section.User, section.Password);
            sQuery.Append(mainQuery);
            // whereClause stays empty because the query text carries every value inline.
            List<Dictionary<string, object>> items = dbaccess.ExecuteToDictionary(whereClause, ref parameter, sQuery.ToString(), ref errMsg);
            return items;
        }

        /// <summary>
        /// Returns payroll result lines. Each PHRPYTR0300 header is joined to its PHRPYTR0301
        /// wage-type lines and the matching PHRPYTR0301CUM cumulative amount, with the employee
        /// name and descriptions of company, area, office, payroll group, area, class, grade and
        /// wage type. Filters in param apply to the outer alias tbl, so they use names such as
        /// EmployeeID, PayPeriodYear or WageType.
        /// </summary>
        public List<Dictionary<string, object>> DataSetPayrollResult(string param)
        {
            IDatabase db = DatabaseFactory.Create();
            string errMsg = string.Empty;
            StringBuilder sQuery = new StringBuilder();
            string query = string.Empty;

            // The same configuration section supplies both the connection for dbaccess and the
            // database type text below.
            DataConfigSection section = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbaccess = new DbAccess(section.DatabaseType, section.Server, section.Database, section.User, section.Password);
            string type = section.DatabaseType.ToString();
            string withNoLock = "";
            if (type == "SQLServer")
            {
                withNoLock = " WITH (NOLOCK) ";
            }

            // Parsed filter list. It is rendered only after the base query text is complete.
            List<WhereClause> where = DictionaryData.Instance.GetWhereClauseByString(param);

            var whereClause = new DbParameter[]{

            };
            var parameter = new DbParameter[]
            {
            };

            // Today's date, used to pick the personnel record and every lookup description valid
            // today.
            string d1 = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);


            // Header and line tables must agree on employee, pay period and run period, and the
            // cumulative table on wage type as well. A line without a cumulative row is dropped by
            // the INNER JOIN. The INNER JOIN to PHRPA0001 also drops employees without a record in
            // effect today. Lookups are LEFT JOINs limited to rows valid on d1, so descriptions
            // are those valid today, whatever the pay period. An expired code gives NULL rather
            // than losing the line.
            query = string.Format(@" SELECT * FROM (SELECT  t300.EmployeeID ,
		                                                        md1.FullName ,
                                                                t300.PayPeriodMonth ,
                                                                t300.PayPeriodYear ,
                                                                t300.RunPeriodMonth ,
                                                                t300.RunPeriodYear ,
                                                                t300.CompanyID ,
                                                                comp.CompanyDescription ,
                                                                t300.CostCenter ,
                                                                t300.EmployeeArea ,
                                                                area.EmployeeAreaDescription ,
                                                                t300.EmployeeOffice ,
                                                                office.EmployeeOfficeDesc ,
                                                                t300.EmployeeStatus ,
                                                                t300.EmployeeType ,
                                                                t300.EmployeeSubType ,
                                                                t300.PayrollGroup ,
                                                                pygrp.PayrollGroupDescription ,
                                                                t300.PayrollArea ,
                                                                pyarea.PayrollAreaDescription ,
                                                                t300.PayrollClass ,
                                                                pyclass.PayrollClassDescription ,
                                                                t300.PayrollGrade ,
                                                                pygrd.PayrollGradeDescription ,
                                                                t300.PayrollCurrency ,
                                                                t301.WageType ,
                                                                wt.WTDefinitionDesc ,
                                                                t301.Number ,
                                                                t301.Rate ,
                                                                t301.Amount ,
                                                                t301cum.Amount AS CummulativeAmount ,
                                                                t301.Currency
                                                        FROM    PHRPYTR0300 t300
                                                                INNER JOIN PHRPYTR0301 t301 ON t300.EmployeeID = t301.EmployeeID
                                                                                               AND t300.PayPeriodMonth = t301.PayPeriodMonth
                                                                                               AND t300.PayPeriodYear = t301.PayPeriodYear
                                                                                               AND t300.RunPeriodMonth = t301.RunPeriodMonth
                                                                                               AND t300.RunPeriodYear = t301.RunPeriodYear
                                                                INNER JOIN PHRPYTR0301CUM t301cum ON t301cum.EmployeeID = t301.EmployeeID
                                                                                               AND t301cum.PayPeriodMonth = t301.PayPeriodMonth
                                                                                               AND t301cum.PayPeriodYear = t301.PayPeriodYear
                                                                                               AND t301cum.RunPeriodMonth = t301.RunPeriodMonth
                                                                                               AND t301cum.RunPeriodYear = t301.RunPeriodYear
                                                                                               AND t301cum.WageType = t301.WageType
                                                                INNER JOIN PHRPA0001 md1 ON t300.EmployeeID = md1.EmployeeID
                                                                                            AND md1.StartDate <= '{0}'
                                                                                            AND md1.EndDate >= '{0}'
                                                                LEFT JOIN PCMEPCOMPID comp ON t300.CompanyID = comp.CompanyID
                                                                                              AND comp.StartDate <= '{0}'
                                                                                              AND comp.EndDate >= '{0}'
                                                                LEFT JOIN PCMEPEMPAREA area ON t300.EmployeeArea = area.EmployeeArea
                                                                                               AND t300.CompanyID = area.CompanyID
                                                                                               AND area.StartDate <= '{0}'
                                                                                               AND area.EndDate >= '{0}'
                                                                LEFT JOIN PCMEPEMPOFF office ON t300.EmployeeOffice = office.EmployeeOffice
                                                                                                AND t300.EmployeeArea = office.EmployeeArea
                                                                                                AND office.StartDate <= '{0}'
                                                                                                AND office.EndDate >= '{0}'
                                                                LEFT JOIN PHRPYTAXOFF tax ON office.TaxOffice = tax.TaxOffice
                                                                                                AND tax.StartDate <= '{0}'
                                                                                                AND tax.EndDate >= '{0}'
                                                                LEFT JOIN PHRPYPGRUP pygrp ON t300.PayrollGroup = pygrp.PayrollGroup
                                                                                            AND pygrp.StartDate <= '{0}'
                                                                                            AND pygrp.EndDate >= '{0}'
                                                                LEFT JOIN PHRPYPAREA pyarea ON t300.PayrollArea = pyarea.PayrollArea
                                                                                            AND pyarea.StartDate <= '{0}'
                                                                                            AND pyarea.EndDate >= '{0}'
                                                                LEFT JOIN PHRPYPCLASS pyclass ON t300.PayrollClass = pyclass.PayrollClass 
                                                                                           AND pyclass.StartDate <= '{0}' 
                                                                                           AND pyclass.EndDate >= '{0}'
                                                                LEFT JOIN PHRPYPGRAD pygrd ON t300.PayrollGrade = pygrd.PayrollGrade
                                                                                            AND pygrd.StartDate <= '{0}'
                                                                                            AND pygrd.EndDate >= '{0}'
                                                                LEFT JOIN PHRPYCU0300 wt ON t301.WageType = wt.WageTypeDefinition
                                                                                            AND wt.StartDate <= '{0}'
                                                                                            AND wt.EndDate >= '{0}'
                                                        ) AS tbl ", d1);
            // Renders the filter text and fills whereClause. The text is appended only when
            // filters exist.
            string mainQuery = db.ConstructSQLQueryWhereClause(where, ref whereClause);
            sQuery.Append(query);
            if (where.Count > 0)
            {
                sQuery.Append(mainQuery);
            }
            // Returns one dictionary per wage-type line that has a cumulative row.
            List<Dictionary<string, object>> items = dbaccess.ExecuteToDictionary(whereClause, ref parameter, sQuery.ToString(), ref errMsg);
            return items;
        }

        /// <summary>
        /// Returns the field layout of a workflow business process's data. Each PCMWFDEFBIZDATA
        /// field is joined to its table body entry and its SDATATABLEFIELD settings, with header
        /// and screen captions in the language named by the first entry of _params. Rows are
        /// ordered by Sequence, then FieldName.
        /// </summary>
        public List<Dictionary<string, object>> DataSetStructureWF(string _params)
        {
            // Replaced by the query result below. The empty list is returned only if that
            // assignment is never reached.
            List<Dictionary<string, object>> item = new List<Dictionary<string, object>>();

            DataConfigSection section = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbaccess = new DbAccess(section.DatabaseType, section.Server, section.Database, section.User, section.Password);
            string type = section.DatabaseType.ToString();
            string withNoLock = "";
            if (type == "SQLServer")
            {
                // The hint goes into the {0} slot after every table alias of the query.
                withNoLock = " WITH (NOLOCK) ";
            }
            string query = string.Empty;
            string err = string.Empty;
            string bindWhereClause = string.Empty;
            string valueOfFirstParam = string.Empty;
            // the first entry is the language of the captions (ref.LangId), the others filter the rows
            List<WhereClause> paramsin = DictionaryData.Instance.GetWhereClauseByString(_params);
            // At least one parsed entry is required: an empty list makes paramsin[0] throw
            // ArgumentOutOfRangeException. The value is later bound as the @LangId parameter
            // instead of being written into the SQL.
            valueOfFirstParam = paramsin[0].TargetValue.ToString();
            // Removing the language entry before the filter is rendered keeps it from becoming a
            // WHERE condition on the result columns.
            paramsin.RemoveAt(0);
            var whereClause = new DbParameter[]
            {
            };
            var parameter = new DbParameter[]
            {
            };
            // Filter text for the remaining entries. It fills {1} after the derived table alias
            // and before ORDER BY, so filters name output columns such as BizProcessID or TaskID.
            bindWhereClause = DatabaseFactory.Create().ConstructSQLQueryWhereClause(paramsin, ref whereClause);
            // Added after the ref call, so @LangId is in the final array whatever that call handed
            // back. For a language value EN followed by one BizProcessID filter, the array holds
            // that filter's parameters followed by @LangId = EN.
            whereClause = whereClause.Concat(new[] { new DbParameter { Name = "@LangId", Value = valueOfFirstParam } }).ToArray();
            // ISNULL falls back to the raw FieldName when no caption row exists in that language
            // or the caption is NULL. The body is matched on both BizProcessID and table name, so
            // a table used by another process does not bring in that process's settings. ORDER BY
            // comes after the filter so it ends the statement.
            query = string.Format(@" SELECT * FROM ( SELECT  bd.BizProcessID ,
                                                 tb.BizFlowID ,
                                                 bd.TaskID ,
                                                 st.TableName ,
                                                 tb.Type ,
                                                 st.FieldName ,
                                                 ISNULL(ref.HeaderTitle, st.FieldName) AS HeaderTitle ,
                                                 ISNULL(ref.ScreenCaption, st.FieldName) AS ScreenCaption ,
                                                 st.DataRef ,
                                                 st.DataType ,
                                                 st.Length ,
                                                 st.Prec ,
                                                 st.Scale ,
                                                 st.Sequence ,
                                                 st.ColumnNo ,
                                                 st.TableRef ,
                                                 st.FixedValue ,
                                                 st.SearchType ,
                                                 st.FormatRef ,
                                                 st.DefaultValue ,
                                                 st.SelectFunction,
                                                 st.ParamCombo ,
                                                 st.TriggerCombo ,
												 bd.IsReadOnly,
                                                 bd.IsRequired,
                                                 bd.IsVisible
                                       FROM      PCMWFDEFBIZDATA bd {0}
                                                 INNER JOIN PCMWFDEFTABLEBODY tb {0} ON bd.BizProcessID = tb.BizProcessID
                                                                               AND bd.TableReference = tb.TableName
                                                 INNER JOIN SDATATABLEFIELD st {0} ON st.TableName = bd.TableReference
                                                                              AND st.FieldName = bd.FieldID
                                                 LEFT JOIN SDATAFIELDREFTXT ref {0} ON st.DataRef = ref.FieldName
                                                                              AND ref.LangId = @LangId
                                     ) AS tbl 
                                {1} ORDER BY Sequence , FieldName ", withNoLock, bindWhereClause);
            // err is passed by ref, but only the ordered rows are returned.
            item = dbaccess.ExecuteToDictionary(whereClause, ref parameter, query, ref err);
            return item;
        }

        /// <summary>
        /// Returns the distinct workflow table body entries, each paired with every TaskID whose
        /// business data refers to that table. TableTxt carries the plain table name and TableName
        /// a display text. Filters on TableName therefore compare against the display text, while
        /// TableTxt matches the plain name.
        /// </summary>
        public List<Dictionary<string, object>> PDSWFTABLETASK(string _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<Dictionary<string, object>> item = new List<Dictionary<string, object>>();

            DataConfigSection section = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbaccess = new DbAccess(section.DatabaseType, section.Server, section.Database, section.User, section.Password);
            string type = section.DatabaseType.ToString();
            string withNoLock = "";
            // Hint for SQL Server, inserted into both {0} slots of the query.
            if (type == "SQLServer")
            {
                withNoLock = " WITH (NOLOCK) ";
            }

            StringBuilder sQuery = new StringBuilder();
            string query = string.Empty;
            string err = string.Empty;

            List<WhereClause> where = new List<WhereClause>();
            where = DictionaryData.Instance.GetWhereClauseByString(_params);

            var whereClause = new DbParameter[]
            {
            };
            var parameter = new DbParameter[]
            {
            };

            // The display text joins TableName and Title, so table PX with title Main becomes 'PX
            // ( Title : Main)'. Under SQL Server's default concatenation rules, a NULL Title makes
            // the whole display text NULL. The join uses only the table name, so a table body row
            // appears once per distinct TaskID that references the table.
            query = string.Format(@" SELECT  *
                                FROM    ( SELECT DISTINCT
                                                  a.BizFlowID ,
                                                         a.TableName AS TableTxt,
                                                          a.TableName + ' ( Title : ' + a.Title + ')'  AS  TableName,
                                                          a.Title ,
                                                          a.Sequence ,
                                                          b.TaskID
                                          FROM      PCMWFDEFTABLEBODY a {0}
                                                    INNER JOIN PCMWFDEFBIZDATA b {0} ON a.TableName = b.TableReference
                                        ) AS t ", withNoLock);
            // Rendered in every case but appended only when filters were parsed.
            string mainQuery = db.ConstructSQLQueryWhereClause(where, ref whereClause);
            sQuery.Append(query);
            if (where.Count > 0)
            {
                sQuery.Append(mainQuery);
            }
            // Returns one dictionary per distinct body entry and task pair.
            item = dbaccess.ExecuteToDictionary(whereClause, ref parameter, sQuery.ToString(), ref err);
            return item;
        }

        /// <summary>
        /// Returns PCMWFDEFTABLEBODY rows filtered by _params and sorted by Sequence ascending.
        /// There is no derived table, so the filter text sits directly after the table name and
        /// hint, and filters name the table's own columns.
        /// </summary>
        public List<Dictionary<string, object>> PDSWFDEFTABLEBODY(string _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> where = DictionaryData.Instance.GetWhereClauseByString(_params);
            List<Dictionary<string, object>> item = new List<Dictionary<string, object>>();

            DataConfigSection section = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbaccess = new DbAccess(section.DatabaseType, section.Server, section.Database, section.User, section.Password);
            string type = section.DatabaseType.ToString();
            string withNoLock = "";
            // Hint for SQL Server, placed between the table name and the filter text.
            if (type == "SQLServer")
            {
                withNoLock = " WITH (NOLOCK) ";
            }
            StringBuilder sQuery = new StringBuilder();
            string query = string.Empty;
            string err = string.Empty;

            var whereClause = new DbParameter[]
            {
            };
            var parameter = new DbParameter[]
            {
            };

            // {1} receives the rendered filter even when no filters were parsed. ORDER BY follows
            // it so it ends the statement.
            query = string.Format(@" SELECT  *
                                FROM   PCMWFDEFTABLEBODY {0} {1} ORDER BY Sequence ASC ", withNoLock, db.ConstructSQLQueryWhereClause(where, ref whereClause));
            // Returns every column of each matching row.
            item = dbaccess.ExecuteToDictionary(whereClause, ref parameter, query, ref err);
            return item;
        }

        /// <summary>
        /// Returns training attendance records in effect today. Each PHROM0036 attendance is joined
        /// to its PHROM0035 training instance with Status 'S', to the instance's PHROM0002 relation
        /// from class DE to a DT object with RelationshipDirectory 'B', and to descriptions of both
        /// objects. Filters apply to the outer alias tbl, on columns such as EmployeeID or
        /// TrainingType.
        /// </summary>
        public List<Dictionary<string, object>> PDSTR0001(string _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<Dictionary<string, object>> items = new List<Dictionary<string, object>>();

            DataConfigSection section = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbaccess = new DbAccess(section.DatabaseType, section.Server, section.Database, section.User, section.Password);
            string type = section.DatabaseType.ToString();
            string withNoLock = "";
            // Hint for SQL Server, used for the four joined tables through {0}.
            if (type == "SQLServer")
            {
                withNoLock = " WITH (NOLOCK) ";
            }
            StringBuilder sQuery = new StringBuilder();
            string query = string.Empty;
            string err = string.Empty;

            List<WhereClause> where = new List<WhereClause>();
            where = DictionaryData.Instance.GetWhereClauseByString(_params);

            var whereClause = new DbParameter[]
            {
            };
            var parameter = new DbParameter[]
            {
            };

            // Today's date, filling {1} in every date condition.
            string d1 = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);

            // Every table is limited to rows whose StartDate..EndDate covers today. de_des and
            // dt_des are LEFT JOINs, but the WHERE clause tests their ObjectClass and dates, so a
            // row lacking either description is dropped as with an inner join. TrainingType comes
            // from the related DT object and TrainingEvent from the DE object itself.
            query = string.Format(@" SELECT  *
                                FROM    ( SELECT DISTINCT 
                                                      att.EmployeeID ,
                                                      att.StartDate ,
                                                      att.EndDate ,
                                                      dt_des.ObjectDescription AS TrainingType ,
                                                      de_des.ObjectDescription AS TrainingEvent ,
                                                      ti.Status ,
                                                      att.Notes
                                          FROM      PHROM0036 AS att
                                                    INNER JOIN PHROM0035 AS ti {0} ON att.ObjectID = ti.ObjectID
                                                    INNER JOIN PHROM0002 AS o2 {0} ON o2.ObjectID = ti.ObjectID
                                                    LEFT JOIN PHROM0001 AS de_des {0} ON de_des.ObjectID = o2.ObjectID
                                                    LEFT JOIN PHROM0001 AS dt_des {0} ON dt_des.ObjectID = o2.RelationshipObject
                                          WHERE     o2.ObjectClass = 'DE'
                                                    AND o2.RelationshipDirectory = 'B'
                                                    AND o2.RelationshipClass = 'DT'
                                                    AND o2.StartDate <= '{1}'
                                                    AND o2.EndDate >= '{1}'
                                                    AND de_des.ObjectClass = 'DE'
                                                    AND de_des.StartDate <= '{1}'
                                                    AND de_des.EndDate >= '{1}'
                                                    AND dt_des.ObjectClass = 'DT'
                                                    AND dt_des.StartDate <= '{1}'
                                                    AND dt_des.EndDate >= '{1}'
                                                    AND ti.Status = 'S'
                                                    AND ti.StartDate <= '{1}'
                                                    AND ti.EndDate >= '{1}'
                                                    AND att.StartDate <= '{1}'
                                                    AND att.EndDate >= '{1}'
                                        ) AS tbl", withNoLock, d1);
            // Renders the filter text, appended only when filters exist.
            string mainQuery = db.ConstructSQLQueryWhereClause(where, ref whereClause);
            sQuery.Append(query);
            if (where.Count > 0)
            {
                sQuery.Append(mainQuery);
            }
            items = dbaccess.ExecuteToDictionary(whereClause, ref parameter, sQuery.ToString(), ref err);
            return items;
        }

        /// <summary>
        /// Lists employees in PHRPA0015 that have no suser row yet, with the data needed to create
        /// their accounts. This includes the user name, role, license and client from
        /// SUSERGENERALDATA when present, picture, full name, and a Password expression built from
        /// the columns named in _params. Only employees with PHRPA0002 status '01' and a PHRPA0001
        /// record in effect today are returned.
        /// </summary>
        public List<Dictionary<string, object>> SGENERATEUSER(string _params)
        {
            // the fields of the password, each taken as a column name: md1.BirthDate gives [md1].[BirthDate]
            var fields = string.Join(",", _params.Split(',').Select(x => string.Join(".", x.Split('.').Select(y => "[" + y.Trim().Replace("]", "]]") + "]"))));
            // Password expression for non-SQL-Server databases. CONCAT joins the bracketed
            // columns, so md1.BirthDate, md15.EmployeeID becomes
            // CONCAT([md1].[BirthDate],[md15].[EmployeeID]). Each name part is trimmed and any ]
            // inside it is doubled before bracketing.
            var param = "CONCAT(" + fields + ")";
            IDatabase db = DatabaseFactory.Create();
            List<Dictionary<string, object>> item = new List<Dictionary<string, object>>();

            DataConfigSection section = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbaccess = new DbAccess(section.DatabaseType, section.Server, section.Database, section.User, section.Password);
            string type = section.DatabaseType.ToString();
            string withNoLock = "";

            // SQL Server gets the hint and a different way of joining the password columns.
            if (type == "SQLServer")
            {
                withNoLock = " WITH (NOLOCK) ";
                // The comma list becomes a + chain, so [md1].[BirthDate]+[md15].[EmployeeID].
                // Replace swaps every comma in fields, including any inside a bracketed name. With
                // +, one NULL column makes the whole Password NULL, whereas CONCAT treats NULL as
                // empty.
                param = fields.Replace(',', '+');
            }

            // Checked after the SQL Server branch, so the fixed literal wins for every database
            // type. The split above still runs on the word default, and its result is discarded
            // here.
            if (_params == "default")
            {
                param = "'DEFAULT_PASSWORD'";
            }

            StringBuilder sQuery = new StringBuilder();
            string query = string.Empty;
            string err = string.Empty;
            // Fallback role, used when no active configuration row supplies one.
            string role = "HR";
            
            List<WhereClause> where = new List<WhereClause>();
            where.Add(new WhereClause() { FieldName = "ConfigName", Operator = WhereClauseOperator.Equal, TargetValue = "SYSGUSERROLE" });
            where.Add(new WhereClause() { FieldName = "Active", Operator = WhereClauseOperator.Equal, TargetValue = "1" });

            // Reads PCMEPAPPCONFIG rows with ConfigName SYSGUSERROLE and Active '1'. Only the
            // first returned row is used, and its Value column becomes the role.
            Dictionary<string, object> _dic = db.GetData("PCMEPAPPCONFIG", where).FirstOrDefault();
            if (_dic != null)
            {
                role = _dic["Value"].ToString();
            }
            where.Clear();

            var whereClause = new DbParameter[]
            {
            };
            var parameter = new DbParameter[]
            {
            };
            var d1 = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);


            // {0} is today's date, {1} the hint, {2} the Password expression and {3} the role,
            // placed inside quotes as the Roles column. The LEFT JOIN keeps employees without a
            // SUSERGENERALDATA row, leaving UserEmployee, UserLicenseCode and ClientID NULL. NOT
            // IN compares EmployeeID with suser.UserName. Under default ANSI_NULLS, a single NULL
            // UserName makes NOT IN filter out every row.
            query = string.Format(@"SELECT DISTINCT md15.EmployeeID , md15.EmployeeID AS UserName, 'HR' AS UserType, '1' AS AuthType, '{3}'  AS Roles, u.EmployeeID AS UserEmployee , u.UserLicenseCode, u.ClientID, md1.Picture, md1.FullName, {2} AS Password FROM    dbo.PHRPA0015 AS md15
        LEFT JOIN dbo.SUSERGENERALDATA AS u {1}ON md15.EmployeeID = u.EmployeeID
        INNER JOIN dbo.PHRPA0002 AS md2 {1} ON md15.EmployeeID = md2.EmployeeID
                                           AND md2.EmployeeStatus = '01'
                                           AND md2.EndDate >= '{0}'
                                           AND md2.StartDate <= '{0}'
        INNER JOIN dbo.PHRPA0001 AS md1 {1} ON md15.EmployeeID = md1.EmployeeID
                                           AND md1.EndDate >= '{0}'
                                           AND md1.StartDate <= '{0}'
              WHERE   md15.EmployeeID NOT IN ( SELECT UserName
                                FROM   suser )", d1, withNoLock, param, role);
            // where was cleared after the role lookup, so its Count is 0 and this filter text is
            // not appended. Callers cannot narrow this list.
            string query_data = db.ConstructSQLQueryWhereClause(where, ref whereClause);
            sQuery.Append(query);
            if (where.Count > 0)
            {
                sQuery.Append(query_data);
            }
            // Returns one dictionary per employee who has no user yet.
            item = dbaccess.ExecuteToDictionary(whereClause, ref parameter, sQuery.ToString(), ref err);
            return item;
        }

       

        /// <summary>
        /// Returns the open workflow inbox of the user named by the Token entry in _params. It
        /// lists run steps whose PIC entry is not yet executed and is assigned to the user's user
        /// ID, employee ID, current position or one of their approver groups, excluding steps of
        /// FlowType '900'. Without a usable token it returns an empty list. The remaining entries
        /// filter the INBOX result, which is sorted by RegID descending.
        /// </summary>
        public List<Dictionary<string, object>> PDSWFINBOX0002(string _params)
        {
            IDatabase db = DatabaseFactory.Create();
            DataConfigSection section = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbaccess = new DbAccess(section.DatabaseType, section.Server, section.Database, section.User, section.Password);
            List<Dictionary<string, object>> item = new List<Dictionary<string, object>>();
            string d1 = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            // Written into every row's leave column: 'Y' when the user has a PHRPA0018 record
            // covering today, otherwise 'N'.
            string isDelegated = "N";
            string err = string.Empty;
            // Supplies GetUserLogin, which turns the token's login data into a WfUserLogin.
            IWorkFlow wfDb = new WorkFlowImplementation();
            // Supplies GetPositionOfEmp for the position branch of the PIC condition.
            WorkFlowInbox wfInboxDb = new WorkFlowInbox();

            string token = string.Empty;
            // Receives _params with the token entry cut out. It is parsed later as the filter on
            // the INBOX result.
            var strWhereEmpId = "";
            // Splits on commas and drops empty pieces. Any entry that contains Token anywhere is
            // treated as the token entry. With several such entries, the last one wins.
            string[] allParams = _params.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            for (var i = 0; i < allParams.Length; i++)
            {
                if (allParams[i].Contains("Token"))
                {
                    var tokenTemp = allParams[i];
                    // Removes the token entry's text but leaves its separating comma, so
                    // EmployeeID[=]E1,Token[=]abc becomes EmployeeID[=]E1, as the filter string.
                    strWhereEmpId = _params.Replace(tokenTemp, "");
                    // The operator is the text between the first [ and the first ]. An entry with
                    // no ], or with ] before [, makes Substring throw ArgumentOutOfRangeException.
                    int start = tokenTemp.IndexOf("[") + 1;
                    int end = tokenTemp.IndexOf("]");
                    string filterOperator = tokenTemp.Substring(start, end - start);

                    // Splitting on the bracketed operator leaves the field name and the value:
                    // Token[=]abc yields Token and abc, so token becomes abc. Any other number of
                    // pieces, for example an empty value or a value containing the same operator,
                    // leaves token unset.
                    var splitToken = tokenTemp.Split(new string[] { "[" + filterOperator + "]" }, StringSplitOptions.RemoveEmptyEntries);
                    if (splitToken.Length == 2)
                    {
                        token = splitToken[1];
                    }
                }
            }
            // Stops before any database work when no token was found. The caller gets an empty
            // list, not an error.
            if (String.IsNullOrWhiteSpace(token))
            {
                return item;
            }
            UserData UserLoginData = UserData.GetByToken(token);
            // The token passes through UserData.GetByToken and GetUserLogin. The resulting user_id
            // and emp_id drive every condition below.
            WfUserLogin currentUser = wfDb.GetUserLogin(UserLoginData);
            List<WhereClause> whereRoles = new List<WhereClause>();
            whereRoles.Add(new WhereClause() { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = currentUser.emp_id });
            // Each PCMWFCUSTGRUPAPPR row for the employee contributes its RoleID as an approver
            // group. Every group becomes one extra OR branch in the PIC condition.
            var roles = db.GetData("PCMWFCUSTGRUPAPPR", whereRoles);
            List<string> strRoles = new List<string>();
            foreach (Dictionary<string, object> row in roles)
            {
                strRoles.Add(row["RoleID"].ToString());
            }

            // A blank or null position leaves the position branch out of the query.
            string posID = wfInboxDb.GetPositionOfEmp(currentUser.emp_id);
            // The same list is reused for the delegation check, so the role condition is removed
            // first.
            whereRoles.Clear();
            whereRoles.Add(new WhereClause() { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = currentUser.emp_id });
            whereRoles.Add(new WhereClause() { FieldName = "StartDate", Operator = WhereClauseOperator.LessThanOrEqual, TargetValue = d1 });
            whereRoles.Add(new WhereClause() { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterThanOrEqual, TargetValue = d1 });
            // Any PHRPA0018 row for the employee with StartDate <= today <= EndDate marks the user
            // as delegated.
            var checkIsDelegated = db.GetData("PHRPA0018", whereRoles);

            if (checkIsDelegated.Count() > 0)
            {
                isDelegated = "Y";
            }
            StringBuilder sQuery = new StringBuilder();

            // Wraps the query in a common table expression named INBOX, so the appended filter and
            // ORDER BY can use its output columns such as RegID or BizFlowName.
            sQuery.Append(" WITH INBOX ");
            sQuery.Append("      AS ( SELECT   * ");
            sQuery.Append("                     FROM ( SELECT DISTINCT ");
            sQuery.Append("                                   runmain.CreateDate , ");
            sQuery.Append("                                   runmain.ChangeDate , ");
            sQuery.Append("                                   runmain.BizProcID , ");
            sQuery.Append("                                   defproc.BizProcessName , ");
            sQuery.Append("                                   runpic.RegID , ");
            sQuery.Append("                                   runtask.TaskIDRun , ");
            sQuery.Append("                                   runtask.BizFlowIDRun AS BizFlowID , ");
            // Scalar subqueries with TOP (1) return a single flow name here and a single task name
            // below. Repeated definitions in those lookup tables therefore do not multiply inbox
            // rows.
            sQuery.Append("                                  ( SELECT TOP ( 1 ) ");
            sQuery.Append("                                           defwf.BizFlowName ");
            sQuery.Append("                                      FROM PCMWFDEFBIZFLOW AS defwf WITH ( NOLOCK ) ");
            sQuery.Append("                                     WHERE defwf.BizFlowID = runtask.BizFlowIDRun ");
            sQuery.Append("                                       AND defwf.Active = '1' ");
            sQuery.Append("                                   ) AS BizFlowName , ");
            sQuery.Append("                                   runtask.Sequence , ");
            sQuery.Append("                                   runmain.EmpIDCreate AS RequesterID , ");
            sQuery.Append("                                   runmain.EmpIDCreate + ' - ' ");
            sQuery.Append("                                   + ( SELECT TOP ( 1 ) ");
            sQuery.Append("                                              p.FullName ");
            sQuery.Append("                                         FROM PHRPA0001 AS p WITH ( NOLOCK ) ");
            sQuery.AppendFormat("                                  WHERE p.StartDate <= {0} ", d1);
            sQuery.AppendFormat("                                    AND p.EndDate >= {0} ", d1);
            sQuery.Append("                                          AND EmployeeID = runmain.EmpIDCreate ");
            sQuery.Append("                                   ) AS RequesterIDName , ");
            sQuery.Append("                                   runmain.EmpIDAs AS OnBehalf , ");
            sQuery.Append("                                   runmain.EmpIDAs + ' - ' + pers.FullName AS OnBehalfName , ");
            sQuery.Append("                                   ( SELECT TOP ( 1 ) ");
            sQuery.Append("                                            deftask.TaskName ");
            sQuery.Append("                                      FROM  PCMWFDEFTASK AS deftask WITH ( NOLOCK ) ");
            sQuery.Append("                                     WHERE  deftask.TaskID = runtask.TaskIDRun ");
            sQuery.Append("                                        AND deftask.BizFlowID = runtask.BizFlowIDRun ");
            sQuery.Append("                                        AND deftask.Active = '1' ");
            sQuery.Append("                                   ) AS TaskName , ");
            sQuery.Append("                                   runpic.PICUser AS PIC , ");
            sQuery.Append("                                   runmain.Description , ");
            sQuery.Append("                                   runmain.Subject , ");
            // LastAction, LastActionPIC and LastActionDate all read the run task with FlowType
            // '200' or '400' and the highest Sequence for the registration. A registration without
            // such a task gets NULL in all three.
            sQuery.Append("                                   ( SELECT TOP ( 1 ) ( SELECT TaskName ");
            sQuery.Append("                                                       FROM  PCMWFDEFTASK ");
            sQuery.Append("                                                       WHERE BizFlowID = a.BizFlowID ");
            sQuery.Append("                                                       AND TaskID = a.TaskID ) ");
            sQuery.Append("                                   FROM PCMWFRUNTASK a ");
            sQuery.Append("                                   WHERE RegID = runmain.RegID ");
            sQuery.Append("                                   AND a.FlowType IN ( '200', '400' ) ");
            sQuery.Append("                                   ORDER BY  a.Sequence DESC ");
            sQuery.Append("                                   ) AS LastAction , ");
            sQuery.Append("                                   ( SELECT TOP ( 1 ) ");
            sQuery.Append("                                           ExecuteUser ");
            sQuery.Append("                                       FROM PCMWFRUNTASK a ");
            sQuery.Append("                                       WHERE RegID = runmain.RegID ");
            sQuery.Append("                                       AND a.FlowType IN ( '200', '400' )");
            sQuery.Append("                                       ORDER BY  a.Sequence DESC ");
            sQuery.Append("                                   ) AS LastActionPIC , ");
            sQuery.Append("                                   ( SELECT TOP ( 1 ) ");
            // LastActionDate takes ExecuteDate when it is neither NULL nor empty, otherwise
            // InboundDate.
            sQuery.Append("                                           CASE WHEN ( ExecuteDate IS NOT NULL ");
            sQuery.Append("                                                       AND ExecuteDate <> '' ");
            sQuery.Append("                                                   ) THEN ExecuteDate ");
            sQuery.Append("                                               ELSE InboundDate ");
            sQuery.Append("                                           END ");
            sQuery.Append("                                       FROM PCMWFRUNTASK a ");
            sQuery.Append("                                   WHERE RegID = runmain.RegID ");
            sQuery.Append("                                   AND a.FlowType IN ( '200', '400' ) ");
            sQuery.Append("                                   ORDER BY  a.Sequence DESC ");
            sQuery.Append("                                   ) AS LastActionDate , ");
            // StartDate and EndDate both hold the first eight characters of the registration's
            // CreateDate. A StartDate filter and an EndDate filter therefore compare against the
            // same creation text.
            sQuery.Append("                                   ( SELECT SUBSTRING(CreateDate, 1, 8) ");
            sQuery.Append("                                      FROM  PCMWFRUNMAIN ");
            sQuery.Append("                                     WHERE RegID = runmain.RegID ");
            sQuery.Append("                                   ) AS StartDate , ");
            sQuery.Append("                                   ( SELECT SUBSTRING(CreateDate, 1, 8) ");
            sQuery.Append("                                      FROM  PCMWFRUNMAIN ");
            sQuery.Append("                                     WHERE  RegID = runmain.RegID ");
            sQuery.Append("                                   ) AS EndDate , ");
            // The delegation flag is the same literal in every row of the result.
            sQuery.AppendFormat("                               '{0}' AS leave ", isDelegated);
            // Comma joins: the join conditions are in the WHERE clause below, next to the PIC
            // conditions.
            sQuery.Append("                      FROM PCMWFRUNPIC AS runpic WITH ( NOLOCK ) , ");
            sQuery.Append("                           PCMWFRUNMAIN AS runmain WITH ( NOLOCK ) , ");
            sQuery.Append("                           PCMWFRUNTASK AS runtask WITH ( NOLOCK ) , ");
            sQuery.Append("                           PHRPA0001 AS pers WITH ( NOLOCK ) , ");
            sQuery.Append("                           PCMWFDEFBIZPROC AS defproc WITH ( NOLOCK ) ");
            // A PIC entry counts as pending when IsExecute is '0' or NULL.
            sQuery.Append("                    WHERE  ( runpic.IsExecute = '0' ");
            sQuery.Append("                           OR runpic.IsExecute IS NULL ) ");
            // Each identity branch also requires its PIC column to be non-empty, so an empty user
            // ID or employee ID cannot match blank PIC columns. user_id and emp_id are quoted
            // after EscapeSqlValue doubles any apostrophes.
            sQuery.Append("                          AND ( ( runpic.PICUser != '' ");
            sQuery.AppendFormat("                          AND runpic.PICUser = '{0}' ) ", EscapeSqlValue(currentUser.user_id));
            sQuery.Append("                               OR ( runpic.PICEmpID != '' ");
            sQuery.AppendFormat("                        AND runpic.PICEmpID = '{0}' ) ", EscapeSqlValue(currentUser.emp_id));
            // Added only when a position is known, with the same non-empty guard as the other
            // branches.
            if (!string.IsNullOrWhiteSpace(posID))
            {
                sQuery.AppendFormat(" OR (runpic.PICPosition != '' AND runpic.PICPosition = '{0}' ) ", EscapeSqlValue(posID));
            }
            // One OR branch per approver group. With no groups, the condition ends after the user,
            // employee and position branches.
            foreach (string row in strRoles)
            {
                sQuery.AppendFormat(" OR (runpic.PICGroup != '' AND runpic.PICGroup = '{0}' ) ", EscapeSqlValue(row));
            }
            // Closes the OR group opened before the PICUser test, so the following AND conditions
            // apply to every branch.
            sQuery.Append("                           ) ");
            sQuery.Append("                         AND defproc.Active = '1' ");
            sQuery.Append("                         AND runtask.RegID = runpic.RegID ");
            sQuery.Append("                         AND runtask.Sequence = runpic.Sequence ");
            // pers supplies the on-behalf person's name. The date conditions below keep only the
            // record in effect today, so an on-behalf employee without such a record drops the
            // row.
            sQuery.Append("                         AND ( pers.EmployeeID = runmain.EmpIDAs ) ");
            sQuery.Append("                         AND runmain.RegID = runpic.RegID ");
            sQuery.AppendFormat("                   AND pers.StartDate <= {0} ", d1);
            sQuery.AppendFormat("                   AND pers.EndDate >= {0} ", d1);
            sQuery.Append("                         AND defproc.BizProcessID = runmain.BizprocID ");
            // A plain != would drop rows whose FlowType is NULL, since that comparison is unknown.
            // The ISNULL branch keeps NULL and empty FlowType rows in the inbox.
            sQuery.Append("                         AND ( runtask.FlowType != '900' ");
            sQuery.Append("                              OR ISNULL(runtask.FlowType, '') = '') ");
            sQuery.Append("           ) AS INBOX_DISTINCT ");
            sQuery.Append("   ) ");
            sQuery.Append(" SELECT * FROM INBOX ");
            var whereClause = new DbParameter[]
            {
            };
            var parameter = new DbParameter[]
            {
            };
            List<WhereClause> where = new List<WhereClause>();
            where = DictionaryData.Instance.GetWhereClauseByString(strWhereEmpId);
            // Renders the token-free remainder of _params as a filter on INBOX.
            string mainQuery = db.ConstructSQLQueryWhereClause(where, ref whereClause);
            if (where.Count > 0)
            {
                sQuery.Append(mainQuery);
            }
            // ORDER BY comes after the filter text so it ends the statement.
            sQuery.Append(" ORDER BY RegID DESC ");
            // Returns one dictionary per distinct pending step.
            item = dbaccess.ExecuteToDictionary(whereClause, ref parameter, sQuery.ToString(), ref err);
            return item;
        }

        public List<Dictionary<string, object>> PDSPA0013(string _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<WhereClause> where = DictionaryData.Instance.GetWhereClauseByString(_params);
            List<Dictionary<string, object>> item = new List<Dictionary<string, object>>();

            DataConfigSection section = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbaccess = new DbAccess(section.DatabaseType, section.Server, section.Database, section.User, section.Password);
            string type = section.DatabaseType.ToString();
            string withNoLock = "";
            if (type == "SQLServer")
            {
                withNoLock = " WITH (NOLOCK) ";
            }

            StringBuilder sQuery = new StringBuilder();
            string query = string.Empty;
            string err = string.Empty;
            var whereClause = new DbParameter[]
            {
            };
            var parameter = new DbParameter[]
            {
            };
            query = string.Format(@" SELECT  *
                                FROM   PCMEPMDLIST {0} {1} ORDER BY Sequence ASC ", withNoLock, db.ConstructSQLQueryWhereClause(where, ref whereClause));
            item = dbaccess.ExecuteToDictionary(whereClause, ref parameter, query, ref err);
            return item;
        }

        /// <summary>
        /// Returns the drafts visible to the token's user, as a union of two branches. The first
        /// holds pending PIC steps assigned to the user whose run task has FlowType '900'. The
        /// second holds registrations whose main record and first run task both have FlowType '900'
        /// and that involve the user as creator or on-behalf party. Token, role, position and
        /// delegation handling match PDSWFINBOX0002.
        /// </summary>
        public List<Dictionary<string, object>> PDSWFDRAFT0002(string _params)
        {
            IDatabase db = DatabaseFactory.Create();
            DataConfigSection section = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbaccess = new DbAccess(section.DatabaseType, section.Server, section.Database, section.User, section.Password);
            List<Dictionary<string, object>> item = new List<Dictionary<string, object>>();
            string d1 = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            string isDelegated = "N";
            string err = string.Empty;
            IWorkFlow wfDb = new WorkFlowImplementation();
            WorkFlowInbox wfInboxDb = new WorkFlowInbox();

            string token = string.Empty;
            var strWhereEmpId = "";
            // Same token extraction as the inbox: the entry containing Token is cut out of _params
            // for the filter string, and the text after its bracketed operator becomes the token.
            string[] allParams = _params.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            for (var i = 0; i < allParams.Length; i++)
            {
                if (allParams[i].Contains("Token"))
                {
                    var tokenTemp = allParams[i];
                    strWhereEmpId = _params.Replace(tokenTemp, "");
                    int start = tokenTemp.IndexOf("[") + 1;
                    int end = tokenTemp.IndexOf("]");
                    string filterOperator = tokenTemp.Substring(start, end - start);

                    var splitToken = tokenTemp.Split(new string[] { "[" + filterOperator + "]" }, StringSplitOptions.RemoveEmptyEntries);
                    if (splitToken.Length == 2)
                    {
                        token = splitToken[1];
                    }
                }
            }
            // No token means no database work and an empty result.
            if (String.IsNullOrWhiteSpace(token))
            {
                return item;
            }
            UserData UserLoginData = UserData.GetByToken(token);
            // user_id and emp_id from this login drive both branches of the union.
            WfUserLogin currentUser = wfDb.GetUserLogin(UserLoginData);

            List<WhereClause> whereRoles = new List<WhereClause>();
            whereRoles.Add(new WhereClause() { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = currentUser.emp_id });
            // Approver groups of the employee. Each adds one OR branch to the first branch's PIC
            // condition.
            var roles = db.GetData("PCMWFCUSTGRUPAPPR", whereRoles);
            List<string> strRoles = new List<string>();
            foreach (Dictionary<string, object> row in roles)
            {
                strRoles.Add(row["RoleID"].ToString());
            }

            string posID = wfInboxDb.GetPositionOfEmp(currentUser.emp_id);
            whereRoles.Clear();
            whereRoles.Add(new WhereClause() { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = currentUser.emp_id });
            whereRoles.Add(new WhereClause() { FieldName = "StartDate", Operator = WhereClauseOperator.LessThanOrEqual, TargetValue = d1 });
            whereRoles.Add(new WhereClause() { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterThanOrEqual, TargetValue = d1 });
            // Any PHRPA0018 record covering today sets the leave flag to 'Y' in every row.
            var checkIsDelegated = db.GetData("PHRPA0018", whereRoles);

            if (checkIsDelegated.Count() > 0)
            {
                isDelegated = "Y";
            }
            StringBuilder sQuery = new StringBuilder();
            // INBOX holds both branches joined by UNION ALL inside one derived table, so the
            // appended filter and ORDER BY apply to rows from either branch.
            sQuery.Append(" WITH INBOX ");
            sQuery.Append(" AS ( SELECT  * FROM ( SELECT DISTINCT ");
            sQuery.Append("           runmain.CreateDate , ");
            sQuery.Append("           runmain.ChangeDate , ");
            sQuery.Append("           runmain.BizProcID , ");
            sQuery.Append("           defproc.BizProcessName , ");
            sQuery.Append("           runpic.RegID , ");
            sQuery.Append("           runtask.TaskIDRun , ");
            sQuery.Append("           runtask.BizFlowIDRun AS BizFlowID , ");
            sQuery.Append("           ( SELECT TOP ( 1 ) ");
            sQuery.Append("                    defwf.BizFlowName ");
            sQuery.Append("             FROM   PCMWFDEFBIZFLOW AS defwf WITH ( NOLOCK ) ");
            sQuery.Append("            WHERE   defwf.BizFlowID = runtask.BizFlowIDRun ");
            sQuery.Append("                    AND defwf.Active = '1' ");
            sQuery.Append("           ) AS BizFlowName , ");
            sQuery.Append("           runtask.Sequence , ");
            sQuery.Append("           runmain.EmpIDCreate AS RequesterID , ");
            sQuery.Append("           runmain.EmpIDCreate + ' - ' ");
            sQuery.Append("           + ( SELECT TOP ( 1 ) p.FullName ");
            sQuery.Append("               FROM    PHRPA0001 AS p WITH ( NOLOCK ) ");
            sQuery.AppendFormat("         WHERE   p.StartDate <= '{0}' ", d1);
            sQuery.AppendFormat("             AND p.EndDate >= '{0}' ", d1);
            sQuery.Append("                   AND EmployeeID = runmain.EmpIDCreate ");
            sQuery.Append("             ) AS RequesterIDName , ");
            sQuery.Append("           runmain.EmpIDAs AS OnBehalf , ");
            sQuery.Append("           runmain.EmpIDAs + ' - ' + pers.FullName AS OnBehalfName , ");
            sQuery.Append("           ( SELECT TOP ( 1 ) deftask.TaskName ");
            sQuery.Append("             FROM      PCMWFDEFTASK AS deftask WITH ( NOLOCK ) ");
            sQuery.Append("             WHERE     deftask.TaskID = runtask.TaskIDRun ");
            sQuery.Append("                   AND deftask.BizFlowID = runtask.BizFlowIDRun ");
            sQuery.Append("                    AND deftask.Active = '1' ");
            sQuery.Append("           ) AS TaskName , ");
            sQuery.Append("           runpic.PICUser AS PIC , ");
            sQuery.Append("           runmain.Description , ");
            sQuery.Append("           runmain.Subject , ");
            sQuery.Append("           ( SELECT TOP ( 1 ) ( SELECT TaskName ");
            sQuery.Append("                                 FROM  PCMWFDEFTASK ");
            sQuery.Append("                                 WHERE BizFlowID = a.BizFlowID ");
            sQuery.Append("                                   AND TaskID = a.TaskID ) ");
            sQuery.Append("                 FROM PCMWFRUNTASK a ");
            sQuery.Append("                WHERE RegID = runmain.RegID ");
            sQuery.Append("                   AND a.FlowType IN ( '200', '400' ) ");
            sQuery.Append("           ORDER BY  a.Sequence DESC ");
            sQuery.Append("           ) AS LastAction , ");
            sQuery.Append("           ( SELECT TOP ( 1 ) ");
            sQuery.Append("                    ExecuteUser ");
            sQuery.Append("             FROM      PCMWFRUNTASK a ");
            sQuery.Append("             WHERE     RegID = runmain.RegID ");
            sQuery.Append("                    AND a.FlowType IN ( '200', '400' )");
            sQuery.Append("          ORDER BY  a.Sequence DESC ");
            sQuery.Append("        ) AS LastActionPIC , ");
            sQuery.Append("        ( SELECT TOP ( 1 ) ");
            sQuery.Append("                    CASE WHEN ( ExecuteDate IS NOT NULL ");
            sQuery.Append("                                AND ExecuteDate <> '' ");
            sQuery.Append("                              ) THEN ExecuteDate ");
            sQuery.Append("                         ELSE InboundDate ");
            sQuery.Append("                    END ");
            sQuery.Append("          FROM      PCMWFRUNTASK a ");
            sQuery.Append("          WHERE     RegID = runmain.RegID ");
            sQuery.Append("                    AND a.FlowType IN ( '200', '400' ) ");
            sQuery.Append("          ORDER BY  a.Sequence DESC ");
            sQuery.Append("        ) AS LastActionDate , ");
            sQuery.Append("        ( SELECT    SUBSTRING(CreateDate, 1, 8) ");
            sQuery.Append("          FROM      PCMWFRUNMAIN ");
            sQuery.Append("          WHERE     RegID = runmain.RegID ");
            sQuery.Append("        ) AS StartDate , ");
            sQuery.Append("        ( SELECT    SUBSTRING(CreateDate, 1, 8) ");
            sQuery.Append("          FROM      PCMWFRUNMAIN ");
            sQuery.Append("          WHERE     RegID = runmain.RegID ");
            sQuery.Append("        ) AS EndDate , ");
            sQuery.AppendFormat("        '{0}' AS leave ", isDelegated);
            sQuery.Append(" FROM   PCMWFRUNPIC AS runpic WITH ( NOLOCK ) , ");
            sQuery.Append("        PCMWFRUNMAIN AS runmain WITH ( NOLOCK ) , ");
            sQuery.Append("        PCMWFRUNTASK AS runtask WITH ( NOLOCK ) , ");
            sQuery.Append("        PHRPA0001 AS pers WITH ( NOLOCK ) , ");
            sQuery.Append("        PCMWFDEFBIZPROC AS defproc WITH ( NOLOCK ) ");
            sQuery.Append(" WHERE  ( runpic.IsExecute = '0' ");
            sQuery.Append("          OR runpic.IsExecute IS NULL )");
            sQuery.Append("        AND ( ( runpic.PICUser != '' ");
            sQuery.AppendFormat("                AND runpic.PICUser = '{0}' )", EscapeSqlValue(currentUser.user_id));
            sQuery.Append("              OR ( runpic.PICEmpID != '' ");
            sQuery.AppendFormat("                AND runpic.PICEmpID = '{0}' )", EscapeSqlValue(currentUser.emp_id));
            if (!string.IsNullOrWhiteSpace(posID))
            {
                sQuery.AppendFormat(" OR (runpic.PICPosition != '' AND runpic.PICPosition = '{0}' ) ", EscapeSqlValue(posID));
            }
            foreach (string row in strRoles)
            {
                sQuery.AppendFormat(" OR (runpic.PICGroup != '' AND runpic.PICGroup = '{0}' ) ", EscapeSqlValue(row));
            }
            sQuery.Append("                           ) ");
            sQuery.Append("        AND defproc.Active = '1' ");
            sQuery.Append("        AND runtask.RegID = runpic.RegID ");
            sQuery.Append("        AND runtask.Sequence = runpic.Sequence ");
            sQuery.Append("        AND pers.EmployeeID = runmain.EmpIDAs ");
            sQuery.Append("        AND runmain.RegID = runpic.RegID ");
            sQuery.AppendFormat("        AND pers.StartDate <= '{0}' ", d1);
            sQuery.AppendFormat("        AND pers.EndDate >= '{0}' ", d1);
            sQuery.Append("              AND defproc.BizProcessID = runmain.BizprocID ");
            // The first branch differs from the inbox only here: it keeps run tasks whose FlowType
            // is '900'.
            sQuery.Append("        AND runtask.FlowType = '900' ");
            // UNION ALL keeps a registration that matches both branches twice. DISTINCT works only
            // within each branch.
            sQuery.Append(" UNION ALL ");
            sQuery.Append(" SELECT DISTINCT runmain.CreateDate , ");
            sQuery.Append("        runmain.ChangeDate , ");
            // The second branch takes the process ID from PCMWFRUNBIZDATA and the on-behalf name
            // through a scalar subquery, because it has no pers or PIC table in its FROM list.
            sQuery.Append("        rundata.BizProcessID AS BizProcID , ");
            sQuery.Append("        defproc.BizProcessName , ");
            sQuery.Append("        runmain.RegID , ");
            sQuery.Append("        runtask.TaskIDRun , ");
            sQuery.Append("        runtask.BizFlowIDRun AS BizFlowID , ");
            sQuery.Append("        ( SELECT TOP ( 1 ) defwf.BizFlowName ");
            sQuery.Append("          FROM   PCMWFDEFBIZFLOW AS defwf WITH ( NOLOCK ) ");
            sQuery.Append("          WHERE  defwf.BizFlowID = runtask.BizFlowIDRun ");
            sQuery.Append("                AND defwf.Active = '1' ");
            sQuery.Append("        ) AS BizFlowName , ");
            sQuery.Append("        runtask.Sequence , ");
            sQuery.Append("        runmain.EmpIDCreate AS RequesterID , ");
            sQuery.Append("        runmain.EmpIDCreate + ' - ' ");
            sQuery.Append("        + ( SELECT TOP ( 1 ) p.FullName ");
            sQuery.Append("            FROM    PHRPA0001 AS p WITH ( NOLOCK ) ");
            sQuery.AppendFormat("      WHERE   p.StartDate <= '{0}' ", d1);
            sQuery.AppendFormat("          AND p.EndDate >= '{0}' ", d1);
            sQuery.Append("                AND EmployeeID = runmain.EmpIDCreate ");
            sQuery.Append("          ) AS RequesterIDName , ");
            sQuery.Append("        runmain.EmpIDAs AS OnBehalf , ");
            sQuery.Append("        runmain.EmpIDAs + ' - ' ");
            sQuery.Append("        + ( SELECT TOP ( 1 ) p.FullName ");
            sQuery.Append("            FROM    PHRPA0001 AS p WITH ( NOLOCK ) ");
            sQuery.AppendFormat("      WHERE   p.StartDate <= '{0}' ", d1);
            sQuery.AppendFormat("          AND p.EndDate >= '{0}' ", d1);
            sQuery.Append("                AND EmployeeID = runmain.EmpIDAs ");
            sQuery.Append("          ) AS OnBehalfName , ");
            sQuery.Append("        ( SELECT TOP ( 1 ) deftask.TaskName ");
            sQuery.Append("          FROM      PCMWFDEFTASK AS deftask WITH ( NOLOCK ) ");
            sQuery.Append("          WHERE     deftask.TaskID = runtask.TaskIDRun ");
            sQuery.Append("                    AND deftask.BizFlowID = runtask.BizFlowIDRun ");
            sQuery.Append("                    AND deftask.Active = '1' ");
            sQuery.Append("        ) AS TaskName , ");
            // With no PIC table in this branch, PIC shows the registration's creating user.
            sQuery.Append("        runmain.UserCreate AS PIC , ");
            sQuery.Append("        runmain.Description , ");
            sQuery.Append("        runmain.Subject , ");
            sQuery.Append("        ( SELECT TOP ( 1 ) ");
            sQuery.Append("                    ( SELECT    TaskName ");
            sQuery.Append("                      FROM      PCMWFDEFTASK ");
            sQuery.Append("                      WHERE     BizFlowID = a.BizFlowID ");
            sQuery.Append("                                AND TaskID = a.TaskID )");
            sQuery.Append("          FROM      PCMWFRUNTASK a ");
            sQuery.Append("          WHERE     RegID = runmain.RegID ");
            sQuery.Append("                    AND a.FlowType IN ( '200', '400' ) ");
            sQuery.Append("          ORDER BY  a.Sequence DESC ");
            sQuery.Append("        ) AS LastAction , ");
            sQuery.Append("        ( SELECT TOP ( 1 ) ExecuteUser ");
            sQuery.Append("          FROM      PCMWFRUNTASK a ");
            sQuery.Append("          WHERE     RegID = runmain.RegID ");
            sQuery.Append("                    AND a.FlowType IN ( '200', '400' ) ");
            sQuery.Append("          ORDER BY  a.Sequence DESC ");
            sQuery.Append("        ) AS LastActionPIC , ");
            sQuery.Append("        ( SELECT TOP ( 1 ) ");
            sQuery.Append("                    CASE WHEN ( ExecuteDate IS NOT NULL ");
            sQuery.Append("                                AND ExecuteDate <> '' ");
            sQuery.Append("                              ) THEN ExecuteDate ");
            sQuery.Append("                         ELSE InboundDate ");
            sQuery.Append("                    END ");
            sQuery.Append("          FROM      PCMWFRUNTASK a ");
            sQuery.Append("          WHERE     RegID = runmain.RegID ");
            sQuery.Append("                    AND a.FlowType IN ( '200', '400' ) ");
            sQuery.Append("          ORDER BY  a.Sequence DESC ");
            sQuery.Append("        ) AS LastActionDate , ");
            sQuery.Append("        ( SELECT    SUBSTRING(CreateDate, 1, 8) ");
            sQuery.Append("          FROM      PCMWFRUNMAIN ");
            sQuery.Append("          WHERE     RegID = runmain.RegID ");
            sQuery.Append("        ) AS StartDate , ");
            sQuery.Append("        ( SELECT    SUBSTRING(CreateDate, 1, 8) ");
            sQuery.Append("          FROM      PCMWFRUNMAIN ");
            sQuery.Append("          WHERE     RegID = runmain.RegID ");
            sQuery.Append("        ) AS EndDate , ");
            sQuery.AppendFormat("        '{0}' AS leave ", isDelegated);
            sQuery.Append(" FROM   PCMWFRUNMAIN AS runmain WITH ( NOLOCK ) ,");
            sQuery.Append("        PCMWFRUNTASK AS runtask WITH ( NOLOCK ) , ");
            sQuery.Append("        PCMWFRUNBIZDATA AS rundata WITH ( NOLOCK ) , ");
            sQuery.Append("        PCMWFDEFBIZPROC AS defproc WITH ( NOLOCK ) ");
            sQuery.Append(" WHERE  defproc.BizProcessID = rundata.BizProcessID ");
            sQuery.Append("        AND rundata.RegID = runmain.RegID ");
            sQuery.Append("        AND runmain.FlowType = '900' ");
            sQuery.Append("        AND runtask.RegID = runmain.RegID ");
            // Restricts the branch to each registration's run task at Sequence '1'.
            sQuery.Append("        AND runtask.Sequence = '1' ");
            sQuery.Append("        AND runtask.FlowType = '900' ");
            // The user matches as on-behalf employee, creating employee or on-behalf user. Any
            // UserCreate that contains user_id also matches, so for user ID ab a UserCreate of
            // xaby qualifies.
            sQuery.AppendFormat("        AND ( runmain.EmpIDAs = '{0}' ", EscapeSqlValue(currentUser.emp_id));
            sQuery.AppendFormat("              OR runmain.EmpIDCreate = '{0}' ", EscapeSqlValue(currentUser.emp_id));
            sQuery.AppendFormat("              OR runmain.UserAs = '{0}' ", EscapeSqlValue(currentUser.user_id));
            sQuery.AppendFormat("              OR runmain.UserCreate LIKE '%{0}%' )", EscapeSqlValue(currentUser.user_id));
            // Closes the derived table INBOX_DISTINCT and then the INBOX expression.
            sQuery.Append("           ) AS INBOX_DISTINCT ");
            sQuery.Append("   ) ");
            sQuery.Append(" SELECT * FROM INBOX ");

            var whereClause = new DbParameter[]
            {
            };
            var parameter = new DbParameter[]
            {
            };

            List<WhereClause> where = new List<WhereClause>();
            where = DictionaryData.Instance.GetWhereClauseByString(strWhereEmpId);
            // Filter built from the token-free remainder of _params, applied to rows of both
            // branches.
            string mainQuery = db.ConstructSQLQueryWhereClause(where, ref whereClause);
            if (where.Count > 0)
            {
                sQuery.Append(mainQuery);
            }
            // Newest registration numbers come first, after filtering.
            sQuery.Append(" ORDER BY RegID DESC ");
            item = dbaccess.ExecuteToDictionary(whereClause, ref parameter, sQuery.ToString(), ref err);
            return item;
        }

        /// <summary>
        /// Returns finished registrations (WorkflowStatus 'F') whose on-behalf employee is the
        /// token's user, with requester, flow, highest sequence and the name of the final FlowType.
        /// Unlike the inbox methods, the token is taken from the parsed filters by FieldName Token
        /// and removed from that list. The remaining filters apply to the outer alias tbl.
        /// </summary>
        public List<Dictionary<string, object>> PDSWFARCHIVE0002(string _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<Dictionary<string, object>> item = new List<Dictionary<string, object>>();
            string d1 = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            IWorkFlow wfDb = new WorkFlowImplementation();
            WorkFlowInbox wfInboxDb = new WorkFlowInbox();

            string token = string.Empty;
            string startdate = string.Empty;
            string endDate = string.Empty;

            List<WhereClause> where = DictionaryData.Instance.GetWhereClauseByString(_params);
            // The first filter whose FieldName is exactly Token supplies the token. Removing it
            // keeps the token out of the SQL filter.
            var filterToken = where.Where(x => x.FieldName == "Token").ToList().FirstOrDefault();
            if (filterToken != null)
            {
                token = filterToken.TargetValue.ToString();
                where.Remove(filterToken);
            }
            // StartDate and EndDate entries are read here but stay in the list. The appended
            // filter therefore compares them with the derived StartDate and EndDate columns, both
            // the first eight characters of CreateDate.
            var filterStartDate = where.Where(x => x.FieldName == "StartDate").ToList().FirstOrDefault();
            if (filterStartDate != null)
            {
                startdate = filterStartDate.TargetValue.ToString();
            }
            var filterEndDate = where.Where(x => x.FieldName == "EndDate").ToList().FirstOrDefault();
            if (filterEndDate != null)
            {
                endDate = filterEndDate.TargetValue.ToString();
            }
            StringBuilder sQuery = new StringBuilder();
            var whereClause = new DbParameter[]
            {
            };
            var parameter = new DbParameter[]
            {
            };
            // The token is checked only after the filters are parsed. A missing token returns the
            // empty list.
            if (String.IsNullOrWhiteSpace(token))
            {
                return item;
            }
            UserData UserLoginData = UserData.GetByToken(token);
            // Only emp_id from this login is used, in the on-behalf condition.
            WfUserLogin currentUser = wfDb.GetUserLogin(UserLoginData);

            
            StringBuilder query = new StringBuilder();
            query.Append(" SELECT  * ");
            query.Append("  FROM    ( SELECT DISTINCT ");
            query.Append(" runmain.CreateDate , ");
            query.Append(" runmain.ChangeDate , ");
            query.Append(" runmain.BizprocID , ");
            query.Append("  runmain.RegID , ");
            // Sequence shows the highest run-task sequence of the registration, whichever task row
            // was joined.
            query.Append("  ( SELECT    MAX(Sequence) ");
            query.Append("               FROM      dbo.PCMWFRUNTASK AS rt ");
            query.Append("               WHERE     rt.RegID = runtask.RegID ");
            query.Append("        ) AS Sequence , ");
            query.Append(" runmain.Subject , ");
            query.Append(" runtask.BizFlowIDRun AS BizFlowID , ");
            // CONVERT to VARCHAR(100) cuts the 'ID - name' text at 100 characters.
            query.Append("  CONVERT(VARCHAR(100), runmain.EmpIDAs + ' - ' ");
            query.Append("  + pers.FullName) AS onbehalf , ");
            query.Append("  CONVERT(VARCHAR(100), runmain.EmpIDCreate + ' - ' ");
            query.Append(" + ( SELECT TOP ( 1 ) ");
            query.Append("           p.FullName ");
            query.Append("         FROM    dbo.PHRPA0001 AS p ");
            query.AppendFormat("        WHERE   p.StartDate <= '{0}' ", d1);
            query.AppendFormat("         AND p.EndDate >= '{0}' ", d1);
            query.Append("         AND EmployeeID = runmain.EmpIDCreate ");
            query.Append("         )) AS RequesterID , ");
            query.Append(" SUBSTRING(runmain.CreateDate, 1, 8) AS StartDate , ");
            query.Append(" SUBSTRING(runmain.CreateDate, 1, 8) AS EndDate , ");
            // LastAction is the FlowName for the registration's final FlowType. If
            // PCMWFCUSTFLOWTYPE held several rows for one FlowType, this scalar subquery without
            // TOP would raise an error.
            query.Append("  ( SELECT    FlowName ");
            query.Append("       FROM      dbo.PCMWFCUSTFLOWTYPE AS ft ");
            query.Append("       WHERE     ft.FlowType = runmain.FlowType ");
            query.Append("  ) AS LastAction ");
            // AppendFormat calls without a {0} placeholder ignore the d1 argument and append their
            // text unchanged.
            query.AppendFormat("             FROM      dbo.PCMWFRUNMAIN AS runmain WITH ( NOLOCK ) , ", d1);
            query.AppendFormat("              dbo.PHRPA0001 AS pers WITH ( NOLOCK ) , ", d1);
            // PCMWFDEFBIZDATA, aliased defproc, can hold one row per field of a process, so
            // several rows can match one registration. The DISTINCT above collapses them.
            query.AppendFormat("              dbo.PCMWFDEFBIZDATA AS defproc WITH ( NOLOCK ) , ", d1);
            query.AppendFormat("       PCMWFRUNTASK AS runtask WITH ( NOLOCK ) , ", d1);
            query.AppendFormat("         PCMWFDEFBIZFLOW AS bizflow WITH ( NOLOCK ) ", d1);
            query.AppendFormat("        WHERE     defproc.Active = '1' ", d1);
            query.AppendFormat("       AND defproc.BizProcessID = runmain.BizprocID ", d1);
            query.AppendFormat("       AND runtask.RegID = runmain.RegID ", d1);
            query.AppendFormat("       AND pers.EmployeeID = runmain.EmpIDAs ", d1);
            query.AppendFormat("       AND bizflow.BizFlowID = runtask.BizFlowIDRun ", d1);
            // Matching TaskIDRun to TaskIDLast keeps the run tasks of the registration's final
            // task. The bizflow join keeps only flows defined in PCMWFDEFBIZFLOW.
            query.AppendFormat("       AND runtask.TaskIDRun = runmain.TaskIDLast ", d1);
            query.AppendFormat("       AND runmain.WorkflowStatus = 'F' ", d1);
            query.AppendFormat("       AND ( pers.StartDate <= '{0}' ", d1);
            query.AppendFormat("             AND pers.EndDate >= '{0}' ", d1);
            query.AppendFormat("          ) ");
            // Only registrations whose EmpIDAs is the user's employee ID appear. Ones the user
            // created for someone else do not.
            query.AppendFormat("       AND runmain.EmpIDAs = '{0}' ", EscapeSqlValue(currentUser.emp_id));
            query.Append("   ) AS tbl ");
            query.Append(sQuery.ToString());

            StringBuilder mainQuery = new StringBuilder();
            // Renders the remaining filters, including any StartDate or EndDate, for the outer
            // alias tbl.
            string whereStatement = db.ConstructSQLQueryWhereClause(where, ref whereClause);
            mainQuery.Append(query.ToString());
            if (where.Count > 0)
            {
                mainQuery.Append(whereStatement);
            }
            DataConfigSection section = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbaccess = new DbAccess(section.DatabaseType, section.Server, section.Database, section.User, section.Password);
            string err = "";
            // Runs the query through the configured DbAccess with the filter parameters.
            item = dbaccess.ExecuteToDictionary(whereClause, ref parameter, mainQuery.ToString(), ref err);

            return item;
        }
       

        /// <summary>
        /// Lists unfinished registrations (WorkflowStatus 'U') that the employee created for
        /// themselves, with EmpIDCreate and EmpIDAs both equal to EmployeeID, newest ChangeDate
        /// first. PDSWFOUTBOX0002 reads only their RegID values.
        /// </summary>
        public List<Dictionary<string, object>> ListRegIDOutboxCreatedByMe(string EmployeeID)
        {
            List<Dictionary<string, object>> item = new List<Dictionary<string, object>>();
            IDatabase db = DatabaseFactory.Create();
            string err = string.Empty;

            StringBuilder Query = new StringBuilder();
            Query.Append("  SELECT DISTINCT ");
            Query.Append("      runmain.CreateDate , ");
            Query.Append("      runmain.ChangeDate , ");
            Query.Append("      runmain.RegID , ");
            // finish_unfinish labels status 'F' as Finish. Any other status gives NULL.
            Query.Append("      (CASE runmain.WorkflowStatus ");
            Query.Append("      WHEN 'F' THEN 'Finish' ");
            Query.Append("             END ) AS finish_unfinish , ");
            // FlowName is the first PCMWFCUSTFLOWTYPE name for the registration's current
            // FlowType.
            Query.Append("      ( SELECT TOP ( 1 ) ");
            Query.Append("       ft.FlowName ");
            Query.Append("       FROM      dbo.PCMWFCUSTFLOWTYPE AS ft WITH ( NOLOCK ) ");
            Query.Append("       WHERE     ft.FlowType = runmain.FlowType ");
            Query.Append("      ) AS FlowName , ");
            Query.Append("     runmain.FlowType ");
            Query.Append("     FROM    dbo.PCMWFRUNMAIN AS runmain WITH ( NOLOCK ) ");
            // EmployeeID is quoted after EscapeSqlValue. A null EmployeeID becomes an empty
            // literal and matches registrations whose creator is empty.
            Query.AppendFormat("            WHERE   runmain.EmpIDCreate = '{0}' ", EscapeSqlValue(EmployeeID));
            Query.AppendFormat("                AND runmain.EmpIDAs = '{0}' ", EscapeSqlValue(EmployeeID));
            Query.Append("                AND runmain.WorkflowStatus = 'U' ");
            Query.Append("        ORDER BY runmain.ChangeDate DESC  ");
            // Runs through the IDatabase from DatabaseFactory rather than a DbAccess built from
            // configuration. err is filled by ref, but only the rows are returned.
            var runmains = db.GetDataDictionaryByQuery(Query.ToString(), ref err);
            item = runmains.ToList();
            return item;
        }


        /// <summary>
        /// Lists unfinished registrations created by someone else on the employee's behalf:
        /// EmpIDCreate differs from EmployeeID while EmpIDAs equals it. Together with
        /// ListRegIDOutboxCreatedByMe, this covers every unfinished registration whose EmpIDAs is
        /// the employee and whose EmpIDCreate is not NULL.
        /// </summary>
        public List<Dictionary<string, object>> ListRegIDOutboxCreatedOnMyBehalf(string EmployeeID)
        {
            List<Dictionary<string, object>> item = new List<Dictionary<string, object>>();
            IDatabase db = DatabaseFactory.Create();
            string err = string.Empty;

            StringBuilder Query = new StringBuilder();
            Query.Append("  SELECT DISTINCT ");
            Query.Append("      runmain.CreateDate , ");
            Query.Append("      runmain.ChangeDate , ");
            Query.Append("      runmain.RegID , ");
            Query.Append("     ( CASE runmain.WorkflowStatus ");
            Query.Append("      WHEN 'F' THEN 'Finish' ");
            Query.Append("             END ) AS finish_unfinish , ");
            Query.Append("      ( SELECT TOP ( 1 ) ");
            Query.Append("       ft.FlowName ");
            Query.Append("       FROM      dbo.PCMWFCUSTFLOWTYPE AS ft WITH ( NOLOCK ) ");
            Query.Append("       WHERE     ft.FlowType = runmain.FlowType ");
            Query.Append("      ) AS FlowName , ");
            Query.Append("     runmain.FlowType ");
            Query.Append("     FROM    dbo.PCMWFRUNMAIN AS runmain WITH ( NOLOCK ) ");
            // A NULL EmpIDCreate fails both = and !=, so such registrations appear in neither this
            // list nor the created-by-me list.
            Query.AppendFormat("            WHERE   runmain.EmpIDCreate != '{0}' ", EscapeSqlValue(EmployeeID));
            Query.AppendFormat("                AND runmain.EmpIDAs = '{0}' ", EscapeSqlValue(EmployeeID));
            Query.Append("                AND runmain.WorkflowStatus = 'U' ");
            Query.Append("        ORDER BY runmain.ChangeDate DESC  ");
            // Results come newest ChangeDate first, through the same IDatabase query call as the
            // created-by-me list.
            var runmains = db.GetDataDictionaryByQuery(Query.ToString(), ref err);
            item = runmains.ToList();
            return item;
        }

        /// <summary>
        /// Lists approval steps of unfinished registrations that others created for someone else,
        /// where the employee was an approver by employee ID, by position, or through one of their
        /// approver groups. Each row pairs a RegID with the approval Sequence and that run task's
        /// FlowType, action name and task name.
        /// </summary>
        public List<Dictionary<string, object>> ListRegIDOutboxProcessedByMe(string EmployeeID, string Position, string StartCreateDate, string EndCreateDate)
        {
            List<Dictionary<string, object>> item = new List<Dictionary<string, object>>();
            IDatabase db = DatabaseFactory.Create();
            string err = string.Empty;

            // Approver groups are loaded here from PCMWFCUSTGRUPAPPR for this employee. Each
            // RoleID becomes one OR branch on runapv.Groups.
            List<WhereClause> whereRoles = new List<WhereClause>();
            whereRoles.Add(new WhereClause() { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = EmployeeID });
            var roles = db.GetData("PCMWFCUSTGRUPAPPR", whereRoles);
            List<string> strRoles = new List<string>();
            foreach (Dictionary<string, object> row in roles)
            {
                strRoles.Add(row["RoleID"].ToString());
            }

            StringBuilder Query = new StringBuilder();
            Query.Append("  SELECT DISTINCT   ");
            Query.Append("  runmain.ChangeDate ,  ");
            Query.Append("  runmain.CreateDate ,  ");
            Query.Append("  runtask.RegID ,  ");
            Query.Append("  runapv.Sequence ,  ");
            Query.Append("  runtask.FlowType ,  ");
            Query.Append("  ( SELECT TOP ( 1 )  ");
            Query.Append("              ft.FlowName  ");
            Query.Append("    FROM      dbo.PCMWFCUSTFLOWTYPE AS ft WITH ( NOLOCK )  ");
            Query.Append("    WHERE    ft.FlowType = runtask.FlowType  ");
            Query.Append("  ) AS TaskAction ,  ");
            Query.Append("  ( SELECT TOP ( 1 )  ");
            Query.Append("              deftask.TaskName  ");
            Query.Append("    FROM      dbo.PCMWFDEFTASK AS deftask WITH ( NOLOCK )  ");
            Query.Append("    WHERE     deftask.TaskID = runtask.TaskIDRun  ");
            Query.Append("              AND deftask.BizFlowID = runtask.BizFlowIDRun  ");
            Query.Append("              AND deftask.Active = '1'  ");
            Query.Append("  ) AS TaskName   ");
            Query.Append("  FROM    dbo.PCMWFRUNMAIN AS runmain WITH ( NOLOCK ) ,  ");
            Query.Append("  dbo.PCMWFRUNTASK AS runtask WITH ( NOLOCK ) ,  ");
            // Run tasks and approvals are matched on RegID and Sequence, so each approval row
            // lines up with the run task of the same step.
            Query.Append("  dbo.PCMWFRUNAPPR AS runapv WITH ( NOLOCK )  ");
            Query.Append("  WHERE   runmain.WorkflowStatus = 'U'  ");
            Query.Append("  AND runtask.RegID = runmain.RegID  ");
            Query.Append("  AND runapv.RegID = runtask.RegID  ");
            Query.Append("  AND runapv.Sequence = runtask.Sequence  ");
            // Excludes registrations the employee created or is the on-behalf party of, which the
            // two created lists already return.
            Query.AppendFormat("  AND ( runmain.EmpIDCreate != '{0}'  ", EscapeSqlValue(EmployeeID));
            Query.AppendFormat("        AND runmain.EmpIDAs != '{0}'  ", EscapeSqlValue(EmployeeID));
            Query.Append("      )  ");
            // Each approver branch requires its column to be non-empty, so a blank Position
            // argument cannot match approval rows with an empty position.
            Query.AppendFormat("  AND ( (runapv.EmployeeID = '{0}'    ", EscapeSqlValue(EmployeeID));
            Query.Append("        AND runapv.EmployeeID != '')  ");
            Query.AppendFormat("  OR ( runapv.position = '{0}'  ", EscapeSqlValue(Position));
            Query.Append("       AND runapv.position != ''  ");
            Query.Append("     )   ");
            Query.AppendFormat("           OR ( runapv.Position ='{0}' ", EscapeSqlValue(Position));
            Query.Append("                   AND runapv.Position != '' ");
            Query.Append("               )  ");
            // With no groups, the OR list ends after the employee and position branches.
            foreach(string row in strRoles)
            {
                Query.AppendFormat(" OR (runapv.Groups != '' AND runapv.Groups = '{0}' ) ", EscapeSqlValue(row));
            }
            // Closes the approver OR group, so it binds as one condition with the preceding ANDs.
            Query.Append("      )  ");

            var runmains = db.GetDataDictionaryByQuery(Query.ToString(), ref err);
            item = runmains.ToList();
            return item;
        }

        /// <summary>
        /// Lists approval steps of unfinished registrations that someone else created on the
        /// employee's behalf, one row per run task and approval sequence matched on RegID and
        /// Sequence. No approver condition is applied, so every approval step of such a
        /// registration is returned.
        /// </summary>
        public List<Dictionary<string, object>> ListRegIDOutboxProcessedOnMyBehalf(string EmployeeID, string Position, string StartCreateDate, string EndCreateDate)
        {
            List<Dictionary<string, object>> item = new List<Dictionary<string, object>>();
            IDatabase db = DatabaseFactory.Create();
            string err = string.Empty;



            StringBuilder Query = new StringBuilder();
            Query.Append("  SELECT DISTINCT   ");
            Query.Append("  runmain.ChangeDate ,  ");
            Query.Append("  runmain.CreateDate ,  ");
            Query.Append("  runtask.RegID ,  ");
            Query.Append("  runapv.Sequence ,  ");
            Query.Append("  runtask.FlowType ,  ");
            Query.Append("  ( SELECT TOP ( 1 )  ");
            Query.Append("              ft.FlowName  ");
            Query.Append("    FROM      dbo.PCMWFCUSTFLOWTYPE AS ft WITH ( NOLOCK )  ");
            Query.Append("    WHERE    ft.FlowType = runtask.FlowType  ");
            Query.Append("  ) AS TaskAction ,  ");
            Query.Append("  ( SELECT TOP ( 1 )  ");
            Query.Append("              deftask.TaskName  ");
            Query.Append("    FROM      dbo.PCMWFDEFTASK AS deftask WITH ( NOLOCK )  ");
            Query.Append("    WHERE     deftask.TaskID = runtask.TaskIDRun  ");
            Query.Append("              AND deftask.BizFlowID = runtask.BizFlowIDRun  ");
            Query.Append("              AND deftask.Active = '1'  ");
            Query.Append("  ) AS TaskName   ");
            Query.Append("  FROM    dbo.PCMWFRUNMAIN AS runmain WITH ( NOLOCK ) ,  ");
            Query.Append("  dbo.PCMWFRUNTASK AS runtask WITH ( NOLOCK ) ,  ");
            Query.Append("  dbo.PCMWFRUNAPPR AS runapv WITH ( NOLOCK )  ");
            Query.Append("  WHERE   runmain.WorkflowStatus = 'U'  ");
            Query.Append("  AND runtask.RegID = runmain.RegID  ");
            Query.Append("  AND runapv.RegID = runtask.RegID  ");
            Query.Append("  AND runapv.Sequence = runtask.Sequence  ");
            // These are the registrations of ListRegIDOutboxCreatedOnMyBehalf, but only those with
            // at least one run task matched to an approval row.
            Query.AppendFormat("  AND ( runmain.EmpIDCreate != '{0}'  ", EscapeSqlValue(EmployeeID));
            Query.AppendFormat("        AND runmain.EmpIDAs = '{0}'  ", EscapeSqlValue(EmployeeID));
            Query.Append("      )  ");

            // Returns the rows unordered, since this query has no ORDER BY.
            var runmains = db.GetDataDictionaryByQuery(Query.ToString(), ref err);
            item = runmains.ToList();


            return item;
        }

        /// <summary>
        /// Builds the outbox of the token's user. It gathers RegIDs from the four ListRegIDOutbox
        /// methods, then queries those registrations for process, flow, last task, previous step
        /// and current PIC details. An empty gathered set produces a query that returns no rows.
        /// The rest of _params, minus the token entry, filters the result.
        /// </summary>
        public List<Dictionary<string, object>> PDSWFOUTBOX0002(string _params)
        {
            List<Dictionary<string, object>> item = new List<Dictionary<string, object>>();
            DataConfigSection section = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbaccess = new DbAccess(section.DatabaseType, section.Server, section.Database, section.User, section.Password);
            StringBuilder Query = new StringBuilder();
            IDatabase db = DatabaseFactory.Create();

            string startdate = string.Empty;
            string endDate = string.Empty;

            // This first parse only feeds the StartDate and EndDate look-ups. The list is cleared
            // and rebuilt from the token-free string before the filter is rendered.
            List<WhereClause> where = DictionaryData.Instance.GetWhereClauseByString(_params);
            var filterStartDate = where.Where(x => x.FieldName == "StartDate").ToList().FirstOrDefault();
            if (filterStartDate != null)
            {
                startdate = filterStartDate.TargetValue.ToString();
            }
            var filterEndDate = where.Where(x => x.FieldName == "EndDate").ToList().FirstOrDefault();
            if (filterEndDate != null)
            {
                endDate = filterEndDate.TargetValue.ToString();
            }

            // Today's date, written inline into the name and description subqueries and also bound
            // as @d1.
            string d1 = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);
            


            string errMsg = string.Empty;
            IWorkFlow wfDb = new WorkFlowImplementation();
            WorkFlowInbox wfInboxDb = new WorkFlowInbox();

            string token = string.Empty;
            var strWhereEmpId = "";
            // Token extraction as in the inbox: the last entry containing Token supplies the value
            // after its bracketed operator and is cut out of strWhereEmpId.
            string[] allParams = _params.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            for (var i = 0; i < allParams.Length; i++)
            {
                if (allParams[i].Contains("Token"))
                {
                    var tokenTemp = allParams[i];
                    strWhereEmpId = _params.Replace(tokenTemp, "");
                    int start = tokenTemp.IndexOf("[") + 1;
                    int end = tokenTemp.IndexOf("]");
                    string filterOperator = tokenTemp.Substring(start, end - start);

                    var splitToken = tokenTemp.Split(new string[] { "[" + filterOperator + "]" }, StringSplitOptions.RemoveEmptyEntries);
                    if (splitToken.Length == 2)
                    {
                        token = splitToken[1];
                    }
                }
            }
            // No token returns the empty list before any of the four outbox queries runs.
            if (String.IsNullOrWhiteSpace(token))
            {
                return item;
            }
            UserData UserLoginData = UserData.GetByToken(token);
            WfUserLogin currentUser = wfDb.GetUserLogin(UserLoginData);


            List<WhereClause> whereRoles = new List<WhereClause>();
            whereRoles.Add(new WhereClause() { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = currentUser.emp_id });
            var roles = db.GetData("PCMWFCUSTGRUPAPPR", whereRoles);
            List<string> strRoles = new List<string>();
            foreach (Dictionary<string, object> row in roles)
            {
                strRoles.Add(row["RoleID"].ToString());
            }

            // Position of the employee, passed to the processed-by lists.
            string posID = wfInboxDb.GetPositionOfEmp(currentUser.emp_id);
            whereRoles.Clear();
            List<Dictionary<string, object>> runmains = new List<Dictionary<string, object>>();
            // Each list runs its own query. A registration found by several of them is added more
            // than once, which only repeats its RegID in the OR list below.
            List<Dictionary<string, object>> runmainsEmpIdCreate = ListRegIDOutboxCreatedByMe(currentUser.emp_id);
            List<Dictionary<string, object>> runmainsEmpIdAs = ListRegIDOutboxCreatedOnMyBehalf(currentUser.emp_id);
            List<Dictionary<string, object>> runmainsEmployeeId = ListRegIDOutboxProcessedByMe(currentUser.emp_id, posID, startdate, endDate);
            List<Dictionary<string, object>> runmainsEmployeeIdOnMyBehalf = ListRegIDOutboxProcessedOnMyBehalf(currentUser.emp_id, posID, startdate, endDate);
            if (runmainsEmpIdCreate.Count() > 0)
            {
                runmains.AddRange(runmainsEmpIdCreate);
            }
            if (runmainsEmpIdAs.Count() > 0)
            {
                runmains.AddRange(runmainsEmpIdAs);
            }
            if (runmainsEmployeeId.Count() > 0)
            {
                runmains.AddRange(runmainsEmployeeId);
            }
            if (runmainsEmployeeIdOnMyBehalf.Count() > 0)
            {
                runmains.AddRange(runmainsEmployeeIdOnMyBehalf);
            }

            
            Query.Append("  SELECT  * ");
            Query.Append("   FROM    ( SELECT DISTINCT  ");
            Query.Append("                       runmain.CreateDate , ");
            Query.Append("                        runmain.ChangeDate , ");
            Query.Append("                       runmain.BizProcID , ");
            Query.Append("                       defproc.BizProcessName , ");
            Query.Append("                       runtask.BizFlowIDRun AS BizFlowID , ");
            Query.Append("                       runmain.TaskIDLast AS TaskIDRun , ");
            Query.Append("                       runmain.RegID , ");
            Query.Append("                       runmain.EmpIDAs AS OnBehalf , ");
            Query.Append("                       runmain.EmpIDAs + ' - ' + pers.FullName AS OnBehalfName , ");
            Query.Append("                       runmain.TaskIDLast , ");
            // TaskIdLastName is the task name for the registration's last flow and task, or '-'
            // when the lookup finds none or the name is NULL.
            Query.Append("                       CASE WHEN ( SELECT TOP ( 1 ) ");
            Query.Append("                                           TaskName ");
            Query.Append("                                   FROM    dbo.PCMWFDEFTASK t WITH ( NOLOCK ) ");
            Query.Append("                                   WHERE   t.BizFlowID = runmain.BizflowIDLast ");
            Query.Append("                                           AND t.TaskID = runmain.TaskIDLast ");
            Query.Append("                                 ) IS NOT NULL ");
            Query.Append("                            THEN ( SELECT TOP ( 1 ) ");
            Query.Append("                                           TaskName ");
            Query.Append("                                  FROM    PCMWFDEFTASK t WITH ( NOLOCK ) ");
            Query.Append("                                 WHERE   t.BizFlowID = runmain.BizflowIDLast ");
            Query.Append("                                        AND t.TaskID = runmain.TaskIDLast ");
            Query.Append("                               ) ");
            Query.Append("                          ELSE '-' ");
            Query.Append("                     END TaskIdLastName , ");
            Query.Append("                     runmain.Description , ");
            Query.Append("                     runmain.Subject , ");
            // LastAction, LastActionPIC and LastActionDate read the step just below the highest
            // Sequence, so with sequences 1 to 4 they read step 3. A registration with one step
            // looks for sequence 0 and gets NULL.
            Query.Append("                     ( SELECT    TaskID ");
            Query.Append("                       FROM      PCMWFRUNTASK ");
            Query.Append("                       WHERE     Sequence = ( SELECT MAX(Sequence) - 1 AS s ");
            Query.Append("                                              FROM   PCMWFRUNTASK ");
            Query.Append("                                              WHERE  RegID = runmain.RegID ");
            Query.Append("                                            ) ");
            Query.Append("                                  AND RegID = runmain.RegID ");
            Query.Append("                     ) AS LastAction , ");
            Query.Append("                    ( SELECT    PICUser ");
            Query.Append("                       FROM      PCMWFRUNPIC ");
            Query.Append("                       WHERE     Sequence = ( SELECT MAX(Sequence) - 1 AS s ");
            Query.Append("                                              FROM   PCMWFRUNPIC ");
            Query.Append("                                              WHERE  RegID = runmain.RegID ");
            Query.Append("                                            ) ");
            Query.Append("                                 AND RegID = runmain.RegID ");
            Query.Append("                     ) AS LastActionPIC , ");
            Query.Append("                     ( SELECT    ExecuteDt ");
            Query.Append("                       FROM      PCMWFRUNPIC ");
            Query.Append("                       WHERE     Sequence = ( SELECT MAX(Sequence) - 1 AS s ");
            Query.Append("                                              FROM   PCMWFRUNPIC ");
            Query.Append("                                              WHERE  RegID = runmain.RegID ");
            Query.Append("                                            ) ");
            Query.Append("                                 AND RegID = runmain.RegID ");
            Query.Append("                     ) AS LastActionDate , ");
            Query.Append("                     ( SELECT    SUBSTRING(CreateDate, 1, 8) ");
            Query.Append("                       FROM      PCMWFRUNMAIN ");
            Query.Append("                       WHERE     RegID = runmain.RegID ");
            Query.Append("                     ) AS StartDate , ");
            Query.Append("                     ( SELECT TOP ( 1 ) ");
            Query.Append("                                 p.FullName ");
            Query.Append("                       FROM      PHRPA0001 AS p WITH ( NOLOCK ) ");
            Query.Append("                       WHERE     p.StartDate <= '"+d1+"' ");
            Query.Append("                                 AND p.EndDate >= '"+d1+"' ");
            Query.Append("                                 AND EmployeeID = runmain.EmpIDCreate ");
            Query.Append("                     ) AS RequesterIDName , ");
            // PIC shows the first pending PIC entry (PICStatus '1', IsExecute NULL or '0'). It
            // gives the entry's group if set, else its position with the PHROM0001 description,
            // else its employee ID with the current full name, and '-' when nothing is pending.
            // The first subquery only tests whether such an entry exists.
            Query.Append("                     CASE WHEN ( SELECT TOP ( 1 ) ");
            Query.Append("                                         CASE WHEN p.PICGroup <> '' ");
            Query.Append("                                              THEN p.PICGroup ");
            Query.Append("                                              WHEN p.PICPosition <> '' ");
            Query.Append("                                              THEN p.PICPosition ");
            Query.Append("                                               ELSE ( p.PICEmpID ) ");
            Query.Append("                                         END ");
            Query.Append("                                  FROM    dbo.PCMWFRUNPIC p WITH ( NOLOCK ) ");
            Query.Append("                                 WHERE   p.RegID = runmain.RegID ");
            Query.Append("                                         AND p.PICStatus = '1' ");
            Query.Append("                                         AND ( p.IsExecute IS NULL ");
            Query.Append("                                               OR p.IsExecute = '0' ");
            Query.Append("                                             ) ");
            Query.Append("                                ) IS NOT NULL ");
            Query.Append("                           THEN ( SELECT TOP ( 1 ) ");
            Query.Append("                                         CASE WHEN p.PICGroup <> '' ");
            Query.Append("                                              THEN p.PICGroup ");
            Query.Append("                                               WHEN p.PICPosition <> '' ");
            Query.Append("                                              THEN p.PICPosition + ' - ' ");
            Query.Append("                                                   + ( SELECT TOP ( 1 ) ");
            Query.Append("                                                               m.ObjectDescription ");
            Query.Append("                                                       FROM    dbo.PHROM0001 m ");
            Query.Append("                                                               WITH ( NOLOCK ) ");
            Query.Append("                                                       WHERE   m.ObjectID = p.PICPosition ");
            Query.Append("                                                               AND m.StartDate <= '"+d1+"' ");
            Query.Append("                                                               AND EndDate >= '"+d1+"' ");
            Query.Append("                                                               AND m.ObjectClass = 'P' ");
            Query.Append("                                                     ) ");
            Query.Append("                                              ELSE ( p.PICEmpID + ' - ' ");
            Query.Append("                                                     + ( SELECT TOP ( 1 ) ");
            Query.Append("                                                               m.FullName ");
            Query.Append("                                                         FROM  dbo.PHRPA0001 m ");
            Query.Append("                                                               WITH ( NOLOCK ) ");
            Query.Append("                                                         WHERE m.EmployeeID = p.PICEmpID ");
            Query.Append("                                                               AND m.StartDate <= '"+d1+"' ");
            Query.Append("                                                               AND EndDate >= '"+d1+"' ");
            Query.Append("                                                       ) ) ");
            Query.Append("                                         END ");
            Query.Append("                                 FROM    dbo.PCMWFRUNPIC p WITH ( NOLOCK ) ");
            Query.Append("                                 WHERE   p.RegID = runmain.RegID ");
            Query.Append("                                         AND p.PICStatus = '1' ");
            Query.Append("                                         AND ( p.IsExecute IS NULL ");
            Query.Append("                                               OR p.IsExecute = '0' ");
            Query.Append("                                             ) ");
            Query.Append("                               ) ");
            Query.Append("                          ELSE '-' ");
            Query.Append("                     END PIC, ");
            // Sequence is the step of the first pending PIC entry, or NULL when nothing is
            // pending.
            Query.Append("                   ( SELECT TOP ( 1 ) ");
            Query.Append("                           p.Sequence ");
            Query.Append("                            FROM    dbo.PCMWFRUNPIC p WITH ( NOLOCK ) ");
            Query.Append("                                        WHERE   p.RegID = runmain.RegID ");
            Query.Append("                                        AND runmain.RegID =p.RegID ");
            Query.Append("                                               AND p.PICStatus = '1' ");
            Query.Append("                                                AND ( p.IsExecute IS NULL ");
            Query.Append("                                                      OR p.IsExecute = '0'");
            Query.Append("                                                    )");
            Query.Append("                                      )AS Sequence,");
            Query.Append("                     bizflow.BizFlowName ");
            Query.Append("           FROM      PCMWFRUNMAIN AS runmain WITH ( NOLOCK ) , ");
            Query.Append("                     dbo.PHRPA0001 AS pers WITH ( NOLOCK ) , ");
            Query.Append("                     dbo.PCMWFDEFBIZPROC AS defproc WITH ( NOLOCK ) , ");
            Query.Append("                     PCMWFRUNTASK AS runtask WITH ( NOLOCK ) , ");
            Query.Append("                     dbo.PCMWFRUNBIZDATA AS runbizdata WITH ( NOLOCK ), ");
            Query.Append("                     PCMWFDEFBIZFLOW AS bizflow WITH ( NOLOCK )");
            Query.Append("           WHERE     defproc.Active = '1' ");
            // The process is reached through PCMWFRUNBIZDATA, so a registration needs a
            // business-data row whose process is active.
            Query.Append("                     AND defproc.BizProcessID = runbizdata.BizProcessID ");
            Query.Append("                     AND runbizdata.RegID = runmain.RegID ");
            Query.Append("                     AND runtask.RegID = runmain.RegID ");
            Query.Append("                    AND pers.EmployeeID=runmain.EmpIDAs ");
            // Uses the bound parameter @d1 instead of an inline literal. The parameter is added to
            // whereClause after the filter is rendered.
            Query.Append("                    AND pers.StartDate <= @d1 AND pers.EndDate >= @d1 ");
            Query.Append("                    AND bizflow.BizFlowID=runtask.BizFlowIDRun ");
            // Restricts to the gathered RegIDs with one OR term each, written unquoted as their
            // ToString text. RegIDs 5 and 7 give AND ( runmain.RegID = 5 OR runmain.RegID = 7 ).
            // With nothing gathered, AND 1 = 0 keeps the statement valid and makes it return no
            // rows.
            if (runmains.Count() > 0)
            {
                Query.Append("  AND ( ");
                foreach (Dictionary<string, object> runmain in runmains)
                {
                    Query.Append(" runmain.RegID = " + runmain["RegID"].ToString() + "  OR");
                }
                // Every term ends in OR, so removing the last two characters drops only the final
                // OR.
                Query.Remove(Query.Length - 2, 2);
                Query.Append(" ) ");
            }
            else
                Query.Append("  AND 1 = 0 ");

            // Closes the derived table. The filter follows the alias tbl, so it names output
            // columns.
            Query.Append(") AS tbl ");
            StringBuilder mainQuery = new StringBuilder();
            var whereClause = new DbParameter[]{

            };
            var parameter = new DbParameter[]
            {
            };
            where.Clear();

            

            where = DictionaryData.Instance.GetWhereClauseByString(strWhereEmpId);
            // Filter for the token-free remainder of _params.
            string whereStatement = db.ConstructSQLQueryWhereClause(where, ref whereClause);
            // Appended after the ref call, so @d1 is in the final array whatever that call handed
            // back. It binds the pers date conditions.
            whereClause = whereClause.Concat(new[] { new DbParameter { Name = "@d1", Value = d1 } }).ToArray();

            mainQuery.Append(Query.ToString());
            if (where.Count > 0)
            {
                mainQuery.Append(whereStatement);
            }
            // Runs the outbox query through the configured DbAccess.
            item = dbaccess.ExecuteToDictionary(whereClause, ref parameter, mainQuery.ToString(), ref errMsg);

            return item;
        }

        /// <summary>
        /// Returns PCMEPMDLIST rows filtered by _params, preceded by one fixed row that has only
        /// LabelName Hiring and TableName PHRPA0015. The fixed row is included even when the query
        /// returns nothing. It carries just those two keys, so code that reads other columns from
        /// every row must allow for their absence.
        /// </summary>
        public List<Dictionary<string, object>> PDSCM0003(string _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<Dictionary<string, object>> item = new List<Dictionary<string, object>>();

            DataConfigSection section = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbaccess = new DbAccess(section.DatabaseType, section.Server, section.Database, section.User, section.Password);
            string type = section.DatabaseType.ToString();
            string withNoLock = "";
            // Hint for SQL Server, inserted after the table name inside the derived table.
            if (type == "SQLServer")
            {
                withNoLock = " WITH (NOLOCK) ";
            }

            StringBuilder sQuery = new StringBuilder();
            string query = string.Empty;
            string err = string.Empty;

            List<WhereClause> where = new List<WhereClause>();
            where = DictionaryData.Instance.GetWhereClauseByString(_params);

            var whereClause = new DbParameter[]
            {
            };
            var parameter = new DbParameter[]
            {
            };
            // The derived table tbl lets the filter name PCMEPMDLIST columns directly after the
            // alias.
            query = string.Format(@" SELECT * From (SELECT * FROM dbo.PCMEPMDLIST {0}) AS tbl", withNoLock);
            string mainQuery = db.ConstructSQLQueryWhereClause(where, ref whereClause);
            sQuery.Append(query);
            if (where.Count > 0)
            {
                sQuery.Append(mainQuery);
            }

            Dictionary<string, object> rowPDSlabel = new Dictionary<string, object>();
            rowPDSlabel.Add("LabelName", "Hiring");
            rowPDSlabel.Add("TableName", "PHRPA0015");

            List<Dictionary<string, object>> items = dbaccess.ExecuteToDictionary(whereClause, ref parameter, sQuery.ToString(), ref err);

            // Added to a new empty list before the query rows, so the fixed row is always element
            // 0 of the result.
            item.Add(rowPDSlabel);
            item.AddRange(items);

            return item;
        }

        /// <summary>
        /// Returns the PHRTVTOROUTE rows allowed for an employee's travel class and grade. All
        /// parsed filters first select the employee's PHRPA0060 rows, and the first row supplies
        /// TravelClass and TravelGrade. Every filter except EmployeeID is then applied to the route
        /// rows. No PHRPA0060 match gives an empty list.
        /// </summary>
        public List<Dictionary<string, object>> GetEmployeeTVRoute(string _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<Dictionary<string, object>> item = new List<Dictionary<string, object>>();

            DataConfigSection section = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbaccess = new DbAccess(section.DatabaseType, section.Server, section.Database, section.User, section.Password);
            string type = section.DatabaseType.ToString();
            string withNoLock = "";
            string where_clause = "";
            // Hint for SQL Server, placed after the route table name.
            if (type == "SQLServer")
            {
                withNoLock = " WITH (NOLOCK)  ";
            }

            List<WhereClause> where = new List<WhereClause>();
            where = DictionaryData.Instance.GetWhereClauseByString(_params);
            // Every parsed filter, including non-employee ones such as a date, also narrows this
            // PHRPA0060 lookup.
            var _dicEmp = db.GetData("PHRPA0060", where);
            if (_dicEmp.Count() > 0)
            {
                // Only the first matching row is used. EmployeeID is dropped next because the
                // route table is matched by class and grade instead.
                var _emp = _dicEmp.FirstOrDefault();
                where = where.Where(x => x.FieldName != "EmployeeID").ToList();
                // Class and grade are written as quoted literals after EscapeSqlValue doubles any
                // apostrophes.
                where_clause = "TravelClass='" + EscapeSqlValue(_emp["TravelClass"].ToString()) + "' and TravelGrade='" + EscapeSqlValue(_emp["TravelGrade"].ToString()) + "'";
            }
            else {
                return item;
            }
            // where_clause is always set when execution reaches this point, so the route query
            // always carries the class and grade condition inside the derived table.
            if (where_clause != "")
            {
                where_clause = " where " + where_clause;
            }
            StringBuilder sQuery = new StringBuilder();
            string query = string.Empty;
            string err = string.Empty;
            var whereClause = new DbParameter[]
            {
            };
            var parameter = new DbParameter[]
            {
            };
            // Class and grade restrict rows inside the derived table. The remaining filters are
            // appended after the alias tbl.
            query = @" select * from (SELECT * FROM PHRTVTOROUTE " + withNoLock + where_clause + ") as tbl ";
            string mainQuery = db.ConstructSQLQueryWhereClause(where, ref whereClause);
            sQuery.Append(query);
            if (where.Count > 0)
            {
                sQuery.Append(mainQuery);
            }
            // Returns every column of the allowed route rows. The travel type, class and provider
            // methods read TransportType, TransportClass and TransportProvider from them.
            item = dbaccess.ExecuteToDictionary(whereClause, ref parameter, sQuery.ToString(), ref err);

            return item;
        }

        /// <summary>
        /// Returns the transport types valid on the StartDate in _params, limited to the
        /// TransportType values of the employee's allowed routes. A '*' type on a route lifts the
        /// limit. With no route rows, including when the employee has no PHRPA0060 row, every valid
        /// type is returned.
        /// </summary>
        public List<Dictionary<string, object>> PDSTVTPTYP(string _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<Dictionary<string, object>> item = new List<Dictionary<string, object>>();

            DataConfigSection section = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbaccess = new DbAccess(section.DatabaseType, section.Server, section.Database, section.User, section.Password);
            string type = section.DatabaseType.ToString();
            string withNoLock = "";
            string where_clause = "";
            List<WhereClause> where = new List<WhereClause>();
            where = DictionaryData.Instance.GetWhereClauseByString(_params);
            // Called with the same _params, so the employee and StartDate filters drive the route
            // lookup as well.
            List<Dictionary<string, object>> items = GetEmployeeTVRoute(_params);
            if (items.Count > 0)
            {
                int _i = 0;
                // Builds an OR list of types. Routes with types A and B give TransportType='A'  OR
                // TransportType='B'. A '*' clears the list and stops the loop, so A followed by *
                // ends with no condition at all.
                foreach (Dictionary<string, object> row in items)
                {
                    // The separator goes before every term except the first. _i counts the terms
                    // already added.
                    if (_i == 0) { }
                    else where_clause += " OR ";

                    var transportType = row["TransportType"].ToString();
                    if (transportType == "*") {
                        where_clause = "";
                        break;
                    }
                    where_clause = where_clause + "TransportType='" + EscapeSqlValue(transportType) + "' ";
                    _i++;
                }
            }

            // Hint for SQL Server, placed after the type table name.
            if (type == "SQLServer")
            {
                withNoLock = " WITH (NOLOCK) ";
            }
            // The prefix is added only when terms remain. It filters the outer derived table.
            if (where_clause != "")
            {
                where_clause = "Where " + where_clause;
            }

            StringBuilder sQuery = new StringBuilder();
            string query = string.Empty;
            string err = string.Empty;

            // The parsed filters must include a StartDate entry. Without one, FirstOrDefault
            // returns null and TargetValue throws NullReferenceException. Only this value is taken
            // from where, so the other parsed filters play no part in this query.
            var StartDate = EscapeSqlValue(where.Where(x => x.FieldName == "StartDate").FirstOrDefault().TargetValue.ToString());

            var whereClause = new DbParameter[]
            {
            };
            var parameter = new DbParameter[]
            {
            };
            // Types valid on StartDate are selected inside the derived table, and the OR list
            // filters its rows outside it. The OR terms therefore cannot bypass the date
            // conditions.
            query = @"select * FROM ( SELECT * FROM PHRTVTPTYP " + withNoLock + " WHERE StartDate <= '" + StartDate + "' AND EndDate >='" + StartDate + "' ) as tbl  " + where_clause;
            sQuery.Append(query);
            // Returns every column of the permitted type rows.
            item = dbaccess.ExecuteToDictionary(whereClause, ref parameter, sQuery.ToString(), ref err);

            return item;
        }

        /// <summary>
        /// Returns the transport classes valid on the StartDate in _params, limited to the
        /// TransportClass values of the employee's routes. A '*' class or an empty route list lifts
        /// the limit. The steps match PDSTVTPTYP.
        /// </summary>
        public List<Dictionary<string, object>> PDSTVTPCLASS(string _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<Dictionary<string, object>> item = new List<Dictionary<string, object>>();

            DataConfigSection section = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbaccess = new DbAccess(section.DatabaseType, section.Server, section.Database, section.User, section.Password);
            string type = section.DatabaseType.ToString();
            string withNoLock = "";
            string where_clause = "";
            List<Dictionary<string, object>> items = GetEmployeeTVRoute(_params);
            if (items.Count > 0)
            {
                int _i = 0;
                // OR list of classes: X then Y gives TransportClass='X'  OR TransportClass='Y'. A
                // '*' at any point empties the list and ends the loop.
                foreach (Dictionary<string, object> row in items)
                {
                    if (_i == 0) { }
                    else where_clause += " OR ";

                    var transportClass = row["TransportClass"].ToString();
                    if (transportClass == "*")
                    {
                        where_clause = "";
                        break;
                    }
                    where_clause = where_clause + "TransportClass='" + EscapeSqlValue(transportClass) + "' ";
                    _i++;
                }
            }

            // Hint for SQL Server, placed after the class table name.
            if (type == "SQLServer")
            {
                withNoLock = " WITH (NOLOCK) ";
            }
            if (where_clause != "")
            {
                where_clause = "Where " + where_clause;
            }

            StringBuilder sQuery = new StringBuilder();
            string query = string.Empty;
            string err = string.Empty;

            List<WhereClause> where = new List<WhereClause>();
            where = DictionaryData.Instance.GetWhereClauseByString(_params);
            // A StartDate entry is required here as well. Without one, FirstOrDefault yields null
            // and the member access throws.
            var StartDate = EscapeSqlValue(where.Where(x => x.FieldName == "StartDate").FirstOrDefault().TargetValue.ToString());

            var whereClause = new DbParameter[]
            {
            };
            var parameter = new DbParameter[]
            {
            };
            // The date range is applied inside the derived table and the class OR list outside it,
            // so every OR term stays within the date range.
            query = @"select * FROM ( SELECT * FROM PHRTVTPCLASS " + withNoLock + " WHERE StartDate <= '" + StartDate + "'  AND EndDate >='" + StartDate + "' ) as tbl " + where_clause;
            sQuery.Append(query);
            item = dbaccess.ExecuteToDictionary(whereClause, ref parameter, sQuery.ToString(), ref err);

            return item;
        }

        /// <summary>
        /// Returns the transport providers valid on the StartDate in _params, limited to the
        /// TransportProvider values of the employee's routes. A '*' provider or an empty route list
        /// lifts the limit.
        /// </summary>
        public List<Dictionary<string, object>> PDSTVTPPROVID(string _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<Dictionary<string, object>> item = new List<Dictionary<string, object>>();

            DataConfigSection section = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbaccess = new DbAccess(section.DatabaseType, section.Server, section.Database, section.User, section.Password);
            string type = section.DatabaseType.ToString();
            string withNoLock = "";
            string where_clause = "";
            List<Dictionary<string, object>> items = GetEmployeeTVRoute(_params);
            if (items.Count > 0)
            {
                int _i = 0;
                // OR list of providers, built term by term. A '*' clears it and ends the loop,
                // leaving no provider condition.
                foreach (Dictionary<string, object> row in items)
                {
                    if (_i == 0) { }
                    else where_clause += " OR ";

                    var transportProvider = row["TransportProvider"].ToString();
                    if (transportProvider == "*")
                    {
                        where_clause = "";
                        break;
                    }
                    where_clause = where_clause + "TransportProvider='" + EscapeSqlValue(transportProvider) + "' ";
                    _i++;
                }
            }

            // Hint for SQL Server, placed after the provider table name.
            if (type == "SQLServer")
            {
                withNoLock = " WITH (NOLOCK) ";
            }
            if (where_clause != "")
            {
                where_clause = "Where " + where_clause;
            }

            StringBuilder sQuery = new StringBuilder();
            string query = string.Empty;
            string err = string.Empty;

            List<WhereClause> where = new List<WhereClause>();
            where = DictionaryData.Instance.GetWhereClauseByString(_params);
            // Requires a StartDate entry among the parsed filters. The value is quoted after its
            // apostrophes are doubled.
            var StartDate = EscapeSqlValue(where.Where(x => x.FieldName == "StartDate").FirstOrDefault().TargetValue.ToString());

            var whereClause = new DbParameter[]
            {
            };
            var parameter = new DbParameter[]
            {
            };
            // Providers valid on StartDate are selected inside the derived table, and the OR list
            // filters them outside it.
            query = @"select * FROM ( SELECT * FROM PHRTVTPPROVID " + withNoLock + " WHERE StartDate <= '" + StartDate + "'  AND EndDate >='" + StartDate + "' ) as tbl  " + where_clause;
            sQuery.Append(query);
            item = dbaccess.ExecuteToDictionary(whereClause, ref parameter, sQuery.ToString(), ref err);

            return item;
        }

        /// <summary>
        /// Returns PHRTVTOACCOM rows allowed for the employee's travel class and grade, found as in
        /// GetEmployeeTVRoute. The parsed filters pick the PHRPA0060 row, the first row supplies
        /// TravelClass and TravelGrade, and the filters other than EmployeeID apply to the
        /// accommodation rows. No PHRPA0060 match returns an empty list.
        /// </summary>
        public List<Dictionary<string, object>> GetEmployeeTVAccom(string _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<Dictionary<string, object>> item = new List<Dictionary<string, object>>();

            DataConfigSection section = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbaccess = new DbAccess(section.DatabaseType, section.Server, section.Database, section.User, section.Password);
            string type = section.DatabaseType.ToString();
            string withNoLock = "";
            string where_clause = "";
            // Hint for SQL Server, placed after the accommodation table name.
            if (type == "SQLServer")
            {
                withNoLock = " WITH (NOLOCK)  ";
            }

            List<WhereClause> where = new List<WhereClause>();
            where = DictionaryData.Instance.GetWhereClauseByString(_params);
            // All parsed filters narrow this PHRPA0060 lookup, not only EmployeeID.
            var _dicEmp = db.GetData("PHRPA0060", where);
            if (_dicEmp.Count() > 0)
            {
                // Only the first matching row is used. EmployeeID is then removed from the filters
                // for the accommodation query.
                var _emp = _dicEmp.FirstOrDefault();
                where = where.Where(x => x.FieldName != "EmployeeID").ToList();
                // Both values are quoted after EscapeSqlValue doubles any apostrophes.
                where_clause = "TravelClass='" + EscapeSqlValue(_emp["TravelClass"].ToString()) + "'  AND  TravelGrade='" + EscapeSqlValue(_emp["TravelGrade"].ToString()) + "'";
            }
            else
            {
                return item;
            }
            if (where_clause != "")
            {
                where_clause = " where " + where_clause;
            }

            StringBuilder sQuery = new StringBuilder();
            string query = string.Empty;
            string err = string.Empty;
            var whereClause = new DbParameter[]
            {
            };
            var parameter = new DbParameter[]
            {
            };
            // Class and grade restrict rows inside the derived table, and the remaining filters
            // follow the alias tbl.
            query = @"Select * from ( SELECT * FROM PHRTVTOACCOM " + withNoLock + where_clause +") as tbl";
            string mainQuery = db.ConstructSQLQueryWhereClause(where, ref whereClause);
            sQuery.Append(query);
            if (where.Count > 0)
            {
                sQuery.Append(mainQuery);
            }
            // Returns every column of the allowed accommodation rows, which feed the accommodation
            // type and class lists.
            item = dbaccess.ExecuteToDictionary(whereClause, ref parameter, sQuery.ToString(), ref err);

            return item;
        }

        /// <summary>
        /// Returns the accommodation types valid on the StartDate in _params, limited to the
        /// AccommodationType values from GetEmployeeTVAccom. A '*' value or no allowance rows lifts
        /// the limit.
        /// </summary>
        public List<Dictionary<string, object>> PDSTVACCOMTYP(string _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<Dictionary<string, object>> item = new List<Dictionary<string, object>>();

            DataConfigSection section = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbaccess = new DbAccess(section.DatabaseType, section.Server, section.Database, section.User, section.Password);
            string type = section.DatabaseType.ToString();
            string withNoLock = "";
            string where_clause = "";
            List<Dictionary<string, object>> items = GetEmployeeTVAccom(_params);
            if (items.Count > 0)
            {
                int _i = 0;
                // OR list over the allowance rows. A '*' empties it and stops the loop, so the
                // type table is returned unrestricted.
                foreach (Dictionary<string, object> row in items)
                {
                    if (_i == 0) { }
                    else where_clause += " OR ";

                    var accommodationType = row["AccommodationType"].ToString();
                    if (accommodationType == "*")
                    {
                        where_clause = "";
                        break;
                    }
                    where_clause = where_clause + "    AccomodationType='" + EscapeSqlValue(accommodationType) + "' ";
                    _i++;
                }
            }

            // Hint for SQL Server, placed after the type table name.
            if (type == "SQLServer")
            {
                withNoLock = " WITH (NOLOCK) ";
            }
            if (where_clause != "")
            {
                where_clause = "Where " + where_clause;
            }

            StringBuilder sQuery = new StringBuilder();
            string query = string.Empty;
            string err = string.Empty;

            List<WhereClause> where = new List<WhereClause>();
            where = DictionaryData.Instance.GetWhereClauseByString(_params);
            // StartDate must be among the parsed filters, or FirstOrDefault returns null and
            // TargetValue throws NullReferenceException.
            var StartDate = EscapeSqlValue(where.Where(x => x.FieldName == "StartDate").FirstOrDefault().TargetValue.ToString());

            var whereClause = new DbParameter[]
            {
            };
            var parameter = new DbParameter[]
            {
            };
            // The date range sits inside the derived table, and the OR list filters it from
            // outside.
            query = @"select * FROM ( SELECT * FROM PHRTVACCOMTYP " + withNoLock + " WHERE StartDate <= '" + StartDate + "'  AND  EndDate >='" + StartDate + "' ) as tbl " + where_clause;
            sQuery.Append(query);
            item = dbaccess.ExecuteToDictionary(whereClause, ref parameter, sQuery.ToString(), ref err);

            return item;
        }

        /// <summary>
        /// Returns the accommodation classes valid on the StartDate in _params, limited to the
        /// AccommodationClass values from GetEmployeeTVAccom. A '*' or an empty allowance list
        /// lifts the limit.
        /// </summary>
        public List<Dictionary<string, object>> PDSTVACCOMCLASS(string _params)
        {
            IDatabase db = DatabaseFactory.Create();
            List<Dictionary<string, object>> item = new List<Dictionary<string, object>>();

            DataConfigSection section = ConfigurationManager.GetSection("SolreraDataAccess") as DataConfigSection;
            DbAccess dbaccess = new DbAccess(section.DatabaseType, section.Server, section.Database, section.User, section.Password);
            string type = section.DatabaseType.ToString();
            string withNoLock = "";
            string where_clause = "";
            List<Dictionary<string, object>> items = GetEmployeeTVAccom(_params);
            if (items.Count > 0)
            {
                int _i = 0;
                // OR list of classes: X then Y gives AccommodationClass='X'  OR
                // AccommodationClass='Y'. A '*' clears it and ends the loop.
                foreach (Dictionary<string, object> row in items)
                {
                    if (_i == 0) { }
                    else where_clause += " OR ";

                    var accommodationClass = row["AccommodationClass"].ToString();
                    if (accommodationClass == "*")
                    {
                        where_clause = "";
                        break;
                    }
                    where_clause = where_clause + "AccommodationClass='" + EscapeSqlValue(accommodationClass) + "' ";
                    _i++;
                }
            }

            // Hint for SQL Server, placed after the class table name.
            if (type == "SQLServer")
            {
                withNoLock = " WITH (NOLOCK) ";
            }
            if (where_clause != "")
            {
                where_clause = "Where " + where_clause;
            }

            StringBuilder sQuery = new StringBuilder();
            string query = string.Empty;
            string err = string.Empty;

            List<WhereClause> where = new List<WhereClause>();
            where = DictionaryData.Instance.GetWhereClauseByString(_params);
            // A StartDate entry is required. Its value is quoted after the apostrophes are
            // doubled.
            var StartDate = EscapeSqlValue(where.Where(x => x.FieldName == "StartDate").FirstOrDefault().TargetValue.ToString());

            var whereClause = new DbParameter[]
            {
            };
            var parameter = new DbParameter[]
            {
            };
            // Classes valid on StartDate are picked inside the derived table, and the OR list
            // narrows them outside it.
            query = @"select * FROM ( SELECT * FROM PHRTVACCOMCLASS  " + withNoLock + " WHERE StartDate <= '" + StartDate + "'  AND  EndDate >='" + StartDate + "' ) as tbl " + where_clause;
            sQuery.Append(query);
            item = dbaccess.ExecuteToDictionary(whereClause, ref parameter, sQuery.ToString(), ref err);

            return item;
        }

        /// <summary>
        /// Doubles every single quote in the value's text so it can sit inside a quoted SQL
        /// literal: it's becomes it''s. A null value returns null, which concatenation and
        /// AppendFormat turn into an empty string, giving ''. Only quotes change; every other
        /// character, including % and _, passes through unchanged.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }
}
