-- Rows the code of SoldeVex.PriveBex.Data.Element needs to run (no HR data).
-- Data dictionary, data-source catalog, configuration rows and message texts.

-- Column types (SDATATABLEFIELD.DataType) and table types (SDATATABLE.TableType)
INSERT INTO SDATATYPE (Id, Name) VALUES
    ('01', 'Table'),
    ('02', 'Data source'),
    ('10', 'String'),
    ('11', 'NumberInt'),
    ('12', 'NumberDecimal'),
    ('13', 'DateTime'),
    ('14', 'Binary')
GO

-- Table classes (SDATATABLE.TableClass)
INSERT INTO STABLECLASS (TableClass, Description) VALUES
    ('SYS', 'System and data dictionary'),
    ('CFG', 'Configuration and customizing'),
    ('MD', 'Master data'),
    ('TRX', 'Transaction data'),
    ('TPL', 'Upload template'),
    ('DS', 'Data source')
GO

-- Catalog of the physical tables (TableType '01'); TimeConstraint 'Y' sends SaveTableData to SaveMasterData
INSERT INTO SDATATABLE (TableName, TableDescription, TableType, TableClass, DevStatus, IsEditable, TimeConstraint, StoreTable) VALUES
    ('SDATATABLE', 'Table catalog', '01', 'SYS', '1', '1', 'N', ''),
    ('SDATATABLEFIELD', 'Column dictionary', '01', 'SYS', '1', '1', 'N', ''),
    ('SDATATYPE', 'Column and table type codes', '01', 'SYS', '1', '1', 'N', ''),
    ('SDATAFIELDREF', 'Field reference', '01', 'SYS', '1', '1', 'N', ''),
    ('SDATAFIELDREFTXT', 'Field reference texts', '01', 'SYS', '1', '1', 'N', ''),
    ('STABLECLASS', 'Table classes', '01', 'SYS', '1', '1', 'N', ''),
    ('SDATASOURCE', 'Data sources', '01', 'SYS', '1', '1', 'N', ''),
    ('SDATATABLERELATION', 'Header/detail table relations', '01', 'SYS', '1', '1', 'N', ''),
    ('SDATAACTIONMETHOD', 'Data-action plugin registry', '01', 'SYS', '1', '1', 'N', ''),
    ('SMESSAGE', 'Message texts', '01', 'SYS', '1', '1', 'N', ''),
    ('SFILECATALOG', 'File store', '01', 'SYS', '1', '1', 'N', ''),
    ('SMENU', 'Menus', '01', 'SYS', '1', '1', 'N', ''),
    ('SMENUTXT', 'Menu texts', '01', 'SYS', '1', '1', 'N', ''),
    ('SUSER', 'Users and sessions', '01', 'SYS', '1', '1', 'N', ''),
    ('SUSERERECRUITMENT', 'Applicant users and sessions', '01', 'SYS', '1', '1', 'N', ''),
    ('SUSERGENERALDATA', 'User general data', '01', 'SYS', '1', '1', 'N', ''),
    ('SUSERPERSONALIZATION', 'User personalization', '01', 'SYS', '1', '1', 'N', ''),
    ('SUSERPROFILE', 'User roles', '01', 'SYS', '1', '1', 'N', ''),
    ('PCMEPGENPARAM', 'General parameters', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMEPAPPCONFIG', 'Application configuration', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMEPMDLIST', 'Master-data table list', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMEPMDCON', 'Master-data configuration', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMEPMDCONSUBCONF', 'Master-data subtype configuration', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMEPMDCONSUB', 'Wage types per master-data table', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMEPMODULETYPE', 'Master-data module types', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMEPMDHEADER', 'Master-data screen header fields', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMEPRPTSELECTION', 'Report selection fields', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMFUNC', 'Default-value functions', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMEPGROUPPICREMINDER', 'Reminder groups', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMSTGRUP', 'Statistic groups', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMBSENTERPRISENUMBERDOC', 'Document number ranges', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMEPCOMPID', 'Companies', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMEPEMPAREA', 'Employee areas', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMEPEMPOFF', 'Employee offices', '01', 'CFG', '1', '1', 'N', ''),
    ('PCUSTEMPAREA', 'Employee areas (customer)', '01', 'CFG', '1', '1', 'N', ''),
    ('PCUSTEMPOFFICE', 'Employee offices (customer)', '01', 'CFG', '1', '1', 'N', ''),
    ('PCUSTROLE', 'Roles', '01', 'CFG', '1', '1', 'N', ''),
    ('PCUSTAUTHORIZATIONOBJECT', 'Authorization objects and their fields', '01', 'CFG', '1', '1', 'N', ''),
    ('PCUSTFEATURE', 'Role features (menus)', '01', 'CFG', '1', '1', 'N', ''),
    ('PCUSTPROFILE', 'Role authorization values', '01', 'CFG', '1', '1', 'N', ''),
    ('PHROM0001', 'Object header', '01', 'MD', '1', '1', 'N', ''),
    ('PHROM0002', 'Relationships', '01', 'MD', '1', '1', 'N', ''),
    ('PHROM0006', 'Position data', '01', 'MD', '1', '1', 'N', ''),
    ('PHROM0007', 'Job cost assignment', '01', 'MD', '1', '1', 'N', ''),
    ('PHROM0008', 'Job requirements', '01', 'MD', '1', '1', 'N', ''),
    ('PHROM0018', 'Job level and function', '01', 'MD', '1', '1', 'N', ''),
    ('PHROMJOBLVL', 'Job levels', '01', 'CFG', '1', '1', 'N', ''),
    ('PHROMJOBFUNCT', 'Job functions', '01', 'CFG', '1', '1', 'N', ''),
    ('PHROM0035', 'Training events', '01', 'MD', '1', '1', 'N', ''),
    ('PHROM0036', 'Training attendance', '01', 'MD', '1', '1', 'N', ''),
    ('PCMEPORMOBJ', 'Object classes and number ranges', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMEPORMOBJREL', 'Allowed relations per object class pair', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMEPORMREL', 'Relation types', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMEPORMMDLIST', 'Tables per object class', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMEPORMUPLOAD', 'OM upload modules', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMEPORMRELSTRPAT', 'Allowed structure patterns', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRPA0001', 'Personal data', '01', 'MD', '1', '1', 'Y', ''),
    ('PHRPA0002', 'Organisational assignment', '01', 'MD', '1', '1', 'Y', ''),
    ('PHRPA0003', 'Payroll and bank data', '01', 'MD', '1', '1', 'Y', ''),
    ('PHRPA0004', 'Recurring wage types', '01', 'MD', '1', '1', 'Y', ''),
    ('PHRPA0005', 'Additional wage types', '01', 'MD', '1', '1', 'Y', ''),
    ('PHRPA0032', 'Other payments 1', '01', 'MD', '1', '1', 'Y', ''),
    ('PHRPA0033', 'Other payments 2', '01', 'MD', '1', '1', 'Y', ''),
    ('PHRPA0034', 'Other payments 3', '01', 'MD', '1', '1', 'Y', ''),
    ('PHRPA0015', 'Hiring and employee control', '01', 'MD', '1', '1', 'N', ''),
    ('PHRPA0016', 'Attendance and time entries', '01', 'MD', '1', '1', 'Y', ''),
    ('PHRPA0018', 'Absence and delegation', '01', 'MD', '1', '1', 'Y', ''),
    ('PHRPA0025', 'Work schedule assignment', '01', 'MD', '1', '1', 'Y', ''),
    ('PHRPA0029', 'Appraisal results', '01', 'MD', '1', '1', 'N', ''),
    ('PHRPA0037', 'Employee documents', '01', 'MD', '1', '1', 'Y', ''),
    ('PHRPA0052', 'Tasks and reminders', '01', 'MD', '1', '1', 'Y', ''),
    ('PHRPA0060', 'Travel entitlement', '01', 'MD', '1', '1', 'Y', ''),
    ('PHRPA0125', 'Day type per date', '01', 'MD', '1', '1', 'N', ''),
    ('PHRPATASKTYP', 'Task types', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRPAGENDER', 'Genders', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRPACVHEADER', 'CV sections', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRPACVDETAIL', 'CV section fields', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRPAWIZMAIN', 'Wizards', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRPAWIZDETAIL', 'Wizard steps', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRPAWIZFIELD', 'Wizard field defaults', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRPYPGCTRL', 'Payroll group control', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRPYCU0300', 'Wage type definitions', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRPYCU0303', 'Wage type values (valuation I1)', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRPYCU0304', 'Wage type values (valuation I2)', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRPYTR0300', 'Payroll result header', '01', 'TRX', '1', '1', 'N', ''),
    ('PHRPYTR0301', 'Payroll result lines', '01', 'TRX', '1', '1', 'N', ''),
    ('PHRPYTR0301CUM', 'Payroll cumulated amounts', '01', 'TRX', '1', '1', 'N', ''),
    ('PHRPYTAXOFF', 'Tax offices', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRPYPGRUP', 'Payroll groups', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRPYPAREA', 'Payroll areas', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRPYPCLASS', 'Payroll classes', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRPYPGRAD', 'Payroll grades', '01', 'CFG', '1', '1', 'N', ''),
    ('INITPAYCUM', 'Template: initial payroll cumulatives upload (definition only, holds no rows)', '01', 'TPL', '1', '1', 'N', ''),
    ('PHRTMWSCAL', 'Work schedule calendar', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRTMWSGEN', 'Work schedule week days', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRTMWSTYP', 'Work schedule types', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRTVTOROUTE', 'Travel route entitlements', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRTVTOACCOM', 'Travel accommodation entitlements', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRTVTPTYP', 'Transport types', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRTVTPCLASS', 'Transport classes', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRTVTPPROVID', 'Transport providers', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRTVACCOMTYP', 'Accommodation types', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRTVACCOMCLASS', 'Accommodation classes', '01', 'CFG', '1', '1', 'N', ''),
    ('PHRRC0001', 'Applicant personal data', '01', 'MD', '1', '1', 'N', ''),
    ('PHRRC0002', 'Applicant actions', '01', 'MD', '1', '1', 'N', ''),
    ('PHRSTEMP0001', 'Employee statistics', '01', 'TRX', '1', '1', 'N', ''),
    ('PCMWFRUNMAIN', 'Workflow requests', '01', 'TRX', '1', '1', 'N', ''),
    ('PCMWFRUNTASK', 'Workflow request steps', '01', 'TRX', '1', '1', 'N', ''),
    ('PCMWFRUNPIC', 'Workflow persons in charge', '01', 'TRX', '1', '1', 'N', ''),
    ('PCMWFRUNAPPR', 'Workflow approvers', '01', 'TRX', '1', '1', 'N', ''),
    ('PCMWFRUNBIZDATA', 'Workflow request business process', '01', 'TRX', '1', '1', 'N', ''),
    ('PCMWFDEFBIZPROC', 'Workflow business processes', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMWFDEFBIZFLOW', 'Workflow business flows', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMWFDEFTASK', 'Workflow tasks', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMWFDEFBIZDATA', 'Workflow task fields', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMWFDEFTABLEBODY', 'Workflow form tables', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMWFCUSTFLOWTYPE', 'Workflow flow types', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMWFCUSTGRUPAPPR', 'Workflow approver groups', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMFILOCOAGL', 'Chart-of-accounts GL accounts', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMFICOMPCOA', 'Chart of accounts per company', '01', 'CFG', '1', '1', 'N', ''),
    ('PCMFICOMPGL', 'Company GL accounts', '01', 'CFG', '1', '1', 'N', ''),
    ('PTRFICOMPACCBALANCE', 'Company account balances', '01', 'TRX', '1', '1', 'N', ''),
    ('PMDSL0001', 'Sub-ledger master', '01', 'CFG', '1', '1', 'N', ''),
    ('PROJECTENGAGEMENT', 'Project engagements', '01', 'TRX', '1', '1', 'N', ''),
    ('PTRSALESHEADER', 'Sales document headers', '01', 'TRX', '1', '1', 'N', ''),
    ('PDSORMUPLOAD', 'Template: org structure upload (definition only, holds no rows)', '01', 'TPL', '1', '1', 'N', '')
GO

-- Catalog of the data sources (TableType '02'): StoreTable names the LoadDataSet/LoadStoreData method
INSERT INTO SDATATABLE (TableName, TableDescription, TableType, TableClass, DevStatus, IsEditable, TimeConstraint, StoreTable) VALUES
    ('DataSet1', 'Data source DataSet1', '02', 'DS', '1', '0', 'N', 'DataSet1'),
    ('DataSetBirthPlace', 'Data source DataSetBirthPlace', '02', 'DS', '1', '0', 'N', 'DataSetBirthPlace'),
    ('GetHeaderMD', 'Data source GetHeaderMD', '02', 'DS', '1', '0', 'N', 'GetHeaderMD'),
    ('GetWizardParam', 'Data source GetWizardParam', '02', 'DS', '1', '0', 'N', 'GetWizardParam'),
    ('GetAllJobTitle', 'Data source GetAllJobTitle', '02', 'DS', '1', '0', 'N', 'GetAllJobTitle'),
    ('GetAllJobReq', 'Data source GetAllJobReq', '02', 'DS', '1', '0', 'N', 'GetAllJobReq'),
    ('DataSetPayrollResult', 'Data source DataSetPayrollResult', '02', 'DS', '1', '0', 'N', 'DataSetPayrollResult'),
    ('DataSetStructureWF', 'Data source DataSetStructureWF', '02', 'DS', '1', '0', 'N', 'DataSetStructureWF'),
    ('PDSWFTABLETASK', 'Data source PDSWFTABLETASK', '02', 'DS', '1', '0', 'N', 'PDSWFTABLETASK'),
    ('PDSWFDEFTABLEBODY', 'Data source PDSWFDEFTABLEBODY', '02', 'DS', '1', '0', 'N', 'PDSWFDEFTABLEBODY'),
    ('PDSTR0001', 'Data source PDSTR0001', '02', 'DS', '1', '0', 'N', 'PDSTR0001'),
    ('SGENERATEUSER', 'Data source SGENERATEUSER', '02', 'DS', '1', '0', 'N', 'SGENERATEUSER'),
    ('PDSWFINBOX0002', 'Data source PDSWFINBOX0002', '02', 'DS', '1', '0', 'N', 'PDSWFINBOX0002'),
    ('PDSPA0013', 'Data source PDSPA0013', '02', 'DS', '1', '0', 'N', 'PDSPA0013'),
    ('PDSWFDRAFT0002', 'Data source PDSWFDRAFT0002', '02', 'DS', '1', '0', 'N', 'PDSWFDRAFT0002'),
    ('PDSWFARCHIVE0002', 'Data source PDSWFARCHIVE0002', '02', 'DS', '1', '0', 'N', 'PDSWFARCHIVE0002'),
    ('ListRegIDOutboxCreatedByMe', 'Data source ListRegIDOutboxCreatedByMe', '02', 'DS', '1', '0', 'N', 'ListRegIDOutboxCreatedByMe'),
    ('ListRegIDOutboxCreatedOnMyBehalf', 'Data source ListRegIDOutboxCreatedOnMyBehalf', '02', 'DS', '1', '0', 'N', 'ListRegIDOutboxCreatedOnMyBehalf'),
    ('PDSWFOUTBOX0002', 'Data source PDSWFOUTBOX0002', '02', 'DS', '1', '0', 'N', 'PDSWFOUTBOX0002'),
    ('PDSCM0003', 'Data source PDSCM0003', '02', 'DS', '1', '0', 'N', 'PDSCM0003'),
    ('GetEmployeeTVRoute', 'Data source GetEmployeeTVRoute', '02', 'DS', '1', '0', 'N', 'GetEmployeeTVRoute'),
    ('PDSTVTPTYP', 'Data source PDSTVTPTYP', '02', 'DS', '1', '0', 'N', 'PDSTVTPTYP'),
    ('PDSTVTPCLASS', 'Data source PDSTVTPCLASS', '02', 'DS', '1', '0', 'N', 'PDSTVTPCLASS'),
    ('PDSTVTPPROVID', 'Data source PDSTVTPPROVID', '02', 'DS', '1', '0', 'N', 'PDSTVTPPROVID'),
    ('GetEmployeeTVAccom', 'Data source GetEmployeeTVAccom', '02', 'DS', '1', '0', 'N', 'GetEmployeeTVAccom'),
    ('PDSTVACCOMTYP', 'Data source PDSTVACCOMTYP', '02', 'DS', '1', '0', 'N', 'PDSTVACCOMTYP'),
    ('PDSTVACCOMCLASS', 'Data source PDSTVACCOMCLASS', '02', 'DS', '1', '0', 'N', 'PDSTVACCOMCLASS'),
    ('GetDataType', 'Data source GetDataType', '02', 'DS', '1', '0', 'N', 'GetDataType'),
    ('GetDataFieldReference', 'Data source GetDataFieldReference', '02', 'DS', '1', '0', 'N', 'GetDataFieldReference'),
    ('GetDataFieldReference1', 'Data source GetDataFieldReference1', '02', 'DS', '1', '0', 'N', 'GetDataFieldReference1'),
    ('GetDataFieldReferenceTxt', 'Data source GetDataFieldReferenceTxt', '02', 'DS', '1', '0', 'N', 'GetDataFieldReferenceTxt'),
    ('GetTableDataTable', 'Data source GetTableDataTable', '02', 'DS', '1', '0', 'N', 'GetTableDataTable'),
    ('GetTableDataTableField', 'Data source GetTableDataTableField', '02', 'DS', '1', '0', 'N', 'GetTableDataTableField'),
    ('GetRoleId', 'Data source GetRoleId', '02', 'DS', '1', '0', 'N', 'GetRoleId'),
    ('GetFeature', 'Data source GetFeature', '02', 'DS', '1', '0', 'N', 'GetFeature'),
    ('GetUserRole', 'Data source GetUserRole', '02', 'DS', '1', '0', 'N', 'GetUserRole'),
    ('GetUserPersonalization', 'Data source GetUserPersonalization', '02', 'DS', '1', '0', 'N', 'GetUserPersonalization'),
    ('GetCustAutorizationObject', 'Data source GetCustAutorizationObject', '02', 'DS', '1', '0', 'N', 'GetCustAutorizationObject'),
    ('GetUserProfile', 'Data source GetUserProfile', '02', 'DS', '1', '0', 'N', 'GetUserProfile'),
    ('GetAllUserData', 'Data source GetAllUserData', '02', 'DS', '1', '0', 'N', 'GetAllUserData'),
    ('GetFileCatalog', 'Data source GetFileCatalog', '02', 'DS', '1', '0', 'N', 'GetFileCatalog'),
    ('GetAreaOffice', 'Data source GetAreaOffice', '02', 'DS', '1', '0', 'N', 'GetAreaOffice'),
    ('GetCustProfile', 'Data source GetCustProfile', '02', 'DS', '1', '0', 'N', 'GetCustProfile'),
    ('DatasetTest1', 'Data source DatasetTest1', '02', 'DS', '1', '0', 'N', 'DatasetTest1'),
    ('DatasetTest2', 'Data source DatasetTest2', '02', 'DS', '1', '0', 'N', 'DatasetTest2'),
    ('DatasetTest3', 'Data source DatasetTest3', '02', 'DS', '1', '0', 'N', 'DatasetTest3'),
    ('GetEmpLookUp', 'Data source GetEmpLookUp', '02', 'DS', '1', '0', 'N', 'GetEmpLookUp'),
    ('GetAppLookUp', 'Data source GetAppLookUp', '02', 'DS', '1', '0', 'N', 'GetAppLookUp'),
    ('GetAllField', 'Data source GetAllField', '02', 'DS', '1', '0', 'N', 'GetAllField'),
    ('GetCutStructure', 'Data source GetCutStructure', '02', 'DS', '1', '0', 'N', 'GetCutStructure'),
    ('GetCVAllField', 'Data source GetCVAllField', '02', 'DS', '1', '0', 'N', 'GetCVAllField'),
    ('GetRptFieldSelections', 'Data source GetRptFieldSelections', '02', 'DS', '1', '0', 'N', 'GetRptFieldSelections'),
    ('FilterAppLookup', 'Data source FilterAppLookup', '02', 'DS', '1', '0', 'N', 'FilterAppLookup'),
    ('GetAllWizardInfo', 'Data source GetAllWizardInfo', '02', 'DS', '1', '0', 'N', 'GetAllWizardInfo'),
    ('DataSetWTReport', 'Data source DataSetWTReport', '02', 'DS', '1', '0', 'N', 'DataSetWTReport'),
    ('LookupTableNameBI', 'Data source LookupTableNameBI', '02', 'DS', '1', '0', 'N', 'LookupTableNameBI'),
    ('LookupStatisticGroup', 'Data source LookupStatisticGroup', '02', 'DS', '1', '0', 'N', 'LookupStatisticGroup'),
    ('LookupMenuManagement', 'Data source LookupMenuManagement', '02', 'DS', '1', '0', 'N', 'LookupMenuManagement'),
    ('GetWtDesc', 'Data source GetWtDesc', '02', 'DS', '1', '0', 'N', 'GetWtDesc'),
    ('PDSPA0012', 'Data source PDSPA0012', '02', 'DS', '1', '0', 'N', 'PDSPA0012'),
    ('GetObjORM', 'Data source GetObjORM', '02', 'DS', '1', '0', 'N', 'GetObjORM'),
    ('GetAppLookUpQuickSearch', 'Data source GetAppLookUpQuickSearch', '02', 'DS', '1', '0', 'N', 'GetAppLookUpQuickSearch'),
    ('GetVacantMPP', 'Data source GetVacantMPP', '02', 'DS', '1', '0', 'N', 'GetVacantMPP'),
    ('GetHeadCountMPP', 'Data source GetHeadCountMPP', '02', 'DS', '1', '0', 'N', 'GetHeadCountMPP'),
    ('GetEmployeeBirthDays', 'Data source GetEmployeeBirthDays', '02', 'DS', '1', '0', 'N', 'GetEmployeeBirthDays'),
    ('GetEmployeeReminder', 'Data source GetEmployeeReminder', '02', 'DS', '1', '0', 'N', 'GetEmployeeReminder'),
    ('GetEmployeeTopPerformance', 'Data source GetEmployeeTopPerformance', '02', 'DS', '1', '0', 'N', 'GetEmployeeTopPerformance'),
    ('GetEmployeeGender', 'Data source GetEmployeeGender', '02', 'DS', '1', '0', 'N', 'GetEmployeeGender'),
    ('GetLookupPayResult', 'Data source GetLookupPayResult', '02', 'DS', '1', '0', 'N', 'GetLookupPayResult'),
    ('GetWorkScheduleDetail', 'Data source GetWorkScheduleDetail', '02', 'DS', '1', '0', 'N', 'GetWorkScheduleDetail'),
    ('GetInboxWF', 'Data source GetInboxWF', '02', 'DS', '1', '0', 'N', 'GetInboxWF'),
    ('GetObjectOMHistory', 'Data source GetObjectOMHistory', '02', 'DS', '1', '0', 'N', 'GetObjectOMHistory'),
    ('PDSOM0007', 'Data source PDSOM0007', '02', 'DS', '1', '0', 'N', 'PDSOM0007'),
    ('PDSWFFORWARDTASKRESULT', 'Data source PDSWFFORWARDTASKRESULT', '02', 'DS', '1', '0', 'N', 'PDSWFFORWARDTASKRESULT'),
    ('DEMOPDSTL0012', 'Data source DEMOPDSTL0012', '02', 'DS', '1', '0', 'N', 'DEMOPDSTL0012'),
    ('DEMOPDSTL0007', 'Data source DEMOPDSTL0007', '02', 'DS', '1', '0', 'N', 'DEMOPDSTL0007'),
    ('PDSEMP0002', 'Employee list (store)', '02', 'DS', '1', '0', 'N', 'GetEmpLookUp')
GO

INSERT INTO SDATASOURCE (DataSourceName, TableName) VALUES
    ('DataSet1', 'DataSet1'),
    ('DataSetBirthPlace', 'DataSetBirthPlace'),
    ('GetHeaderMD', 'GetHeaderMD'),
    ('GetWizardParam', 'GetWizardParam'),
    ('GetAllJobTitle', 'GetAllJobTitle'),
    ('GetAllJobReq', 'GetAllJobReq'),
    ('DataSetPayrollResult', 'DataSetPayrollResult'),
    ('DataSetStructureWF', 'DataSetStructureWF'),
    ('PDSWFTABLETASK', 'PDSWFTABLETASK'),
    ('PDSWFDEFTABLEBODY', 'PDSWFDEFTABLEBODY'),
    ('PDSTR0001', 'PDSTR0001'),
    ('SGENERATEUSER', 'SGENERATEUSER'),
    ('PDSWFINBOX0002', 'PDSWFINBOX0002'),
    ('PDSPA0013', 'PDSPA0013'),
    ('PDSWFDRAFT0002', 'PDSWFDRAFT0002'),
    ('PDSWFARCHIVE0002', 'PDSWFARCHIVE0002'),
    ('ListRegIDOutboxCreatedByMe', 'ListRegIDOutboxCreatedByMe'),
    ('ListRegIDOutboxCreatedOnMyBehalf', 'ListRegIDOutboxCreatedOnMyBehalf'),
    ('PDSWFOUTBOX0002', 'PDSWFOUTBOX0002'),
    ('PDSCM0003', 'PDSCM0003'),
    ('GetEmployeeTVRoute', 'GetEmployeeTVRoute'),
    ('PDSTVTPTYP', 'PDSTVTPTYP'),
    ('PDSTVTPCLASS', 'PDSTVTPCLASS'),
    ('PDSTVTPPROVID', 'PDSTVTPPROVID'),
    ('GetEmployeeTVAccom', 'GetEmployeeTVAccom'),
    ('PDSTVACCOMTYP', 'PDSTVACCOMTYP'),
    ('PDSTVACCOMCLASS', 'PDSTVACCOMCLASS'),
    ('GetDataType', 'GetDataType'),
    ('GetDataFieldReference', 'GetDataFieldReference'),
    ('GetDataFieldReference1', 'GetDataFieldReference1'),
    ('GetDataFieldReferenceTxt', 'GetDataFieldReferenceTxt'),
    ('GetTableDataTable', 'GetTableDataTable'),
    ('GetTableDataTableField', 'GetTableDataTableField'),
    ('GetRoleId', 'GetRoleId'),
    ('GetFeature', 'GetFeature'),
    ('GetUserRole', 'GetUserRole'),
    ('GetUserPersonalization', 'GetUserPersonalization'),
    ('GetCustAutorizationObject', 'GetCustAutorizationObject'),
    ('GetUserProfile', 'GetUserProfile'),
    ('GetAllUserData', 'GetAllUserData'),
    ('GetFileCatalog', 'GetFileCatalog'),
    ('GetAreaOffice', 'GetAreaOffice'),
    ('GetCustProfile', 'GetCustProfile'),
    ('DatasetTest1', 'DatasetTest1'),
    ('DatasetTest2', 'DatasetTest2'),
    ('DatasetTest3', 'DatasetTest3'),
    ('GetEmpLookUp', 'GetEmpLookUp'),
    ('GetAppLookUp', 'GetAppLookUp'),
    ('GetAllField', 'GetAllField'),
    ('GetCutStructure', 'GetCutStructure'),
    ('GetCVAllField', 'GetCVAllField'),
    ('GetRptFieldSelections', 'GetRptFieldSelections'),
    ('FilterAppLookup', 'FilterAppLookup'),
    ('GetAllWizardInfo', 'GetAllWizardInfo'),
    ('DataSetWTReport', 'DataSetWTReport'),
    ('LookupTableNameBI', 'LookupTableNameBI'),
    ('LookupStatisticGroup', 'LookupStatisticGroup'),
    ('LookupMenuManagement', 'LookupMenuManagement'),
    ('GetWtDesc', 'GetWtDesc'),
    ('PDSPA0012', 'PDSPA0012'),
    ('GetObjORM', 'GetObjORM'),
    ('GetAppLookUpQuickSearch', 'GetAppLookUpQuickSearch'),
    ('GetVacantMPP', 'GetVacantMPP'),
    ('GetHeadCountMPP', 'GetHeadCountMPP'),
    ('GetEmployeeBirthDays', 'GetEmployeeBirthDays'),
    ('GetEmployeeReminder', 'GetEmployeeReminder'),
    ('GetEmployeeTopPerformance', 'GetEmployeeTopPerformance'),
    ('GetEmployeeGender', 'GetEmployeeGender'),
    ('GetLookupPayResult', 'GetLookupPayResult'),
    ('GetWorkScheduleDetail', 'GetWorkScheduleDetail'),
    ('GetInboxWF', 'GetInboxWF'),
    ('GetObjectOMHistory', 'GetObjectOMHistory'),
    ('PDSOM0007', 'PDSOM0007'),
    ('PDSWFFORWARDTASKRESULT', 'PDSWFFORWARDTASKRESULT'),
    ('DEMOPDSTL0012', 'DEMOPDSTL0012'),
    ('DEMOPDSTL0007', 'DEMOPDSTL0007')
GO

-- Column dictionary of every catalogued table (same columns and keys as db/schema.sql)
-- SDATATABLE
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('SDATATABLE', 'TableName', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TableName', '', '', '', '', '1', 1, 1),
    ('SDATATABLE', 'TableDescription', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TableDescription', '', '', '', '', '0', 1, 2),
    ('SDATATABLE', 'TableType', '10', '2', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TableType', '', '', '', '', '0', 1, 3),
    ('SDATATABLE', 'TableClass', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TableClass', '', '', '', '', '0', 1, 4),
    ('SDATATABLE', 'DevStatus', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'DevStatus', '', '', '', '', '0', 1, 5),
    ('SDATATABLE', 'IsEditable', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'IsEditable', '', '', '', '', '0', 1, 6),
    ('SDATATABLE', 'TimeConstraint', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TimeConstraint', '', '', '', '', '0', 1, 7),
    ('SDATATABLE', 'StoreTable', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'StoreTable', '', '', '', '', '0', 1, 8),
    ('SDATATABLE', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 9),
    ('SDATATABLE', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 10),
    ('SDATATABLE', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 11),
    ('SDATATABLE', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 12)
GO
-- SDATATABLEFIELD
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('SDATATABLEFIELD', 'TableName', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TableName', '', '', '', '', '0', 1, 1),
    ('SDATATABLEFIELD', 'FieldName', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'FieldName', '', '', '', '', '0', 1, 2),
    ('SDATATABLEFIELD', 'DataType', '10', '2', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'DataType', '', '', '', '', '0', 1, 3),
    ('SDATATABLEFIELD', 'Length', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Length', '', '', '', '', '0', 1, 4),
    ('SDATATABLEFIELD', 'Prec', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Prec', '', '', '', '', '0', 1, 5),
    ('SDATATABLEFIELD', 'Scale', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Scale', '', '', '', '', '0', 1, 6),
    ('SDATATABLEFIELD', 'AllowNull', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'AllowNull', '', '', '', '', '0', 1, 7),
    ('SDATATABLEFIELD', 'IsPrimaryKey', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'IsPrimaryKey', '', '', '', '', '0', 1, 8),
    ('SDATATABLEFIELD', 'IsIdentity', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'IsIdentity', '', '', '', '', '0', 1, 9),
    ('SDATATABLEFIELD', 'IsIndexKey', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'IsIndexKey', '', '', '', '', '0', 1, 10),
    ('SDATATABLEFIELD', 'IsDescIndexKey', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'IsDescIndexKey', '', '', '', '', '0', 1, 11),
    ('SDATATABLEFIELD', 'IsRequired', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'IsRequired', '', '', '', '', '0', 1, 12),
    ('SDATATABLEFIELD', 'IsHidden', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'IsHidden', '', '', '', '', '0', 1, 13),
    ('SDATATABLEFIELD', 'ReadOnly', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ReadOnly', '', '', '', '', '0', 1, 14),
    ('SDATATABLEFIELD', 'IsCustomizationFilter', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'IsCustomizationFilter', '', '', '', '', '0', 1, 15),
    ('SDATATABLEFIELD', 'DataRef', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'DataRef', '', '', '', '', '0', 1, 16),
    ('SDATATABLEFIELD', 'TableRef', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TableRef', '', '', '', '', '0', 1, 17),
    ('SDATATABLEFIELD', 'FixedValue', '10', '1000', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FixedValue', '', '', '', '', '0', 1, 18),
    ('SDATATABLEFIELD', 'SearchType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'SearchType', '', '', '', '', '0', 1, 19),
    ('SDATATABLEFIELD', 'SearchFunction', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'SearchFunction', '', '', '', '', '0', 1, 20),
    ('SDATATABLEFIELD', 'SelectFunction', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'SelectFunction', '', '', '', '', '0', 1, 21),
    ('SDATATABLEFIELD', 'FormatRef', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FormatRef', '', '', '', '', '0', 1, 22),
    ('SDATATABLEFIELD', 'DefaultValue', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'DefaultValue', '', '', '', '', '0', 1, 23),
    ('SDATATABLEFIELD', 'ParamCombo', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ParamCombo', '', '', '', '', '0', 1, 24),
    ('SDATATABLEFIELD', 'TriggerCombo', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TriggerCombo', '', '', '', '', '0', 1, 25),
    ('SDATATABLEFIELD', 'LookupFunction', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'LookupFunction', '', '', '', '', '0', 1, 26),
    ('SDATATABLEFIELD', 'LookupGrid', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'LookupGrid', '', '', '', '', '0', 1, 27),
    ('SDATATABLEFIELD', 'LookupFilter', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'LookupFilter', '', '', '', '', '0', 1, 28),
    ('SDATATABLEFIELD', 'GridView', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'GridView', '', '', '', '', '0', 1, 29),
    ('SDATATABLEFIELD', 'ValueField', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ValueField', '', '', '', '', '0', 1, 30),
    ('SDATATABLEFIELD', 'DisplayValue', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'DisplayValue', '', '', '', '', '0', 1, 31),
    ('SDATATABLEFIELD', 'ColumnNo', '11', '10', '10', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ColumnNo', '', '', '', '', '0', 1, 32),
    ('SDATATABLEFIELD', 'Sequence', '11', '10', '10', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Sequence', '', '', '', '', '0', 1, 33),
    ('SDATATABLEFIELD', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 34),
    ('SDATATABLEFIELD', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 35),
    ('SDATATABLEFIELD', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 36),
    ('SDATATABLEFIELD', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 37)
GO
-- SDATATYPE
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('SDATATYPE', 'Id', '10', '2', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'Id', '', '', '', '', '1', 1, 1),
    ('SDATATYPE', 'Name', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Name', '', '', '', '', '0', 1, 2)
GO
-- SDATAFIELDREF
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('SDATAFIELDREF', 'FieldName', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'FieldName', '', '', '', '', '1', 1, 1),
    ('SDATAFIELDREF', 'DataType', '10', '2', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'DataType', '', '', '', '', '0', 1, 2),
    ('SDATAFIELDREF', 'Length', '11', '10', '10', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Length', '', '', '', '', '0', 1, 3)
GO
-- SDATAFIELDREFTXT
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('SDATAFIELDREFTXT', 'FieldName', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'FieldName', '', '', '', '', '0', 1, 1),
    ('SDATAFIELDREFTXT', 'LangId', '10', '2', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'LangId', '', '', '', '', '0', 1, 2),
    ('SDATAFIELDREFTXT', 'ScreenCaption', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ScreenCaption', '', '', '', '', '0', 1, 3),
    ('SDATAFIELDREFTXT', 'ShortDescription', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ShortDescription', '', '', '', '', '0', 1, 4),
    ('SDATAFIELDREFTXT', 'HeaderTitle', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'HeaderTitle', '', '', '', '', '0', 1, 5)
GO
-- STABLECLASS
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('STABLECLASS', 'TableClass', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TableClass', '', '', '', '', '1', 1, 1),
    ('STABLECLASS', 'Description', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Description', '', '', '', '', '0', 1, 2)
GO
-- SDATASOURCE
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('SDATASOURCE', 'DataSourceName', '10', '100', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'DataSourceName', '', '', '', '', '1', 1, 1),
    ('SDATASOURCE', 'TableName', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TableName', '', '', '', '', '0', 1, 2)
GO
-- SDATATABLERELATION
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('SDATATABLERELATION', 'TableHeader', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TableHeader', '', '', '', '', '0', 1, 1),
    ('SDATATABLERELATION', 'TableDetail', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TableDetail', '', '', '', '', '0', 1, 2),
    ('SDATATABLERELATION', 'RelationIdentity', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'RelationIdentity', '', '', '', '', '0', 1, 3)
GO
-- SDATAACTIONMETHOD
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('SDATAACTIONMETHOD', 'ActionCode', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'ActionCode', '', '', '', '', '1', 1, 1),
    ('SDATAACTIONMETHOD', 'Sequence', '11', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', 'Sequence', '', '', '', '', '0', 1, 2),
    ('SDATAACTIONMETHOD', 'DllName', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'DllName', '', '', '', '', '0', 1, 3),
    ('SDATAACTIONMETHOD', 'Namespace', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Namespace', '', '', '', '', '0', 1, 4),
    ('SDATAACTIONMETHOD', 'ClassName', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ClassName', '', '', '', '', '0', 1, 5),
    ('SDATAACTIONMETHOD', 'MethodName', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'MethodName', '', '', '', '', '0', 1, 6),
    ('SDATAACTIONMETHOD', 'MethodDesc', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'MethodDesc', '', '', '', '', '0', 1, 7)
GO
-- SMESSAGE
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('SMESSAGE', 'MessageId', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'MessageId', '', '', '', '', '0', 1, 1),
    ('SMESSAGE', 'LangId', '10', '2', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'LangId', '', '', '', '', '0', 1, 2),
    ('SMESSAGE', 'MessageText', '10', '500', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'MessageText', '', '', '', '', '0', 1, 3),
    ('SMESSAGE', 'MessageType', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'MessageType', '', '', '', '', '0', 1, 4)
GO
-- SFILECATALOG
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('SFILECATALOG', 'Id', '11', '10', '10', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'Id', '', '', '', '', '1', 1, 1),
    ('SFILECATALOG', 'FileName', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FileName', '', '', '', '', '0', 1, 2),
    ('SFILECATALOG', 'FileData', '14', '-1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FileData', '', '', '', '', '0', 1, 3),
    ('SFILECATALOG', 'ContentType', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ContentType', '', '', '', '', '0', 1, 4)
GO
-- SMENU
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('SMENU', 'MenuId', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'MenuId', '', '', '', '', '1', 1, 1),
    ('SMENU', 'ParentMenuId', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ParentMenuId', '', '', '', '', '0', 1, 2),
    ('SMENU', 'Active', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Active', '', '', '', '', '0', 1, 3),
    ('SMENU', 'Sequence', '11', '10', '10', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Sequence', '', '', '', '', '0', 1, 4),
    ('SMENU', 'IsMenuGroup', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'IsMenuGroup', '', '', '', '', '0', 1, 5),
    ('SMENU', 'TargetUrl', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TargetUrl', '', '', '', '', '0', 1, 6)
GO
-- SMENUTXT
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('SMENUTXT', 'MenuId', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'MenuId', '', '', '', '', '0', 1, 1),
    ('SMENUTXT', 'LangId', '10', '2', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'LangId', '', '', '', '', '0', 1, 2),
    ('SMENUTXT', 'MenuText', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'MenuText', '', '', '', '', '0', 1, 3)
GO
-- SUSER
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('SUSER', 'UserName', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'UserName', '', '', '', '', '1', 1, 1),
    ('SUSER', 'UserType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'UserType', '', '', '', '', '0', 1, 2),
    ('SUSER', 'Active', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Active', '', '', '', '', '0', 1, 3),
    ('SUSER', 'Lock', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Lock', '', '', '', '', '0', 1, 4),
    ('SUSER', 'Token', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Token', '', '', '', '', '0', 1, 5),
    ('SUSER', 'LangId', '10', '2', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'LangId', '', '', '', '', '0', 1, 6),
    ('SUSER', 'ClientID', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ClientID', '', '', '', '', '0', 1, 7),
    ('SUSER', 'ExpiredAt', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ExpiredAt', '', '', '', '', '0', 1, 8),
    ('SUSER', 'FullName', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FullName', '', '', '', '', '0', 1, 9),
    ('SUSER', 'Nick', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Nick', '', '', '', '', '0', 1, 10),
    ('SUSER', 'Password', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Password', '', '', '', '', '0', 1, 11),
    ('SUSER', 'UserLicenseCode', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'UserLicenseCode', '', '', '', '', '0', 1, 12),
    ('SUSER', 'LdapID', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'LdapID', '', '', '', '', '0', 1, 13),
    ('SUSER', 'LastLogin', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'LastLogin', '', '', '', '', '0', 1, 14)
GO
-- SUSERERECRUITMENT
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('SUSERERECRUITMENT', 'UserName', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'UserName', '', '', '', '', '1', 1, 1),
    ('SUSERERECRUITMENT', 'UserType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'UserType', '', '', '', '', '0', 1, 2),
    ('SUSERERECRUITMENT', 'Active', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Active', '', '', '', '', '0', 1, 3),
    ('SUSERERECRUITMENT', 'Lock', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Lock', '', '', '', '', '0', 1, 4),
    ('SUSERERECRUITMENT', 'Token', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Token', '', '', '', '', '0', 1, 5),
    ('SUSERERECRUITMENT', 'LangId', '10', '2', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'LangId', '', '', '', '', '0', 1, 6),
    ('SUSERERECRUITMENT', 'ClientID', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ClientID', '', '', '', '', '0', 1, 7),
    ('SUSERERECRUITMENT', 'ExpiredAt', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ExpiredAt', '', '', '', '', '0', 1, 8),
    ('SUSERERECRUITMENT', 'FullName', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FullName', '', '', '', '', '0', 1, 9),
    ('SUSERERECRUITMENT', 'Nick', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Nick', '', '', '', '', '0', 1, 10),
    ('SUSERERECRUITMENT', 'Password', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Password', '', '', '', '', '0', 1, 11),
    ('SUSERERECRUITMENT', 'UserLicenseCode', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'UserLicenseCode', '', '', '', '', '0', 1, 12),
    ('SUSERERECRUITMENT', 'LdapID', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'LdapID', '', '', '', '', '0', 1, 13),
    ('SUSERERECRUITMENT', 'LastLogin', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'LastLogin', '', '', '', '', '0', 1, 14)
GO
-- SUSERGENERALDATA
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('SUSERGENERALDATA', 'UserName', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'UserName', '', '', '', '', '1', 1, 1),
    ('SUSERGENERALDATA', 'Name', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Name', '', '', '', '', '0', 1, 2),
    ('SUSERGENERALDATA', 'FormatName', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FormatName', '', '', '', '', '0', 1, 3),
    ('SUSERGENERALDATA', 'EmployeeID', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'EmployeeID', '', '', '', '', '0', 1, 4),
    ('SUSERGENERALDATA', 'UserLicenseCode', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'UserLicenseCode', '', '', '', '', '0', 1, 5),
    ('SUSERGENERALDATA', 'ClientID', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ClientID', '', '', '', '', '0', 1, 6)
GO
-- SUSERPERSONALIZATION
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('SUSERPERSONALIZATION', 'UserName', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'UserName', '', '', '', '', '0', 1, 1),
    ('SUSERPERSONALIZATION', 'Parameter', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'Parameter', '', '', '', '', '0', 1, 2),
    ('SUSERPERSONALIZATION', 'Value', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Value', '', '', '', '', '0', 1, 3)
GO
-- SUSERPROFILE
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('SUSERPROFILE', 'UserName', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'UserName', '', '', '', '', '0', 1, 1),
    ('SUSERPROFILE', 'RoleId', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'RoleId', '', '', '', '', '0', 1, 2)
GO
-- PCMEPGENPARAM
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMEPGENPARAM', 'Parameter', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'Parameter', '', '', '', '', '0', 1, 1),
    ('PCMEPGENPARAM', 'Module', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'Module', '', '', '', '', '0', 1, 2),
    ('PCMEPGENPARAM', 'Value1', '10', '255', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'Value1', '', '', '', '', '0', 1, 3),
    ('PCMEPGENPARAM', 'Value2', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Value2', '', '', '', '', '0', 1, 4),
    ('PCMEPGENPARAM', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 5),
    ('PCMEPGENPARAM', 'EndDate', '10', '8', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 6)
GO
-- PCMEPAPPCONFIG
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMEPAPPCONFIG', 'ConfigName', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'ConfigName', '', '', '', '', '1', 1, 1),
    ('PCMEPAPPCONFIG', 'Active', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Active', '', '', '', '', '0', 1, 2),
    ('PCMEPAPPCONFIG', 'Value', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Value', '', '', '', '', '0', 1, 3)
GO
-- PCMEPMDLIST
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMEPMDLIST', 'TableName', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TableName', '', '', '', '', '1', 1, 1),
    ('PCMEPMDLIST', 'ModuleType', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ModuleType', '', '', '', '', '0', 1, 2),
    ('PCMEPMDLIST', 'Sequence', '11', '10', '10', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Sequence', '', '', '', '', '0', 1, 3),
    ('PCMEPMDLIST', 'LabelName', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'LabelName', '', '', '', '', '0', 1, 4)
GO
-- PCMEPMDCON
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMEPMDCON', 'TableName', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TableName', '', '', '', '', '1', 1, 1),
    ('PCMEPMDCON', 'TimeConstraint', '10', '2', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TimeConstraint', '', '', '', '', '0', 1, 2),
    ('PCMEPMDCON', 'MdSubFieldName', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'MdSubFieldName', '', '', '', '', '0', 1, 3),
    ('PCMEPMDCON', 'Payroll', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Payroll', '', '', '', '', '0', 1, 4)
GO
-- PCMEPMDCONSUBCONF
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMEPMDCONSUBCONF', 'TableName', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TableName', '', '', '', '', '0', 1, 1),
    ('PCMEPMDCONSUBCONF', 'SubType', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'SubType', '', '', '', '', '0', 1, 2),
    ('PCMEPMDCONSUBCONF', 'TimeConstraint', '10', '2', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TimeConstraint', '', '', '', '', '0', 1, 3),
    ('PCMEPMDCONSUBCONF', 'ObjIdentityPermit', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ObjIdentityPermit', '', '', '', '', '0', 1, 4)
GO
-- PCMEPMDCONSUB
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMEPMDCONSUB', 'TableName', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TableName', '', '', '', '', '0', 1, 1),
    ('PCMEPMDCONSUB', 'MdSub', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'MdSub', '', '', '', '', '0', 1, 2)
GO
-- PCMEPMODULETYPE
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMEPMODULETYPE', 'ModuleType', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'ModuleType', '', '', '', '', '1', 1, 1),
    ('PCMEPMODULETYPE', 'MenuID', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'MenuID', '', '', '', '', '0', 1, 2),
    ('PCMEPMODULETYPE', 'Description', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Description', '', '', '', '', '0', 1, 3)
GO
-- PCMEPMDHEADER
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMEPMDHEADER', 'ModuleType', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'ModuleType', '', '', '', '', '0', 1, 1),
    ('PCMEPMDHEADER', 'TableName', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TableName', '', '', '', '', '0', 1, 2),
    ('PCMEPMDHEADER', 'Field', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'Field', '', '', '', '', '0', 1, 3),
    ('PCMEPMDHEADER', 'FieldReference', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FieldReference', '', '', '', '', '0', 1, 4),
    ('PCMEPMDHEADER', 'Column', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Column', '', '', '', '', '0', 1, 5),
    ('PCMEPMDHEADER', 'Sequence', '11', '10', '10', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Sequence', '', '', '', '', '0', 1, 6),
    ('PCMEPMDHEADER', 'Active', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Active', '', '', '', '', '0', 1, 7)
GO
-- PCMEPRPTSELECTION
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMEPRPTSELECTION', 'ReportID', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'ReportID', '', '', '', '', '0', 1, 1),
    ('PCMEPRPTSELECTION', 'FieldName', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'FieldName', '', '', '', '', '0', 1, 2),
    ('PCMEPRPTSELECTION', 'ColumnNo', '11', '10', '10', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ColumnNo', '', '', '', '', '0', 1, 3),
    ('PCMEPRPTSELECTION', 'Sequence', '11', '10', '10', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Sequence', '', '', '', '', '0', 1, 4),
    ('PCMEPRPTSELECTION', 'Description', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Description', '', '', '', '', '0', 1, 5),
    ('PCMEPRPTSELECTION', 'Required', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Required', '', '', '', '', '0', 1, 6),
    ('PCMEPRPTSELECTION', 'IsActive', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'IsActive', '', '', '', '', '0', 1, 7),
    ('PCMEPRPTSELECTION', 'IsHidden', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'IsHidden', '', '', '', '', '0', 1, 8),
    ('PCMEPRPTSELECTION', 'FieldRef', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FieldRef', '', '', '', '', '0', 1, 9),
    ('PCMEPRPTSELECTION', 'SelectionType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'SelectionType', '', '', '', '', '0', 1, 10),
    ('PCMEPRPTSELECTION', 'SearchType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'SearchType', '', '', '', '', '0', 1, 11),
    ('PCMEPRPTSELECTION', 'TableRef', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TableRef', '', '', '', '', '0', 1, 12),
    ('PCMEPRPTSELECTION', 'TriggerCombo', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TriggerCombo', '', '', '', '', '0', 1, 13),
    ('PCMEPRPTSELECTION', 'SearchFunction', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'SearchFunction', '', '', '', '', '0', 1, 14),
    ('PCMEPRPTSELECTION', 'ParamCombo', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ParamCombo', '', '', '', '', '0', 1, 15),
    ('PCMEPRPTSELECTION', 'ReadOnly', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ReadOnly', '', '', '', '', '0', 1, 16),
    ('PCMEPRPTSELECTION', 'SelectFunction', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'SelectFunction', '', '', '', '', '0', 1, 17),
    ('PCMEPRPTSELECTION', 'FixedValue', '10', '1000', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FixedValue', '', '', '', '', '0', 1, 18),
    ('PCMEPRPTSELECTION', 'DefaultValue', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'DefaultValue', '', '', '', '', '0', 1, 19),
    ('PCMEPRPTSELECTION', 'Notes', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Notes', '', '', '', '', '0', 1, 20),
    ('PCMEPRPTSELECTION', 'FormatRef', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FormatRef', '', '', '', '', '0', 1, 21),
    ('PCMEPRPTSELECTION', 'LookupFunction', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'LookupFunction', '', '', '', '', '0', 1, 22)
GO
-- PCMFUNC
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMFUNC', 'FuncName', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'FuncName', '', '', '', '', '1', 1, 1),
    ('PCMFUNC', 'FunctionCode', '10', '1000', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FunctionCode', '', '', '', '', '0', 1, 2),
    ('PCMFUNC', 'ACTIVE', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ACTIVE', '', '', '', '', '0', 1, 3)
GO
-- PCMEPGROUPPICREMINDER
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMEPGROUPPICREMINDER', 'GroupID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'GroupID', '', '', '', '', '0', 1, 1),
    ('PCMEPGROUPPICREMINDER', 'UserName', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'UserName', '', '', '', '', '0', 1, 2)
GO
-- PCMSTGRUP
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMSTGRUP', 'StatisticGroup', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StatisticGroup', '', '', '', '', '1', 1, 1),
    ('PCMSTGRUP', 'Description', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Description', '', '', '', '', '0', 1, 2)
GO
-- PCMBSENTERPRISENUMBERDOC
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMBSENTERPRISENUMBERDOC', 'TableName', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TableName', '', '', '', '', '0', 1, 1),
    ('PCMBSENTERPRISENUMBERDOC', 'FieldName', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'FieldName', '', '', '', '', '0', 1, 2),
    ('PCMBSENTERPRISENUMBERDOC', 'CurrentID', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CurrentID', '', '', '', '', '0', 1, 3),
    ('PCMBSENTERPRISENUMBERDOC', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 4),
    ('PCMBSENTERPRISENUMBERDOC', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 5)
GO
-- PCMEPCOMPID
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMEPCOMPID', 'CompanyID', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'CompanyID', '', '', '', '', '1', 1, 1),
    ('PCMEPCOMPID', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PCMEPCOMPID', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PCMEPCOMPID', 'CompanyDescription', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CompanyDescription', '', '', '', '', '0', 1, 4)
GO
-- PCMEPEMPAREA
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMEPEMPAREA', 'CompanyID', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'CompanyID', '', '', '', '', '0', 1, 1),
    ('PCMEPEMPAREA', 'EmployeeArea', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeArea', '', '', '', '', '0', 1, 2),
    ('PCMEPEMPAREA', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 3),
    ('PCMEPEMPAREA', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 4),
    ('PCMEPEMPAREA', 'EmployeeAreaDescription', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'EmployeeAreaDescription', '', '', '', '', '0', 1, 5)
GO
-- PCMEPEMPOFF
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMEPEMPOFF', 'EmployeeArea', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeArea', '', '', '', '', '0', 1, 1),
    ('PCMEPEMPOFF', 'EmployeeOffice', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeOffice', '', '', '', '', '0', 1, 2),
    ('PCMEPEMPOFF', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 3),
    ('PCMEPEMPOFF', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 4),
    ('PCMEPEMPOFF', 'EmployeeOfficeDesc', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'EmployeeOfficeDesc', '', '', '', '', '0', 1, 5),
    ('PCMEPEMPOFF', 'TaxOffice', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TaxOffice', '', '', '', '', '0', 1, 6)
GO
-- PCUSTEMPAREA
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCUSTEMPAREA', 'EmployeeArea', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeArea', '', '', '', '', '1', 1, 1),
    ('PCUSTEMPAREA', 'CompanyCode', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CompanyCode', '', '', '', '', '0', 1, 2),
    ('PCUSTEMPAREA', 'Description', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Description', '', '', '', '', '0', 1, 3)
GO
-- PCUSTEMPOFFICE
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCUSTEMPOFFICE', 'EmployeeArea', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeArea', '', '', '', '', '0', 1, 1),
    ('PCUSTEMPOFFICE', 'EmployeeOffice', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeOffice', '', '', '', '', '0', 1, 2),
    ('PCUSTEMPOFFICE', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 3),
    ('PCUSTEMPOFFICE', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 4),
    ('PCUSTEMPOFFICE', 'Description', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Description', '', '', '', '', '0', 1, 5),
    ('PCUSTEMPOFFICE', 'TaxOffice', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TaxOffice', '', '', '', '', '0', 1, 6),
    ('PCUSTEMPOFFICE', 'NPWP', '10', '30', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'NPWP', '', '', '', '', '0', 1, 7),
    ('PCUSTEMPOFFICE', 'Address', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Address', '', '', '', '', '0', 1, 8)
GO
-- PCUSTROLE
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCUSTROLE', 'RoleId', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'RoleId', '', '', '', '', '1', 1, 1),
    ('PCUSTROLE', 'RoleDescription', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'RoleDescription', '', '', '', '', '0', 1, 2)
GO
-- PCUSTAUTHORIZATIONOBJECT
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCUSTAUTHORIZATIONOBJECT', 'AuthorizationObjectId', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'AuthorizationObjectId', '', '', '', '', '0', 1, 1),
    ('PCUSTAUTHORIZATIONOBJECT', 'FieldName', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'FieldName', '', '', '', '', '0', 1, 2),
    ('PCUSTAUTHORIZATIONOBJECT', 'Description', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Description', '', '', '', '', '0', 1, 3)
GO
-- PCUSTFEATURE
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCUSTFEATURE', 'RoleId', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'RoleId', '', '', '', '', '0', 1, 1),
    ('PCUSTFEATURE', 'MenuId', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'MenuId', '', '', '', '', '0', 1, 2),
    ('PCUSTFEATURE', 'Active', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Active', '', '', '', '', '0', 1, 3)
GO
-- PCUSTPROFILE
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCUSTPROFILE', 'RoleId', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'RoleId', '', '', '', '', '0', 1, 1),
    ('PCUSTPROFILE', 'AuthorizationObjectId', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'AuthorizationObjectId', '', '', '', '', '0', 1, 2),
    ('PCUSTPROFILE', 'FieldName', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'FieldName', '', '', '', '', '0', 1, 3),
    ('PCUSTPROFILE', 'FieldValue', '10', '1000', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FieldValue', '', '', '', '', '0', 1, 4)
GO
-- PHROM0001
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHROM0001', 'ObjectClass', '10', '2', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'ObjectClass', '', '', '', '', '0', 1, 1),
    ('PHROM0001', 'ObjectID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', 'ObjectID', '', '', '', '', '0', 1, 2),
    ('PHROM0001', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 3),
    ('PHROM0001', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 4),
    ('PHROM0001', 'ObjectDescription', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ObjectDescription', '', '', '', '', '0', 1, 5),
    ('PHROM0001', 'Abbreviation', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Abbreviation', '', '', '', '', '0', 1, 6),
    ('PHROM0001', 'PositionHead', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PositionHead', '', '', '', '', '0', 1, 7),
    ('PHROM0001', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 8),
    ('PHROM0001', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 9),
    ('PHROM0001', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 10),
    ('PHROM0001', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 11)
GO
-- PHROM0002
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHROM0002', 'ObjectClass', '10', '2', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'ObjectClass', '', '', '', '', '0', 1, 1),
    ('PHROM0002', 'ObjectID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'ObjectID', '', '', '', '', '0', 1, 2),
    ('PHROM0002', 'RelationshipDirectory', '10', '1', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'RelationshipDirectory', '', '', '', '', '0', 1, 3),
    ('PHROM0002', 'RelationshipType', '10', '3', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'RelationshipType', '', '', '', '', '0', 1, 4),
    ('PHROM0002', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 5),
    ('PHROM0002', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 6),
    ('PHROM0002', 'Sequence', '11', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', 'Sequence', '', '', '', '', '0', 1, 7),
    ('PHROM0002', 'RelationshipClass', '10', '2', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'RelationshipClass', '', '', '', '', '0', 1, 8),
    ('PHROM0002', 'RelationshipObject', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'RelationshipObject', '', '', '', '', '0', 1, 9),
    ('PHROM0002', 'Notes', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Notes', '', '', '', '', '0', 1, 10),
    ('PHROM0002', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 11),
    ('PHROM0002', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 12),
    ('PHROM0002', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 13),
    ('PHROM0002', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 14)
GO
-- PHROM0006
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHROM0006', 'ObjectClass', '10', '2', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'ObjectClass', '', '', '', '', '0', 1, 1),
    ('PHROM0006', 'ObjectID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'ObjectID', '', '', '', '', '0', 1, 2),
    ('PHROM0006', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 3),
    ('PHROM0006', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 4),
    ('PHROM0006', 'Job', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Job', '', '', '', '', '0', 1, 5),
    ('PHROM0006', 'CostCenter', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CostCenter', '', '', '', '', '0', 1, 6),
    ('PHROM0006', 'CostElement', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CostElement', '', '', '', '', '0', 1, 7),
    ('PHROM0006', 'VacancyStatus', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'VacancyStatus', '', '', '', '', '0', 1, 8),
    ('PHROM0006', 'RecPublish', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'RecPublish', '', '', '', '', '0', 1, 9),
    ('PHROM0006', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 10),
    ('PHROM0006', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 11),
    ('PHROM0006', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 12),
    ('PHROM0006', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 13)
GO
-- PHROM0007
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHROM0007', 'ObjectClass', '10', '2', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'ObjectClass', '', '', '', '', '0', 1, 1),
    ('PHROM0007', 'ObjectID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'ObjectID', '', '', '', '', '0', 1, 2),
    ('PHROM0007', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 3),
    ('PHROM0007', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 4),
    ('PHROM0007', 'RelationshipClass', '10', '2', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'RelationshipClass', '', '', '', '', '0', 1, 5),
    ('PHROM0007', 'RelationshipObject', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'RelationshipObject', '', '', '', '', '0', 1, 6),
    ('PHROM0007', 'Notes', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Notes', '', '', '', '', '0', 1, 7),
    ('PHROM0007', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 8),
    ('PHROM0007', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 9),
    ('PHROM0007', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 10),
    ('PHROM0007', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 11)
GO
-- PHROM0008
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHROM0008', 'ObjectClass', '10', '2', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'ObjectClass', '', '', '', '', '0', 1, 1),
    ('PHROM0008', 'ObjectID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'ObjectID', '', '', '', '', '0', 1, 2),
    ('PHROM0008', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 3),
    ('PHROM0008', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 4),
    ('PHROM0008', 'Sequence', '11', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', 'Sequence', '', '', '', '', '0', 1, 5),
    ('PHROM0008', 'QualType', '10', '4', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'QualType', '', '', '', '', '0', 1, 6),
    ('PHROM0008', 'RelationshipClass', '10', '2', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'RelationshipClass', '', '', '', '', '0', 1, 7),
    ('PHROM0008', 'RelationshipObject', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'RelationshipObject', '', '', '', '', '0', 1, 8),
    ('PHROM0008', 'Notes', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Notes', '', '', '', '', '0', 1, 9),
    ('PHROM0008', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 10),
    ('PHROM0008', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 11),
    ('PHROM0008', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 12),
    ('PHROM0008', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 13)
GO
-- PHROM0018
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHROM0018', 'ObjectID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'ObjectID', '', '', '', '', '1', 1, 1),
    ('PHROM0018', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHROM0018', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHROM0018', 'JobLevel', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'JobLevel', '', '', '', '', '0', 1, 4),
    ('PHROM0018', 'JobFunction', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'JobFunction', '', '', '', '', '0', 1, 5),
    ('PHROM0018', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 6),
    ('PHROM0018', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 7),
    ('PHROM0018', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 8),
    ('PHROM0018', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 9)
GO
-- PHROMJOBLVL
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHROMJOBLVL', 'JobLevel', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'JobLevel', '', '', '', '', '1', 1, 1),
    ('PHROMJOBLVL', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHROMJOBLVL', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHROMJOBLVL', 'JobLevelDescription', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'JobLevelDescription', '', '', '', '', '0', 1, 4)
GO
-- PHROMJOBFUNCT
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHROMJOBFUNCT', 'JobFunction', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'JobFunction', '', '', '', '', '1', 1, 1),
    ('PHROMJOBFUNCT', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHROMJOBFUNCT', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHROMJOBFUNCT', 'JobFunctionDesc', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'JobFunctionDesc', '', '', '', '', '0', 1, 4)
GO
-- PHROM0035
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHROM0035', 'ObjectID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'ObjectID', '', '', '', '', '1', 1, 1),
    ('PHROM0035', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHROM0035', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHROM0035', 'Status', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Status', '', '', '', '', '0', 1, 4),
    ('PHROM0035', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 5),
    ('PHROM0035', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 6),
    ('PHROM0035', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 7),
    ('PHROM0035', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 8)
GO
-- PHROM0036
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHROM0036', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '0', 1, 1),
    ('PHROM0036', 'ObjectID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'ObjectID', '', '', '', '', '0', 1, 2),
    ('PHROM0036', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 3),
    ('PHROM0036', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 4),
    ('PHROM0036', 'Notes', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Notes', '', '', '', '', '0', 1, 5),
    ('PHROM0036', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 6),
    ('PHROM0036', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 7),
    ('PHROM0036', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 8),
    ('PHROM0036', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 9)
GO
-- PCMEPORMOBJ
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMEPORMOBJ', 'ObjectClass', '10', '2', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'ObjectClass', '', '', '', '', '1', 1, 1),
    ('PCMEPORMOBJ', 'ObjectClassDescription', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ObjectClassDescription', '', '', '', '', '0', 1, 2),
    ('PCMEPORMOBJ', 'LastID', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'LastID', '', '', '', '', '0', 1, 3),
    ('PCMEPORMOBJ', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 4),
    ('PCMEPORMOBJ', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 5)
GO
-- PCMEPORMOBJREL
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMEPORMOBJREL', 'ObjectClass', '10', '2', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'ObjectClass', '', '', '', '', '0', 1, 1),
    ('PCMEPORMOBJREL', 'RelationObjectClass', '10', '2', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'RelationObjectClass', '', '', '', '', '0', 1, 2),
    ('PCMEPORMOBJREL', 'RelationType', '10', '3', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'RelationType', '', '', '', '', '0', 1, 3),
    ('PCMEPORMOBJREL', 'ATimeConstraint', '10', '2', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ATimeConstraint', '', '', '', '', '0', 1, 4),
    ('PCMEPORMOBJREL', 'BTimeConstraint', '10', '2', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'BTimeConstraint', '', '', '', '', '0', 1, 5)
GO
-- PCMEPORMREL
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMEPORMREL', 'RelationType', '10', '3', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'RelationType', '', '', '', '', '1', 1, 1),
    ('PCMEPORMREL', 'ADescription', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ADescription', '', '', '', '', '0', 1, 2)
GO
-- PCMEPORMMDLIST
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMEPORMMDLIST', 'ObjectClass', '10', '2', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'ObjectClass', '', '', '', '', '0', 1, 1),
    ('PCMEPORMMDLIST', 'Language', '10', '2', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'Language', '', '', '', '', '0', 1, 2),
    ('PCMEPORMMDLIST', 'TableName', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TableName', '', '', '', '', '0', 1, 3),
    ('PCMEPORMMDLIST', 'RelationStructureCode', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'RelationStructureCode', '', '', '', '', '0', 1, 4)
GO
-- PCMEPORMUPLOAD
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMEPORMUPLOAD', 'ORMUploadCode', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'ORMUploadCode', '', '', '', '', '1', 1, 1),
    ('PCMEPORMUPLOAD', 'RelationStructureCode', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'RelationStructureCode', '', '', '', '', '0', 1, 2)
GO
-- PCMEPORMRELSTRPAT
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMEPORMRELSTRPAT', 'ObjectClass', '10', '2', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'ObjectClass', '', '', '', '', '0', 1, 1),
    ('PCMEPORMRELSTRPAT', 'RelationObjectClass', '10', '2', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'RelationObjectClass', '', '', '', '', '0', 1, 2)
GO
-- PHRPA0001
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPA0001', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', 'EmployeeID', '', '', '', '', '1', 1, 1),
    ('PHRPA0001', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRPA0001', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRPA0001', 'FullName', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FullName', '', '', '', '', '0', 1, 4),
    ('PHRPA0001', 'NickName', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'NickName', '', '', '', '', '0', 1, 5),
    ('PHRPA0001', 'ExternalID', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ExternalID', '', '', '', '', '0', 1, 6),
    ('PHRPA0001', 'FirstTitle', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FirstTitle', '', '', '', '', '0', 1, 7),
    ('PHRPA0001', 'LastTitle', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'LastTitle', '', '', '', '', '0', 1, 8),
    ('PHRPA0001', 'Gender', '10', '2', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Gender', '', '', '', '', '0', 1, 9),
    ('PHRPA0001', 'BirthDate', '10', '8', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'BirthDate', '', '', '', 'date', '0', 1, 10),
    ('PHRPA0001', 'BirthPlace', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'BirthPlace', '', '', '', '', '0', 1, 11),
    ('PHRPA0001', 'Nationality', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Nationality', '', '', '', '', '0', 1, 12),
    ('PHRPA0001', 'Ethnic', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Ethnic', '', '', '', '', '0', 1, 13),
    ('PHRPA0001', 'Religion', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Religion', '', '', '', '', '0', 1, 14),
    ('PHRPA0001', 'MaritalStatus', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'MaritalStatus', '', '', '', '', '0', 1, 15),
    ('PHRPA0001', 'MaritalStatusSince', '10', '8', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'MaritalStatusSince', '', '', '', 'date', '0', 1, 16),
    ('PHRPA0001', 'NumberOfChildren', '11', '10', '10', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'NumberOfChildren', '', '', '', '', '0', 1, 17),
    ('PHRPA0001', 'IDCard', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'IDCard', '', '', '', '', '0', 1, 18),
    ('PHRPA0001', 'Notes', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Notes', '', '', '', '', '0', 1, 19),
    ('PHRPA0001', 'Picture', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Picture', '', '', '', '', '0', 1, 20),
    ('PHRPA0001', 'FileID', '11', '10', '10', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FileID', '', '', '', '', '0', 1, 21),
    ('PHRPA0001', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 22),
    ('PHRPA0001', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 23),
    ('PHRPA0001', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 24),
    ('PHRPA0001', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 25)
GO
-- PHRPA0002
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPA0002', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '1', 1, 1),
    ('PHRPA0002', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRPA0002', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRPA0002', 'MovementType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'MovementType', '', '', '', '', '0', 1, 4),
    ('PHRPA0002', 'MovementReason', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'MovementReason', '', '', '', '', '0', 1, 5),
    ('PHRPA0002', 'CompanyID', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CompanyID', '', '', '', '', '0', 1, 6),
    ('PHRPA0002', 'CostCenter', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CostCenter', '', '', '', '', '0', 1, 7),
    ('PHRPA0002', 'EmployeeArea', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'EmployeeArea', '', '', '', '', '0', 1, 8),
    ('PHRPA0002', 'EmployeeOffice', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'EmployeeOffice', '', '', '', '', '0', 1, 9),
    ('PHRPA0002', 'EmployeeStatus', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'EmployeeStatus', '', '', '', '', '0', 1, 10),
    ('PHRPA0002', 'EmployeeType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'EmployeeType', '', '', '', '', '0', 1, 11),
    ('PHRPA0002', 'EmployeeSubType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'EmployeeSubType', '', '', '', '', '0', 1, 12),
    ('PHRPA0002', 'PayrollGroup', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PayrollGroup', '', '', '', '', '0', 1, 13),
    ('PHRPA0002', 'Organization', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Organization', '', '', '', '', '0', 1, 14),
    ('PHRPA0002', 'PersonnelArea', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PersonnelArea', '', '', '', '', '0', 1, 15),
    ('PHRPA0002', 'Position', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Position', '', '', '', '', '0', 1, 16),
    ('PHRPA0002', 'Job', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Job', '', '', '', '', '0', 1, 17),
    ('PHRPA0002', 'SuratPerintahKerja', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'SuratPerintahKerja', '', '', '', '', '0', 1, 18),
    ('PHRPA0002', 'SuratKerja', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'SuratKerja', '', '', '', '', '0', 1, 19),
    ('PHRPA0002', 'Vendor', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Vendor', '', '', '', '', '0', 1, 20),
    ('PHRPA0002', 'Notes', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Notes', '', '', '', '', '0', 1, 21),
    ('PHRPA0002', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 22),
    ('PHRPA0002', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 23),
    ('PHRPA0002', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 24),
    ('PHRPA0002', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 25)
GO
-- PHRPA0003
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPA0003', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '1', 1, 1),
    ('PHRPA0003', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRPA0003', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRPA0003', 'BankAccount', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'BankAccount', '', '', '', '', '0', 1, 4),
    ('PHRPA0003', 'BankType', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'BankType', '', '', '', '', '0', 1, 5),
    ('PHRPA0003', 'BankAccountName', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'BankAccountName', '', '', '', '', '0', 1, 6),
    ('PHRPA0003', 'BankTypeNP', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'BankTypeNP', '', '', '', '', '0', 1, 7),
    ('PHRPA0003', 'BankAccountNameNP', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'BankAccountNameNP', '', '', '', '', '0', 1, 8),
    ('PHRPA0003', 'PayrollIndustry', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PayrollIndustry', '', '', '', '', '0', 1, 9),
    ('PHRPA0003', 'PayrollArea', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PayrollArea', '', '', '', '', '0', 1, 10),
    ('PHRPA0003', 'PayrollClass', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PayrollClass', '', '', '', '', '0', 1, 11),
    ('PHRPA0003', 'PayrollGrade', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PayrollGrade', '', '', '', '', '0', 1, 12),
    ('PHRPA0003', 'PayrollType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PayrollType', '', '', '', '', '0', 1, 13),
    ('PHRPA0003', 'Currency', '10', '5', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Currency', '', '', '', '', '0', 1, 14),
    ('PHRPA0003', 'TaxStatus', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TaxStatus', '', '', '', '', '0', 1, 15),
    ('PHRPA0003', 'NPWP', '10', '30', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'NPWP', '', '', '', '', '0', 1, 16),
    ('PHRPA0003', 'BPJSTKType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'BPJSTKType', '', '', '', '', '0', 1, 17),
    ('PHRPA0003', 'BPJSTKNumber', '10', '30', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'BPJSTKNumber', '', '', '', '', '0', 1, 18),
    ('PHRPA0003', 'BPJSTKLevel', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'BPJSTKLevel', '', '', '', '', '0', 1, 19),
    ('PHRPA0003', 'BPJSKesType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'BPJSKesType', '', '', '', '', '0', 1, 20),
    ('PHRPA0003', 'BPJSKesNumber', '10', '30', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'BPJSKesNumber', '', '', '', '', '0', 1, 21),
    ('PHRPA0003', 'BPJSKesLevel', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'BPJSKesLevel', '', '', '', '', '0', 1, 22),
    ('PHRPA0003', 'PensionType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PensionType', '', '', '', '', '0', 1, 23),
    ('PHRPA0003', 'PensionNumber', '10', '30', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PensionNumber', '', '', '', '', '0', 1, 24),
    ('PHRPA0003', 'PensionLevel', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PensionLevel', '', '', '', '', '0', 1, 25),
    ('PHRPA0003', 'Notes', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Notes', '', '', '', '', '0', 1, 26),
    ('PHRPA0003', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 27),
    ('PHRPA0003', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 28),
    ('PHRPA0003', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 29),
    ('PHRPA0003', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 30)
GO
-- PHRPA0004
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPA0004', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '0', 1, 1),
    ('PHRPA0004', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRPA0004', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRPA0004', 'WageType', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'WageType', '', '', '', '', '0', 1, 4),
    ('PHRPA0004', 'Amount', '10', '200', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Amount', '', '', '', 'amountencrypt', '0', 1, 5),
    ('PHRPA0004', 'Rate', '10', '200', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Rate', '', '', '', 'amountencrypt', '0', 1, 6),
    ('PHRPA0004', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 7),
    ('PHRPA0004', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 8),
    ('PHRPA0004', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 9),
    ('PHRPA0004', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 10)
GO
-- PHRPA0005
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPA0005', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '0', 1, 1),
    ('PHRPA0005', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRPA0005', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRPA0005', 'WageType', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'WageType', '', '', '', '', '0', 1, 4),
    ('PHRPA0005', 'Amount', '10', '200', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Amount', '', '', '', 'amountencrypt', '0', 1, 5),
    ('PHRPA0005', 'Rate', '10', '200', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Rate', '', '', '', 'amountencrypt', '0', 1, 6),
    ('PHRPA0005', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 7),
    ('PHRPA0005', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 8),
    ('PHRPA0005', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 9),
    ('PHRPA0005', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 10)
GO
-- PHRPA0032
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPA0032', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '0', 1, 1),
    ('PHRPA0032', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRPA0032', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRPA0032', 'WageType', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'WageType', '', '', '', '', '0', 1, 4),
    ('PHRPA0032', 'Amount', '12', '20', '18', '2', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Amount', '', '', '', 'amount', '0', 1, 5),
    ('PHRPA0032', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 6),
    ('PHRPA0032', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 7),
    ('PHRPA0032', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 8),
    ('PHRPA0032', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 9)
GO
-- PHRPA0033
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPA0033', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '0', 1, 1),
    ('PHRPA0033', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRPA0033', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRPA0033', 'WageType', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'WageType', '', '', '', '', '0', 1, 4),
    ('PHRPA0033', 'Amount', '12', '20', '18', '2', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Amount', '', '', '', 'amount', '0', 1, 5),
    ('PHRPA0033', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 6),
    ('PHRPA0033', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 7),
    ('PHRPA0033', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 8),
    ('PHRPA0033', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 9)
GO
-- PHRPA0034
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPA0034', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '0', 1, 1),
    ('PHRPA0034', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRPA0034', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRPA0034', 'WageType', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'WageType', '', '', '', '', '0', 1, 4),
    ('PHRPA0034', 'Amount', '12', '20', '18', '2', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Amount', '', '', '', 'amount', '0', 1, 5),
    ('PHRPA0034', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 6),
    ('PHRPA0034', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 7),
    ('PHRPA0034', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 8),
    ('PHRPA0034', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 9)
GO
-- PHRPA0015
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPA0015', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '1', 1, 1),
    ('PHRPA0015', 'HiringDate', '10', '8', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'HiringDate', '', '', '', 'date', '0', 1, 2),
    ('PHRPA0015', 'PaymentUpTo', '10', '8', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PaymentUpTo', '', '', '', 'date', '0', 1, 3),
    ('PHRPA0015', 'ApplicantID', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ApplicantID', '', '', '', '', '0', 1, 4)
GO
-- PHRPA0016
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPA0016', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '1', 1, 1),
    ('PHRPA0016', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRPA0016', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRPA0016', 'StartTime', '10', '4', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'StartTime', '', '', '', 'time', '0', 1, 4),
    ('PHRPA0016', 'EndTime', '10', '4', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'EndTime', '', '', '', 'time', '0', 1, 5),
    ('PHRPA0016', 'DayBeforeFlag', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'DayBeforeFlag', '', '', '', '', '0', 1, 6),
    ('PHRPA0016', 'Duration', '12', '20', '18', '2', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Duration', '', '', '', 'amount', '0', 1, 7),
    ('PHRPA0016', 'DayType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'DayType', '', '', '', '', '0', 1, 8),
    ('PHRPA0016', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 9),
    ('PHRPA0016', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 10),
    ('PHRPA0016', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 11),
    ('PHRPA0016', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 12)
GO
-- PHRPA0018
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPA0018', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '1', 1, 1),
    ('PHRPA0018', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRPA0018', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRPA0018', 'Notes', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Notes', '', '', '', '', '0', 1, 4),
    ('PHRPA0018', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 5),
    ('PHRPA0018', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 6),
    ('PHRPA0018', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 7),
    ('PHRPA0018', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 8)
GO
-- PHRPA0025
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPA0025', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '1', 1, 1),
    ('PHRPA0025', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRPA0025', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRPA0025', 'WorkScheduleType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'WorkScheduleType', '', '', '', '', '0', 1, 4),
    ('PHRPA0025', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 5),
    ('PHRPA0025', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 6),
    ('PHRPA0025', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 7),
    ('PHRPA0025', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 8)
GO
-- PHRPA0029
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPA0029', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '0', 1, 1),
    ('PHRPA0029', 'Period', '10', '4', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'Period', '', '', '', '', '0', 1, 2),
    ('PHRPA0029', 'FinalScore', '12', '20', '18', '2', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FinalScore', '', '', '', 'amount', '0', 1, 3),
    ('PHRPA0029', 'IndexScore', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'IndexScore', '', '', '', '', '0', 1, 4),
    ('PHRPA0029', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 5),
    ('PHRPA0029', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 6),
    ('PHRPA0029', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 7),
    ('PHRPA0029', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 8)
GO
-- PHRPA0037
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPA0037', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '1', 1, 1),
    ('PHRPA0037', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRPA0037', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRPA0037', 'Sequence', '11', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', 'Sequence', '', '', '', '', '0', 1, 4),
    ('PHRPA0037', 'FileType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FileType', '', '', '', '', '0', 1, 5),
    ('PHRPA0037', 'FileName', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FileName', '', '', '', '', '0', 1, 6),
    ('PHRPA0037', 'FileData', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FileData', '', '', '', '', '0', 1, 7),
    ('PHRPA0037', 'FileID', '11', '10', '10', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FileID', '', '', '', '', '0', 1, 8),
    ('PHRPA0037', 'Notes', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Notes', '', '', '', '', '0', 1, 9),
    ('PHRPA0037', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 10),
    ('PHRPA0037', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 11),
    ('PHRPA0037', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 12),
    ('PHRPA0037', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 13)
GO
-- PHRPA0052
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPA0052', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '1', 1, 1),
    ('PHRPA0052', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRPA0052', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRPA0052', 'DateOfTask', '10', '8', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'DateOfTask', '', '', '', 'date', '0', 1, 4),
    ('PHRPA0052', 'TaskType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TaskType', '', '', '', '', '0', 1, 5),
    ('PHRPA0052', 'TaskStatus', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TaskStatus', '', '', '', '', '0', 1, 6),
    ('PHRPA0052', 'Notes', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Notes', '', '', '', '', '0', 1, 7),
    ('PHRPA0052', 'GroupID', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'GroupID', '', '', '', '', '0', 1, 8),
    ('PHRPA0052', 'PIC1', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PIC1', '', '', '', '', '0', 1, 9),
    ('PHRPA0052', 'PIC2', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PIC2', '', '', '', '', '0', 1, 10),
    ('PHRPA0052', 'PIC3', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PIC3', '', '', '', '', '0', 1, 11),
    ('PHRPA0052', 'PIC4', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PIC4', '', '', '', '', '0', 1, 12),
    ('PHRPA0052', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 13),
    ('PHRPA0052', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 14),
    ('PHRPA0052', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 15),
    ('PHRPA0052', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 16)
GO
-- PHRPA0060
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPA0060', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '1', 1, 1),
    ('PHRPA0060', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRPA0060', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRPA0060', 'TravelClass', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TravelClass', '', '', '', '', '0', 1, 4),
    ('PHRPA0060', 'TravelGrade', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TravelGrade', '', '', '', '', '0', 1, 5),
    ('PHRPA0060', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 6),
    ('PHRPA0060', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 7),
    ('PHRPA0060', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 8),
    ('PHRPA0060', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 9)
GO
-- PHRPA0125
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPA0125', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '1', 1, 1),
    ('PHRPA0125', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRPA0125', 'DayType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'DayType', '', '', '', '', '0', 1, 3)
GO
-- PHRPATASKTYP
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPATASKTYP', 'TaskType', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TaskType', '', '', '', '', '1', 1, 1),
    ('PHRPATASKTYP', 'TaskTypeDescription', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TaskTypeDescription', '', '', '', '', '0', 1, 2)
GO
-- PHRPAGENDER
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPAGENDER', 'Gender', '10', '2', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'Gender', '', '', '', '', '1', 1, 1),
    ('PHRPAGENDER', 'Description', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Description', '', '', '', '', '0', 1, 2)
GO
-- PHRPACVHEADER
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPACVHEADER', 'CVType', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'CVType', '', '', '', '', '0', 1, 1),
    ('PHRPACVHEADER', 'CVDetailType', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'CVDetailType', '', '', '', '', '0', 1, 2),
    ('PHRPACVHEADER', 'CVHeaderTitle', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CVHeaderTitle', '', '', '', '', '0', 1, 3),
    ('PHRPACVHEADER', 'Active', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Active', '', '', '', '', '0', 1, 4)
GO
-- PHRPACVDETAIL
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPACVDETAIL', 'CVDetailType', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'CVDetailType', '', '', '', '', '1', 1, 1),
    ('PHRPACVDETAIL', 'Sequence', '11', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', 'Sequence', '', '', '', '', '0', 1, 2),
    ('PHRPACVDETAIL', 'TableName', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TableName', '', '', '', '', '0', 1, 3),
    ('PHRPACVDETAIL', 'Field', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Field', '', '', '', '', '0', 1, 4),
    ('PHRPACVDETAIL', 'FieldReference', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FieldReference', '', '', '', '', '0', 1, 5),
    ('PHRPACVDETAIL', 'CVLayout', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CVLayout', '', '', '', '', '0', 1, 6),
    ('PHRPACVDETAIL', 'Column', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Column', '', '', '', '', '0', 1, 7),
    ('PHRPACVDETAIL', 'Active', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Active', '', '', '', '', '0', 1, 8)
GO
-- PHRPAWIZMAIN
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPAWIZMAIN', 'Wizard', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'Wizard', '', '', '', '', '1', 1, 1),
    ('PHRPAWIZMAIN', 'WizardDescription', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'WizardDescription', '', '', '', '', '0', 1, 2),
    ('PHRPAWIZMAIN', 'WizardFunction', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'WizardFunction', '', '', '', '', '0', 1, 3)
GO
-- PHRPAWIZDETAIL
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPAWIZDETAIL', 'Wizard', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'Wizard', '', '', '', '', '1', 1, 1),
    ('PHRPAWIZDETAIL', 'Sequence', '11', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', 'Sequence', '', '', '', '', '0', 1, 2),
    ('PHRPAWIZDETAIL', 'TableReference', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TableReference', '', '', '', '', '0', 1, 3),
    ('PHRPAWIZDETAIL', 'Mandatory', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Mandatory', '', '', '', '', '0', 1, 4),
    ('PHRPAWIZDETAIL', 'WizardLayout', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'WizardLayout', '', '', '', '', '0', 1, 5),
    ('PHRPAWIZDETAIL', 'Active', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Active', '', '', '', '', '0', 1, 6)
GO
-- PHRPAWIZFIELD
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPAWIZFIELD', 'Wizard', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'Wizard', '', '', '', '', '0', 1, 1),
    ('PHRPAWIZFIELD', 'TableReference', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TableReference', '', '', '', '', '0', 1, 2),
    ('PHRPAWIZFIELD', 'Field', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'Field', '', '', '', '', '0', 1, 3),
    ('PHRPAWIZFIELD', 'DefaultValue', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'DefaultValue', '', '', '', '', '0', 1, 4)
GO
-- PHRPYPGCTRL
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPYPGCTRL', 'PayrollGroup', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'PayrollGroup', '', '', '', '', '1', 1, 1),
    ('PHRPYPGCTRL', 'PayrollControlStatus', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PayrollControlStatus', '', '', '', '', '0', 1, 2),
    ('PHRPYPGCTRL', 'RetroLimitation', '10', '6', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'RetroLimitation', '', '', '', '', '0', 1, 3)
GO
-- PHRPYCU0300
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPYCU0300', 'WageTypeDefinition', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'WageTypeDefinition', '', '', '', '', '1', 1, 1),
    ('PHRPYCU0300', 'StartDate', '10', '8', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRPYCU0300', 'EndDate', '10', '8', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRPYCU0300', 'WTDefinitionDesc', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'WTDefinitionDesc', '', '', '', '', '0', 1, 4),
    ('PHRPYCU0300', 'Valuation', '10', '2', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Valuation', '', '', '', '', '0', 1, 5),
    ('PHRPYCU0300', 'Overwrite', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Overwrite', '', '', '', '', '0', 1, 6),
    ('PHRPYCU0300', 'IsActive', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'IsActive', '', '', '', '', '0', 1, 7),
    ('PHRPYCU0300', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 8),
    ('PHRPYCU0300', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 9),
    ('PHRPYCU0300', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 10),
    ('PHRPYCU0300', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 11)
GO
-- PHRPYCU0303
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPYCU0303', 'WageType', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'WageType', '', '', '', '', '1', 1, 1),
    ('PHRPYCU0303', 'Amount', '12', '20', '18', '2', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Amount', '', '', '', 'amount', '0', 1, 2),
    ('PHRPYCU0303', 'Currency', '10', '5', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Currency', '', '', '', '', '0', 1, 3)
GO
-- PHRPYCU0304
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPYCU0304', 'WageType', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'WageType', '', '', '', '', '1', 1, 1),
    ('PHRPYCU0304', 'Amount', '12', '20', '18', '2', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Amount', '', '', '', 'amount', '0', 1, 2),
    ('PHRPYCU0304', 'Currency', '10', '5', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Currency', '', '', '', '', '0', 1, 3)
GO
-- PHRPYTR0300
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPYTR0300', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '0', 1, 1),
    ('PHRPYTR0300', 'PayPeriodMonth', '10', '2', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'PayPeriodMonth', '', '', '', '', '0', 1, 2),
    ('PHRPYTR0300', 'PayPeriodYear', '10', '4', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'PayPeriodYear', '', '', '', '', '0', 1, 3),
    ('PHRPYTR0300', 'RunPeriodMonth', '10', '2', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'RunPeriodMonth', '', '', '', '', '0', 1, 4),
    ('PHRPYTR0300', 'RunPeriodYear', '10', '4', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'RunPeriodYear', '', '', '', '', '0', 1, 5),
    ('PHRPYTR0300', 'CompanyID', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CompanyID', '', '', '', '', '0', 1, 6),
    ('PHRPYTR0300', 'CostCenter', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CostCenter', '', '', '', '', '0', 1, 7),
    ('PHRPYTR0300', 'Organization', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Organization', '', '', '', '', '0', 1, 8),
    ('PHRPYTR0300', 'EmployeeArea', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'EmployeeArea', '', '', '', '', '0', 1, 9),
    ('PHRPYTR0300', 'EmployeeOffice', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'EmployeeOffice', '', '', '', '', '0', 1, 10),
    ('PHRPYTR0300', 'EmployeeStatus', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'EmployeeStatus', '', '', '', '', '0', 1, 11),
    ('PHRPYTR0300', 'EmployeeType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'EmployeeType', '', '', '', '', '0', 1, 12),
    ('PHRPYTR0300', 'EmployeeSubType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'EmployeeSubType', '', '', '', '', '0', 1, 13),
    ('PHRPYTR0300', 'PayrollGroup', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PayrollGroup', '', '', '', '', '0', 1, 14),
    ('PHRPYTR0300', 'PayrollArea', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PayrollArea', '', '', '', '', '0', 1, 15),
    ('PHRPYTR0300', 'PayrollClass', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PayrollClass', '', '', '', '', '0', 1, 16),
    ('PHRPYTR0300', 'PayrollGrade', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PayrollGrade', '', '', '', '', '0', 1, 17),
    ('PHRPYTR0300', 'PayrollType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PayrollType', '', '', '', '', '0', 1, 18),
    ('PHRPYTR0300', 'PayrollCurrency', '10', '5', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PayrollCurrency', '', '', '', '', '0', 1, 19)
GO
-- PHRPYTR0301
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPYTR0301', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '0', 1, 1),
    ('PHRPYTR0301', 'PayPeriodMonth', '10', '2', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'PayPeriodMonth', '', '', '', '', '0', 1, 2),
    ('PHRPYTR0301', 'PayPeriodYear', '10', '4', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'PayPeriodYear', '', '', '', '', '0', 1, 3),
    ('PHRPYTR0301', 'RunPeriodMonth', '10', '2', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'RunPeriodMonth', '', '', '', '', '0', 1, 4),
    ('PHRPYTR0301', 'RunPeriodYear', '10', '4', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'RunPeriodYear', '', '', '', '', '0', 1, 5),
    ('PHRPYTR0301', 'WageType', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'WageType', '', '', '', '', '0', 1, 6),
    ('PHRPYTR0301', 'Number', '12', '20', '18', '2', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Number', '', '', '', 'amount', '0', 1, 7),
    ('PHRPYTR0301', 'Rate', '12', '20', '18', '2', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Rate', '', '', '', 'amount', '0', 1, 8),
    ('PHRPYTR0301', 'Amount', '12', '20', '18', '2', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Amount', '', '', '', 'amount', '0', 1, 9),
    ('PHRPYTR0301', 'Currency', '10', '5', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Currency', '', '', '', '', '0', 1, 10)
GO
-- PHRPYTR0301CUM
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPYTR0301CUM', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '0', 1, 1),
    ('PHRPYTR0301CUM', 'PayPeriodMonth', '10', '2', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'PayPeriodMonth', '', '', '', '', '0', 1, 2),
    ('PHRPYTR0301CUM', 'PayPeriodYear', '10', '4', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'PayPeriodYear', '', '', '', '', '0', 1, 3),
    ('PHRPYTR0301CUM', 'RunPeriodMonth', '10', '2', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'RunPeriodMonth', '', '', '', '', '0', 1, 4),
    ('PHRPYTR0301CUM', 'RunPeriodYear', '10', '4', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'RunPeriodYear', '', '', '', '', '0', 1, 5),
    ('PHRPYTR0301CUM', 'WageType', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'WageType', '', '', '', '', '0', 1, 6),
    ('PHRPYTR0301CUM', 'SplitIndicator', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'SplitIndicator', '', '', '', '', '0', 1, 7),
    ('PHRPYTR0301CUM', 'Number', '12', '20', '18', '2', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Number', '', '', '', 'amount', '0', 1, 8),
    ('PHRPYTR0301CUM', 'Rate', '10', '200', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Rate', '', '', '', '', '0', 1, 9),
    ('PHRPYTR0301CUM', 'Amount', '10', '200', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Amount', '', '', '', '', '0', 1, 10),
    ('PHRPYTR0301CUM', 'Currency', '10', '5', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Currency', '', '', '', '', '0', 1, 11),
    ('PHRPYTR0301CUM', 'Flag', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Flag', '', '', '', '', '0', 1, 12),
    ('PHRPYTR0301CUM', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 13),
    ('PHRPYTR0301CUM', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 14),
    ('PHRPYTR0301CUM', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 15),
    ('PHRPYTR0301CUM', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 16)
GO
-- PHRPYTAXOFF
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPYTAXOFF', 'TaxOffice', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TaxOffice', '', '', '', '', '1', 1, 1),
    ('PHRPYTAXOFF', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRPYTAXOFF', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRPYTAXOFF', 'TaxOfficeDescription', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TaxOfficeDescription', '', '', '', '', '0', 1, 4)
GO
-- PHRPYPGRUP
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPYPGRUP', 'PayrollGroup', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'PayrollGroup', '', '', '', '', '1', 1, 1),
    ('PHRPYPGRUP', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRPYPGRUP', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRPYPGRUP', 'PayrollGroupDescription', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PayrollGroupDescription', '', '', '', '', '0', 1, 4)
GO
-- PHRPYPAREA
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPYPAREA', 'PayrollArea', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'PayrollArea', '', '', '', '', '1', 1, 1),
    ('PHRPYPAREA', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRPYPAREA', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRPYPAREA', 'PayrollAreaDescription', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PayrollAreaDescription', '', '', '', '', '0', 1, 4)
GO
-- PHRPYPCLASS
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPYPCLASS', 'PayrollClass', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'PayrollClass', '', '', '', '', '1', 1, 1),
    ('PHRPYPCLASS', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRPYPCLASS', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRPYPCLASS', 'PayrollClassDescription', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PayrollClassDescription', '', '', '', '', '0', 1, 4)
GO
-- PHRPYPGRAD
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPYPGRAD', 'PayrollGrade', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'PayrollGrade', '', '', '', '', '1', 1, 1),
    ('PHRPYPGRAD', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRPYPGRAD', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRPYPGRAD', 'PayrollGradeDescription', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PayrollGradeDescription', '', '', '', '', '0', 1, 4)
GO
-- INITPAYCUM
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('INITPAYCUM', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '1', 1, 1),
    ('INITPAYCUM', 'LastPeriod', '10', '6', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'LastPeriod', '', '', '', '', '0', 1, 2),
    ('INITPAYCUM', 'TotReg', '10', '30', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TotReg', '', '', '', '', '0', 1, 3),
    ('INITPAYCUM', 'TotIrreg', '10', '30', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TotIrreg', '', '', '', '', '0', 1, 4),
    ('INITPAYCUM', 'RegNonTax', '10', '30', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'RegNonTax', '', '', '', '', '0', 1, 5),
    ('INITPAYCUM', 'PreTaxDed', '10', '30', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PreTaxDed', '', '', '', '', '0', 1, 6),
    ('INITPAYCUM', 'IrregNonTax', '10', '30', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'IrregNonTax', '', '', '', '', '0', 1, 7),
    ('INITPAYCUM', 'FuncCostReg', '10', '30', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FuncCostReg', '', '', '', '', '0', 1, 8),
    ('INITPAYCUM', 'FuncCostIrreg', '10', '30', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FuncCostIrreg', '', '', '', '', '0', 1, 9),
    ('INITPAYCUM', 'TaxReg', '10', '30', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TaxReg', '', '', '', '', '0', 1, 10),
    ('INITPAYCUM', 'TaxIrreg', '10', '30', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TaxIrreg', '', '', '', '', '0', 1, 11)
GO
-- PHRTMWSCAL
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRTMWSCAL', 'WorkScheduleType', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'WorkScheduleType', '', '', '', '', '0', 1, 1),
    ('PHRTMWSCAL', 'DateSpecified', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'DateSpecified', '', '', '', 'date', '0', 1, 2),
    ('PHRTMWSCAL', 'DayType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'DayType', '', '', '', '', '0', 1, 3)
GO
-- PHRTMWSGEN
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRTMWSGEN', 'WorkScheduleType', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'WorkScheduleType', '', '', '', '', '0', 1, 1),
    ('PHRTMWSGEN', 'SequenceDay', '10', '1', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'SequenceDay', '', '', '', '', '0', 1, 2),
    ('PHRTMWSGEN', 'DayType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'DayType', '', '', '', '', '0', 1, 3)
GO
-- PHRTMWSTYP
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRTMWSTYP', 'WorkScheduleType', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'WorkScheduleType', '', '', '', '', '1', 1, 1),
    ('PHRTMWSTYP', 'WorkScheduleTypeDesc', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'WorkScheduleTypeDesc', '', '', '', '', '0', 1, 2)
GO
-- PHRTVTOROUTE
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRTVTOROUTE', 'TravelClass', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TravelClass', '', '', '', '', '0', 1, 1),
    ('PHRTVTOROUTE', 'TravelGrade', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TravelGrade', '', '', '', '', '0', 1, 2),
    ('PHRTVTOROUTE', 'TransportType', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TransportType', '', '', '', '', '0', 1, 3),
    ('PHRTVTOROUTE', 'TransportClass', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TransportClass', '', '', '', '', '0', 1, 4),
    ('PHRTVTOROUTE', 'TransportProvider', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TransportProvider', '', '', '', '', '0', 1, 5),
    ('PHRTVTOROUTE', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 6),
    ('PHRTVTOROUTE', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 7)
GO
-- PHRTVTOACCOM
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRTVTOACCOM', 'TravelClass', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TravelClass', '', '', '', '', '0', 1, 1),
    ('PHRTVTOACCOM', 'TravelGrade', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TravelGrade', '', '', '', '', '0', 1, 2),
    ('PHRTVTOACCOM', 'AccommodationType', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'AccommodationType', '', '', '', '', '0', 1, 3),
    ('PHRTVTOACCOM', 'AccommodationClass', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'AccommodationClass', '', '', '', '', '0', 1, 4),
    ('PHRTVTOACCOM', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 5),
    ('PHRTVTOACCOM', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 6)
GO
-- PHRTVTPTYP
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRTVTPTYP', 'TransportType', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TransportType', '', '', '', '', '1', 1, 1),
    ('PHRTVTPTYP', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRTVTPTYP', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRTVTPTYP', 'Description', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Description', '', '', '', '', '0', 1, 4)
GO
-- PHRTVTPCLASS
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRTVTPCLASS', 'TransportClass', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TransportClass', '', '', '', '', '1', 1, 1),
    ('PHRTVTPCLASS', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRTVTPCLASS', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRTVTPCLASS', 'Description', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Description', '', '', '', '', '0', 1, 4)
GO
-- PHRTVTPPROVID
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRTVTPPROVID', 'TransportProvider', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TransportProvider', '', '', '', '', '1', 1, 1),
    ('PHRTVTPPROVID', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRTVTPPROVID', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRTVTPPROVID', 'Description', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Description', '', '', '', '', '0', 1, 4)
GO
-- PHRTVACCOMTYP
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRTVACCOMTYP', 'AccomodationType', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'AccomodationType', '', '', '', '', '1', 1, 1),
    ('PHRTVACCOMTYP', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRTVACCOMTYP', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRTVACCOMTYP', 'Description', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Description', '', '', '', '', '0', 1, 4)
GO
-- PHRTVACCOMCLASS
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRTVACCOMCLASS', 'AccommodationClass', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'AccommodationClass', '', '', '', '', '1', 1, 1),
    ('PHRTVACCOMCLASS', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRTVACCOMCLASS', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRTVACCOMCLASS', 'Description', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Description', '', '', '', '', '0', 1, 4)
GO
-- PHRRC0001
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRRC0001', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '1', 1, 1),
    ('PHRRC0001', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRRC0001', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRRC0001', 'ExternalID', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ExternalID', '', '', '', '', '0', 1, 4),
    ('PHRRC0001', 'FullName', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FullName', '', '', '', '', '0', 1, 5),
    ('PHRRC0001', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 6),
    ('PHRRC0001', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 7),
    ('PHRRC0001', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 8),
    ('PHRRC0001', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 9)
GO
-- PHRRC0002
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRRC0002', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '1', 1, 1),
    ('PHRRC0002', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 2),
    ('PHRRC0002', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 3),
    ('PHRRC0002', 'ApplicantID', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ApplicantID', '', '', '', '', '0', 1, 4),
    ('PHRRC0002', 'Position', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Position', '', '', '', '', '0', 1, 5),
    ('PHRRC0002', 'ApplicantAction', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ApplicantAction', '', '', '', '', '0', 1, 6),
    ('PHRRC0002', 'ApplicantStatus', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ApplicantStatus', '', '', '', '', '0', 1, 7),
    ('PHRRC0002', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 8),
    ('PHRRC0002', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 9),
    ('PHRRC0002', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 10),
    ('PHRRC0002', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 11)
GO
-- PHRSTEMP0001
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRSTEMP0001', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '1', 1, 1),
    ('PHRSTEMP0001', 'Gender', '10', '2', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Gender', '', '', '', '', '0', 1, 2),
    ('PHRSTEMP0001', 'OrganizationLevel2', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'OrganizationLevel2', '', '', '', '', '0', 1, 3),
    ('PHRSTEMP0001', 'EmployeeType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'EmployeeType', '', '', '', '', '0', 1, 4)
GO
-- PCMWFRUNMAIN
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMWFRUNMAIN', 'RegID', '11', '10', '10', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'RegID', '', '', '', '', '1', 1, 1),
    ('PCMWFRUNMAIN', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 2),
    ('PCMWFRUNMAIN', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 3),
    ('PCMWFRUNMAIN', 'BizProcID', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'BizProcID', '', '', '', '', '0', 1, 4),
    ('PCMWFRUNMAIN', 'EmpIDCreate', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'EmpIDCreate', '', '', '', '', '0', 1, 5),
    ('PCMWFRUNMAIN', 'EmpIDAs', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'EmpIDAs', '', '', '', '', '0', 1, 6),
    ('PCMWFRUNMAIN', 'UserCreate', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'UserCreate', '', '', '', '', '0', 1, 7),
    ('PCMWFRUNMAIN', 'UserAs', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'UserAs', '', '', '', '', '0', 1, 8),
    ('PCMWFRUNMAIN', 'Description', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Description', '', '', '', '', '0', 1, 9),
    ('PCMWFRUNMAIN', 'Subject', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Subject', '', '', '', '', '0', 1, 10),
    ('PCMWFRUNMAIN', 'FlowType', '10', '3', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FlowType', '', '', '', '', '0', 1, 11),
    ('PCMWFRUNMAIN', 'WorkflowStatus', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'WorkflowStatus', '', '', '', '', '0', 1, 12),
    ('PCMWFRUNMAIN', 'TaskIDLast', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TaskIDLast', '', '', '', '', '0', 1, 13),
    ('PCMWFRUNMAIN', 'BizflowIDLast', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'BizflowIDLast', '', '', '', '', '0', 1, 14)
GO
-- PCMWFRUNTASK
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMWFRUNTASK', 'RegID', '11', '10', '10', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'RegID', '', '', '', '', '1', 1, 1),
    ('PCMWFRUNTASK', 'Sequence', '11', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', 'Sequence', '', '', '', '', '0', 1, 2),
    ('PCMWFRUNTASK', 'TaskIDRun', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TaskIDRun', '', '', '', '', '0', 1, 3),
    ('PCMWFRUNTASK', 'BizFlowIDRun', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'BizFlowIDRun', '', '', '', '', '0', 1, 4),
    ('PCMWFRUNTASK', 'TaskID', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TaskID', '', '', '', '', '0', 1, 5),
    ('PCMWFRUNTASK', 'BizFlowID', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'BizFlowID', '', '', '', '', '0', 1, 6),
    ('PCMWFRUNTASK', 'FlowType', '10', '3', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FlowType', '', '', '', '', '0', 1, 7),
    ('PCMWFRUNTASK', 'ExecuteUser', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ExecuteUser', '', '', '', '', '0', 1, 8),
    ('PCMWFRUNTASK', 'ExecuteDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ExecuteDate', '', '', '', '', '0', 1, 9),
    ('PCMWFRUNTASK', 'InboundDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'InboundDate', '', '', '', '', '0', 1, 10)
GO
-- PCMWFRUNPIC
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMWFRUNPIC', 'RegID', '11', '10', '10', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'RegID', '', '', '', '', '1', 1, 1),
    ('PCMWFRUNPIC', 'Sequence', '11', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', 'Sequence', '', '', '', '', '0', 1, 2),
    ('PCMWFRUNPIC', 'PICUser', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PICUser', '', '', '', '', '0', 1, 3),
    ('PCMWFRUNPIC', 'PICEmpID', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PICEmpID', '', '', '', '', '0', 1, 4),
    ('PCMWFRUNPIC', 'PICPosition', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PICPosition', '', '', '', '', '0', 1, 5),
    ('PCMWFRUNPIC', 'PICGroup', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PICGroup', '', '', '', '', '0', 1, 6),
    ('PCMWFRUNPIC', 'IsExecute', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'IsExecute', '', '', '', '', '0', 1, 7),
    ('PCMWFRUNPIC', 'PICStatus', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PICStatus', '', '', '', '', '0', 1, 8),
    ('PCMWFRUNPIC', 'ExecuteDt', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ExecuteDt', '', '', '', '', '0', 1, 9)
GO
-- PCMWFRUNAPPR
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMWFRUNAPPR', 'RegID', '11', '10', '10', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'RegID', '', '', '', '', '1', 1, 1),
    ('PCMWFRUNAPPR', 'Sequence', '11', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', 'Sequence', '', '', '', '', '0', 1, 2),
    ('PCMWFRUNAPPR', 'EmployeeID', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'EmployeeID', '', '', '', '', '0', 1, 3),
    ('PCMWFRUNAPPR', 'Position', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Position', '', '', '', '', '0', 1, 4),
    ('PCMWFRUNAPPR', 'Groups', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Groups', '', '', '', '', '0', 1, 5)
GO
-- PCMWFRUNBIZDATA
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMWFRUNBIZDATA', 'RegID', '11', '10', '10', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'RegID', '', '', '', '', '1', 1, 1),
    ('PCMWFRUNBIZDATA', 'BizProcessID', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'BizProcessID', '', '', '', '', '0', 1, 2)
GO
-- PCMWFDEFBIZPROC
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMWFDEFBIZPROC', 'BizProcessID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'BizProcessID', '', '', '', '', '1', 1, 1),
    ('PCMWFDEFBIZPROC', 'BizProcessName', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'BizProcessName', '', '', '', '', '0', 1, 2),
    ('PCMWFDEFBIZPROC', 'Active', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Active', '', '', '', '', '0', 1, 3)
GO
-- PCMWFDEFBIZFLOW
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMWFDEFBIZFLOW', 'BizFlowID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'BizFlowID', '', '', '', '', '1', 1, 1),
    ('PCMWFDEFBIZFLOW', 'BizFlowName', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'BizFlowName', '', '', '', '', '0', 1, 2),
    ('PCMWFDEFBIZFLOW', 'Active', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Active', '', '', '', '', '0', 1, 3)
GO
-- PCMWFDEFTASK
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMWFDEFTASK', 'BizFlowID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'BizFlowID', '', '', '', '', '0', 1, 1),
    ('PCMWFDEFTASK', 'TaskID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TaskID', '', '', '', '', '0', 1, 2),
    ('PCMWFDEFTASK', 'TaskName', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TaskName', '', '', '', '', '0', 1, 3),
    ('PCMWFDEFTASK', 'Active', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Active', '', '', '', '', '0', 1, 4)
GO
-- PCMWFDEFBIZDATA
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMWFDEFBIZDATA', 'BizProcessID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'BizProcessID', '', '', '', '', '0', 1, 1),
    ('PCMWFDEFBIZDATA', 'TaskID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TaskID', '', '', '', '', '0', 1, 2),
    ('PCMWFDEFBIZDATA', 'TableReference', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TableReference', '', '', '', '', '0', 1, 3),
    ('PCMWFDEFBIZDATA', 'FieldID', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'FieldID', '', '', '', '', '0', 1, 4),
    ('PCMWFDEFBIZDATA', 'IsReadOnly', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'IsReadOnly', '', '', '', '', '0', 1, 5),
    ('PCMWFDEFBIZDATA', 'IsRequired', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'IsRequired', '', '', '', '', '0', 1, 6),
    ('PCMWFDEFBIZDATA', 'IsVisible', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'IsVisible', '', '', '', '', '0', 1, 7),
    ('PCMWFDEFBIZDATA', 'Active', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Active', '', '', '', '', '0', 1, 8)
GO
-- PCMWFDEFTABLEBODY
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMWFDEFTABLEBODY', 'BizProcessID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'BizProcessID', '', '', '', '', '0', 1, 1),
    ('PCMWFDEFTABLEBODY', 'BizFlowID', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'BizFlowID', '', '', '', '', '0', 1, 2),
    ('PCMWFDEFTABLEBODY', 'TableName', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TableName', '', '', '', '', '0', 1, 3),
    ('PCMWFDEFTABLEBODY', 'Type', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Type', '', '', '', '', '0', 1, 4),
    ('PCMWFDEFTABLEBODY', 'Title', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Title', '', '', '', '', '0', 1, 5),
    ('PCMWFDEFTABLEBODY', 'Sequence', '11', '10', '10', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Sequence', '', '', '', '', '0', 1, 6)
GO
-- PCMWFCUSTFLOWTYPE
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMWFCUSTFLOWTYPE', 'FlowType', '10', '3', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'FlowType', '', '', '', '', '1', 1, 1),
    ('PCMWFCUSTFLOWTYPE', 'FlowName', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'FlowName', '', '', '', '', '0', 1, 2)
GO
-- PCMWFCUSTGRUPAPPR
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMWFCUSTGRUPAPPR', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '0', 1, 1),
    ('PCMWFCUSTGRUPAPPR', 'RoleID', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'RoleID', '', '', '', '', '0', 1, 2)
GO
-- PCMFILOCOAGL
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMFILOCOAGL', 'GlAccount', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'GlAccount', '', '', '', '', '1', 1, 1),
    ('PCMFILOCOAGL', 'COAID', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'COAID', '', '', '', '', '0', 1, 2),
    ('PCMFILOCOAGL', 'Description', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Description', '', '', '', '', '0', 1, 3),
    ('PCMFILOCOAGL', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 4),
    ('PCMFILOCOAGL', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 5),
    ('PCMFILOCOAGL', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 6),
    ('PCMFILOCOAGL', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 7)
GO
-- PCMFICOMPCOA
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMFICOMPCOA', 'CompanyID', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'CompanyID', '', '', '', '', '1', 1, 1),
    ('PCMFICOMPCOA', 'COAID', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'COAID', '', '', '', '', '0', 1, 2)
GO
-- PCMFICOMPGL
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PCMFICOMPGL', 'CompanyID', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'CompanyID', '', '', '', '', '0', 1, 1),
    ('PCMFICOMPGL', 'GlAccount', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'GlAccount', '', '', '', '', '0', 1, 2),
    ('PCMFICOMPGL', 'COAID', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'COAID', '', '', '', '', '0', 1, 3),
    ('PCMFICOMPGL', 'Description', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Description', '', '', '', '', '0', 1, 4),
    ('PCMFICOMPGL', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 5),
    ('PCMFICOMPGL', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 6),
    ('PCMFICOMPGL', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 7),
    ('PCMFICOMPGL', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 8)
GO
-- PTRFICOMPACCBALANCE
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PTRFICOMPACCBALANCE', 'ID', '11', '10', '10', '0', '0', '0', '1', '0', '0', '0', '0', '0', '0', 'ID', '', '', '', '', '0', 1, 1),
    ('PTRFICOMPACCBALANCE', 'FiscalYear', '10', '4', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'FiscalYear', '', '', '', '', '0', 1, 2),
    ('PTRFICOMPACCBALANCE', 'FiscalPeriod', '10', '2', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'FiscalPeriod', '', '', '', '', '0', 1, 3),
    ('PTRFICOMPACCBALANCE', 'CompanyID', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'CompanyID', '', '', '', '', '0', 1, 4),
    ('PTRFICOMPACCBALANCE', 'GlAccount', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'GlAccount', '', '', '', '', '0', 1, 5),
    ('PTRFICOMPACCBALANCE', 'BusinessUnit', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'BusinessUnit', '', '', '', '', '0', 1, 6),
    ('PTRFICOMPACCBALANCE', 'CostCenter', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'CostCenter', '', '', '', '', '0', 1, 7),
    ('PTRFICOMPACCBALANCE', 'SLType', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'SLType', '', '', '', '', '0', 1, 8),
    ('PTRFICOMPACCBALANCE', 'SLID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'SLID', '', '', '', '', '0', 1, 9),
    ('PTRFICOMPACCBALANCE', 'Debit', '12', '20', '18', '2', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Debit', '', '', '', 'amount', '0', 1, 10),
    ('PTRFICOMPACCBALANCE', 'Credit', '12', '20', '18', '2', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Credit', '', '', '', 'amount', '0', 1, 11),
    ('PTRFICOMPACCBALANCE', 'Balance', '12', '20', '18', '2', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Balance', '', '', '', 'amount', '0', 1, 12),
    ('PTRFICOMPACCBALANCE', 'Currency', '10', '5', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Currency', '', '', '', '', '0', 1, 13),
    ('PTRFICOMPACCBALANCE', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 14),
    ('PTRFICOMPACCBALANCE', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 15),
    ('PTRFICOMPACCBALANCE', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 16),
    ('PTRFICOMPACCBALANCE', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 17)
GO
-- PMDSL0001
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PMDSL0001', 'SubLedgerID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'SubLedgerID', '', '', '', '', '1', 1, 1),
    ('PMDSL0001', 'Description', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Description', '', '', '', '', '0', 1, 2),
    ('PMDSL0001', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 3),
    ('PMDSL0001', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 4),
    ('PMDSL0001', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 5),
    ('PMDSL0001', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 6)
GO
-- PROJECTENGAGEMENT
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PROJECTENGAGEMENT', 'Assignment_Code', '10', '50', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'Assignment_Code', '', '', '', '', '0', 1, 1),
    ('PROJECTENGAGEMENT', 'AP', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'AP', '', '', '', '', '0', 1, 2),
    ('PROJECTENGAGEMENT', 'Description', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Description', '', '', '', '', '0', 1, 3),
    ('PROJECTENGAGEMENT', 'RequestID', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'RequestID', '', '', '', '', '0', 1, 4),
    ('PROJECTENGAGEMENT', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 5),
    ('PROJECTENGAGEMENT', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 6),
    ('PROJECTENGAGEMENT', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 7),
    ('PROJECTENGAGEMENT', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 8)
GO
-- PTRSALESHEADER
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PTRSALESHEADER', 'DocNo', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'DocNo', '', '', '', '', '1', 1, 1),
    ('PTRSALESHEADER', 'DocDate', '10', '8', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'DocDate', '', '', '', 'date', '0', 1, 2),
    ('PTRSALESHEADER', 'Description', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Description', '', '', '', '', '0', 1, 3),
    ('PTRSALESHEADER', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 4),
    ('PTRSALESHEADER', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 5),
    ('PTRSALESHEADER', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 6),
    ('PTRSALESHEADER', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 7)
GO
-- PDSORMUPLOAD
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PDSORMUPLOAD', 'RecordNo', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'RecordNo', '', '', '', '', '1', 1, 1),
    ('PDSORMUPLOAD', 'ParentRecordNo', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ParentRecordNo', '', '', '', '', '0', 1, 2),
    ('PDSORMUPLOAD', 'StartDate', '10', '8', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 3),
    ('PDSORMUPLOAD', 'EndDate', '10', '8', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 4),
    ('PDSORMUPLOAD', 'ObjectID', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ObjectID', '', '', '', '', '0', 1, 5),
    ('PDSORMUPLOAD', 'ObjectClass', '10', '2', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ObjectClass', '', '', '', '', '0', 1, 6),
    ('PDSORMUPLOAD', 'ParentObjectID', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ParentObjectID', '', '', '', '', '0', 1, 7),
    ('PDSORMUPLOAD', 'ParentObjectClass', '10', '2', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ParentObjectClass', '', '', '', '', '0', 1, 8),
    ('PDSORMUPLOAD', 'Abbreviation', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Abbreviation', '', '', '', '', '0', 1, 9),
    ('PDSORMUPLOAD', 'Description', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Description', '', '', '', '', '0', 1, 10),
    ('PDSORMUPLOAD', 'PositionHead', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'PositionHead', '', '', '', '', '0', 1, 11),
    ('PDSORMUPLOAD', 'isHead', '10', '1', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'isHead', '', '', '', '', '0', 1, 14)
GO

-- Field captions used by the screens (a few common fields)
INSERT INTO SDATAFIELDREF (FieldName, DataType, Length) VALUES
    ('EmployeeID', '10', 20),
    ('FullName', '10', 100),
    ('StartDate', '10', 8),
    ('EndDate', '10', 8),
    ('ObjectID', '10', 20),
    ('ObjectClass', '10', 2)
GO
INSERT INTO SDATAFIELDREFTXT (FieldName, LangId, ScreenCaption, ShortDescription, HeaderTitle) VALUES
    ('EmployeeID', 'EN', 'Employee ID', 'Employee ID', 'Employee ID'),
    ('EmployeeID', 'ID', 'ID Karyawan', 'ID Karyawan', 'ID Karyawan'),
    ('FullName', 'EN', 'Full Name', 'Full Name', 'Full Name'),
    ('FullName', 'ID', 'Nama Lengkap', 'Nama Lengkap', 'Nama Lengkap'),
    ('StartDate', 'EN', 'Start Date', 'Start Date', 'Start Date'),
    ('StartDate', 'ID', 'Tanggal Mulai', 'Tanggal Mulai', 'Tanggal Mulai'),
    ('EndDate', 'EN', 'End Date', 'End Date', 'End Date'),
    ('EndDate', 'ID', 'Tanggal Akhir', 'Tanggal Akhir', 'Tanggal Akhir'),
    ('ObjectID', 'EN', 'Object ID', 'Object ID', 'Object ID'),
    ('ObjectID', 'ID', 'ID Objek', 'ID Objek', 'ID Objek'),
    ('ObjectClass', 'EN', 'Object Class', 'Object Class', 'Object Class'),
    ('ObjectClass', 'ID', 'Kelas Objek', 'Kelas Objek', 'Kelas Objek')
GO

-- Message texts (GetMessage); placeholders {0}, {1}, ... take the parameters
INSERT INTO SMESSAGE (MessageId, LangId, MessageText, MessageType) VALUES
    ('000005', 'EN', 'An error occurred: {0}', 'Error'),
    ('000005', 'ID', 'Terjadi kesalahan: {0}', 'Error'),
    ('000012', 'EN', 'The record already exists.', 'Error'),
    ('000012', 'ID', 'Data sudah ada.', 'Error'),
    ('000013', 'EN', 'The GL account already exists.', 'Error'),
    ('000013', 'ID', 'Akun GL sudah ada.', 'Error'),
    ('BSMAXFILE', 'EN', 'The file is larger than the maximum file size.', 'Error'),
    ('BSMAXFILE', 'ID', 'Ukuran file melebihi batas maksimum.', 'Error'),
    ('CEKDATE', 'EN', '{0} must not be later than {1}.', 'Error'),
    ('CEKDATE', 'ID', '{0} tidak boleh lebih besar dari {1}.', 'Error'),
    ('CM0002', 'EN', 'The amount is not a number.', 'W'),
    ('CM0002', 'ID', 'Jumlah bukan angka.', 'W'),
    ('CM0003', 'EN', 'Start date and end date cannot both be changed.', 'Error'),
    ('CM0003', 'ID', 'Tanggal mulai dan tanggal akhir tidak boleh diubah bersamaan.', 'Error'),
    ('CM0004', 'EN', 'Record not found.', 'Error'),
    ('CM0004', 'ID', 'Data tidak ditemukan.', 'Error'),
    ('CM0005', 'EN', 'The last period cannot be deleted.', 'Error'),
    ('CM0005', 'ID', 'Periode terakhir tidak dapat dihapus.', 'Error'),
    ('CM0006', 'EN', 'Delimiting is not allowed for this table.', 'Error'),
    ('CM0006', 'ID', 'Delimit tidak diizinkan untuk tabel ini.', 'Error'),
    ('CM0007', 'EN', 'No period contains the delimit date.', 'Error'),
    ('CM0007', 'ID', 'Tidak ada periode yang mencakup tanggal delimit.', 'Error'),
    ('CM0008', 'EN', 'Table {0} has time constraint N3 but no Sequence key.', 'Error'),
    ('CM0008', 'ID', 'Tabel {0} memakai batasan waktu N3 tetapi tidak memiliki kunci Sequence.', 'Error'),
    ('CM0009', 'EN', 'The key of table {0} has no Sequence.', 'Error'),
    ('CM0009', 'ID', 'Kunci tabel {0} tidak memuat Sequence.', 'Error'),
    ('CM0010', 'EN', 'The delimit date is outside the period.', 'Error'),
    ('CM0010', 'ID', 'Tanggal delimit berada di luar periode.', 'Error'),
    ('DB0002', 'EN', 'A primary key field cannot be removed.', 'Error'),
    ('DB0002', 'ID', 'Field kunci utama tidak dapat dihapus.', 'Error'),
    ('DB0003', 'EN', 'The table has no primary key.', 'Error'),
    ('DB0003', 'ID', 'Tabel tidak memiliki kunci utama.', 'Error'),
    ('DB0004', 'EN', 'The table is not registered in the data dictionary.', 'Error'),
    ('DB0004', 'ID', 'Tabel tidak terdaftar di kamus data.', 'Error'),
    ('DB0005', 'EN', 'The detail rows lack the relation field.', 'Error'),
    ('DB0005', 'ID', 'Baris detail tidak memiliki field relasi.', 'Error'),
    ('MD0001', 'EN', 'Table {0} has no master data configuration.', 'Error'),
    ('MD0001', 'ID', 'Tabel {0} tidak memiliki konfigurasi master data.', 'Error'),
    ('MD0002', 'EN', 'The master data configuration of table {0} has no table name.', 'Error'),
    ('MD0002', 'ID', 'Konfigurasi master data tabel {0} tidak memiliki nama tabel.', 'Error'),
    ('MD0003', 'EN', 'The master data configuration of table {0} has an invalid time constraint.', 'Error'),
    ('MD0003', 'ID', 'Konfigurasi master data tabel {0} memiliki batasan waktu yang tidak valid.', 'Error'),
    ('MD0004', 'EN', 'The master data configuration of table {0} has no subtype field.', 'Error'),
    ('MD0004', 'ID', 'Konfigurasi master data tabel {0} tidak memiliki field subtipe.', 'Error'),
    ('MD0005', 'EN', 'Table {0} has no subtype configuration.', 'Error'),
    ('MD0005', 'ID', 'Tabel {0} tidak memiliki konfigurasi subtipe.', 'Error'),
    ('MD0006', 'EN', 'Table {0} has no configuration for subtype {1}.', 'Error'),
    ('MD0006', 'ID', 'Tabel {0} tidak memiliki konfigurasi untuk subtipe {1}.', 'Error'),
    ('MD0007', 'EN', 'The time constraint of table {0} subtype {1} must be N1, N2 or N3.', 'Error'),
    ('MD0007', 'ID', 'Batasan waktu tabel {0} subtipe {1} harus N1, N2 atau N3.', 'Error'),
    ('MD0008', 'EN', 'The employee is not hired.', 'Error'),
    ('MD0008', 'ID', 'Karyawan belum direkrut.', 'Error'),
    ('MDCKAUTHORIZATION', 'EN', 'You are not authorized for {0} {1}.', 'Error'),
    ('MDCKAUTHORIZATION', 'ID', 'Anda tidak memiliki otorisasi untuk {0} {1}.', 'Error'),
    ('MDCKCOL', 'EN', 'Column {0} is missing from the template.', 'Error'),
    ('MDCKCOL', 'ID', 'Kolom {0} tidak ada di template.', 'Error'),
    ('MDCKCOMBO', 'EN', 'Value {0} is not valid for {1}.', 'Error'),
    ('MDCKCOMBO', 'ID', 'Nilai {0} tidak valid untuk {1}.', 'Error'),
    ('MDCKFORMAT', 'EN', 'Field {0} has a wrong format (maximum{1}).', 'Error'),
    ('MDCKFORMAT', 'ID', 'Format field {0} salah (maksimum{1}).', 'Error'),
    ('MDCKLENGTH', 'EN', 'The value of {0} is longer than {1} characters.', 'Error'),
    ('MDCKLENGTH', 'ID', 'Nilai {0} lebih dari {1} karakter.', 'Error'),
    ('MDDATE', 'EN', '{0} is not a valid date (yyyyMMdd).', 'Error'),
    ('MDDATE', 'ID', '{0} bukan tanggal yang valid (yyyyMMdd).', 'Error'),
    ('MDVAL23', 'EN', '{0} is required.', 'Error'),
    ('MDVAL23', 'ID', '{0} wajib diisi.', 'Error'),
    ('OM0001', 'EN', 'The object still has active relations.', 'Error'),
    ('OM0001', 'ID', 'Objek masih memiliki relasi aktif.', 'Error'),
    ('OM0002', 'EN', 'The object has relations to subordinate objects.', 'Error'),
    ('OM0002', 'ID', 'Objek memiliki relasi ke objek bawahan.', 'Error'),
    ('OM0003', 'EN', 'The structure below the object contains an employee.', 'Error'),
    ('OM0003', 'ID', 'Struktur di bawah objek berisi karyawan.', 'Error'),
    ('OMDEL1', 'EN', 'Dependent master data exists for the object.', 'Error'),
    ('OMDEL1', 'ID', 'Masih ada master data yang terkait dengan objek.', 'Error'),
    ('OMDUABBR', 'EN', 'The abbreviation is already used.', 'Error'),
    ('OMDUABBR', 'ID', 'Singkatan sudah digunakan.', 'Error'),
    ('ORMUPLOADAUTH', 'EN', 'You are not authorized for object {0}.', 'Error'),
    ('ORMUPLOADAUTH', 'ID', 'Anda tidak memiliki otorisasi untuk objek {0}.', 'Error'),
    ('ORMVALRELATION', 'EN', 'Object class {0} cannot be placed under object class {1}.', 'Error'),
    ('ORMVALRELATION', 'ID', 'Kelas objek {0} tidak dapat ditempatkan di bawah kelas objek {1}.', 'Error'),
    ('PYVAL1', 'EN', 'Payroll is locked for the payroll group.', 'Error'),
    ('PYVAL1', 'ID', 'Payroll untuk grup payroll ini terkunci.', 'Error'),
    ('UP0001', 'EN', 'Detail {0} of sheet {1} failed, the header was rolled back: {2}', 'Error'),
    ('UP0001', 'ID', 'Detail {0} pada sheet {1} gagal, header dibatalkan: {2}', 'Error'),
    ('UP0002', 'EN', 'No header found for UID {0} in sheet {1}.', 'Error'),
    ('UP0002', 'ID', 'Header untuk UID {0} pada sheet {1} tidak ditemukan.', 'Error')
GO

-- Master-data configuration: time constraint of every time-dependent table (view V_PCMMDCONF)
INSERT INTO PCMEPMDCON (TableName, TimeConstraint, MdSubFieldName, Payroll) VALUES
    ('PHRPA0001', 'N1', '', '0'),
    ('PHRPA0002', 'N1', '', '1'),
    ('PHRPA0003', 'N1', '', '1'),
    ('PHRPA0004', 'N2', '', '1'),
    ('PHRPA0005', 'N2', '', '1'),
    ('PHRPA0016', 'N2', '', '0'),
    ('PHRPA0018', 'N2', '', '0'),
    ('PHRPA0025', 'N2', '', '0'),
    ('PHRPA0032', 'N2', '', '1'),
    ('PHRPA0033', 'N2', '', '1'),
    ('PHRPA0034', 'N2', '', '1'),
    ('PHRPA0037', 'N3', '', '0'),
    ('PHRPA0052', 'N2', '', '0'),
    ('PHRPA0060', 'N2', '', '0'),
    ('PHRRC0001', 'N1', '', '0'),
    ('PHRRC0002', 'N2', '', '0'),
    ('PHROM0001', 'N2', '', '0'),
    ('PHROM0002', 'N2', '', '0'),
    ('PHROM0006', 'N2', '', '0'),
    ('PHROM0007', 'N2', '', '0'),
    ('PHROM0008', 'N3', '', '0'),
    ('PHROM0018', 'N2', '', '0'),
    ('PHROM0035', 'N2', '', '0'),
    ('PHROM0036', 'N2', '', '0')
GO

-- Master-data tables per module (export/upload authorization module)
INSERT INTO PCMEPMDLIST (TableName, ModuleType, Sequence, LabelName) VALUES
    ('PHRPA0015', 'PA', 1, 'Hiring'),
    ('PHRPA0001', 'PA', 2, 'Personal Data'),
    ('PHRPA0002', 'PA', 3, 'Organizational Assignment'),
    ('PHRPA0003', 'PA', 4, 'Payroll and Bank Data'),
    ('PHRPA0004', 'PA', 5, 'Recurring Wage Types'),
    ('PHRPA0005', 'PA', 6, 'Additional Wage Types'),
    ('PHRPA0016', 'PA', 7, 'Attendance'),
    ('PHRPA0018', 'PA', 8, 'Absence and Delegation'),
    ('PHRPA0025', 'PA', 9, 'Work Schedule'),
    ('PHRPA0032', 'PA', 10, 'Other Payments 1'),
    ('PHRPA0033', 'PA', 11, 'Other Payments 2'),
    ('PHRPA0034', 'PA', 12, 'Other Payments 3'),
    ('PHRPA0037', 'PA', 13, 'Employee Documents'),
    ('PHRPA0052', 'PA', 14, 'Tasks and Reminders'),
    ('PHRPA0060', 'PA', 15, 'Travel Entitlement'),
    ('PHRRC0001', 'RC', 16, 'Applicant Personal Data'),
    ('PHRRC0002', 'RC', 17, 'Applicant Actions')
GO

-- General parameters
INSERT INTO PCMEPGENPARAM (Parameter, Module, Value1, Value2, StartDate, EndDate) VALUES
    ('EMPSTATTERMINATECODE', 'PA', '02,03', '', '19000101', '99991231'),
    ('HR_OM_PA_SYNC_MOV_TYPE', 'OM', '14', '', '19000101', '99991231'),
    ('HR_OM_PA_SYNC_MOV_REASON', 'OM', '09', '', '19000101', '99991231'),
    ('BSMAXFILESIZE', 'BS', '1000000', '', '19000101', '99991231'),
    ('PHRPA_IMPORT_MODULE', 'PA', 'PA_IMPORT', '', '19000101', '99991231'),
    ('PHRPA_EXPORT_MODULE', 'PA', 'PA_EXPORT', '', '19000101', '99991231'),
    ('PHRPA_IMPORT_MODULE', 'RC', 'RC_IMPORT', '', '19000101', '99991231'),
    ('PHRPA_EXPORT_MODULE', 'RC', 'RC_EXPORT', '', '19000101', '99991231'),
    ('PHROM_IMPORT_MODULE', 'ORM', 'OM_IMPORT', '', '19000101', '99991231'),
    ('PHROMMDTYPE_IMPORT_MODULE', 'ORM', 'O', 'OM_MDTYPE', '19000101', '99991231'),
    ('PHROMMDTYPE_IMPORT_MODULE', 'ORM', 'P', 'OM_MDTYPE', '19000101', '99991231'),
    ('PHROMMDTYPE_IMPORT_MODULE', 'ORM', 'J', 'OM_MDTYPE', '19000101', '99991231'),
    ('REGTAXABLEINCOME', 'PY', '9101', '', '19000101', '99991231'),
    ('IRREGTAXABLEINCOME', 'PY', '9102', '', '19000101', '99991231'),
    ('MONTHREGTAX', 'PY', '9201', '', '19000101', '99991231'),
    ('MONTHIREGTAX', 'PY', '9202', '', '19000101', '99991231')
GO

-- Role given to generated users
INSERT INTO PCMEPAPPCONFIG (ConfigName, Active, Value) VALUES
    ('SYSGUSERROLE', '1', 'HR')
GO

-- Object classes and their number ranges (LastID = last number given, zero-padded)
INSERT INTO PCMEPORMOBJ (ObjectClass, ObjectClassDescription, LastID) VALUES
    ('O', 'Organizational Unit', '10000000'),
    ('P', 'Position', '20000000'),
    ('J', 'Job', '30000000'),
    ('Q', 'Qualification', '40000000'),
    ('K', 'Cost Center', '50000000'),
    ('DE', 'Training Event', '60000000'),
    ('DT', 'Training Type', '70000000'),
    ('E', 'Employee', '00000000')
GO

-- Allowed relations (ObjectClass = A side, RelationObjectClass = B side) and their time constraints
INSERT INTO PCMEPORMOBJREL (ObjectClass, RelationObjectClass, RelationType, ATimeConstraint, BTimeConstraint) VALUES
    ('O', 'O', '001', 'N3', 'N2'),
    ('O', 'P', '001', 'N3', 'N2'),
    ('O', 'P', '002', 'N2', 'N2'),
    ('J', 'P', '007', 'N3', 'N2'),
    ('J', 'K', '001', 'N2', 'N3'),
    ('J', 'Q', '001', 'N3', 'N3'),
    ('P', 'E', '003', 'N2', 'N2'),
    ('P', 'A', '004', 'N3', 'N3')
GO

INSERT INTO PCMEPORMREL (RelationType, ADescription) VALUES
    ('001', 'Belongs to'),
    ('002', 'Is head of'),
    ('003', 'Is held by'),
    ('004', 'Is applied for by'),
    ('007', 'Describes')
GO

-- Tables delimited and deleted with an object, per object class and language
INSERT INTO PCMEPORMMDLIST (ObjectClass, Language, TableName, RelationStructureCode) VALUES
    ('O', 'EN', 'PHROM0001', 'ORGSTRUCT'),
    ('O', 'EN', 'PHROM0002', 'ORGSTRUCT'),
    ('O', 'ID', 'PHROM0001', 'ORGSTRUCT'),
    ('O', 'ID', 'PHROM0002', 'ORGSTRUCT'),
    ('P', 'EN', 'PHROM0001', 'ORGSTRUCT'),
    ('P', 'EN', 'PHROM0002', 'ORGSTRUCT'),
    ('P', 'EN', 'PHROM0006', 'ORGSTRUCT'),
    ('P', 'ID', 'PHROM0001', 'ORGSTRUCT'),
    ('P', 'ID', 'PHROM0002', 'ORGSTRUCT'),
    ('P', 'ID', 'PHROM0006', 'ORGSTRUCT'),
    ('J', 'EN', 'PHROM0001', 'ORGSTRUCT'),
    ('J', 'EN', 'PHROM0002', 'ORGSTRUCT'),
    ('J', 'EN', 'PHROM0007', 'ORGSTRUCT'),
    ('J', 'EN', 'PHROM0008', 'ORGSTRUCT'),
    ('J', 'ID', 'PHROM0001', 'ORGSTRUCT'),
    ('J', 'ID', 'PHROM0002', 'ORGSTRUCT'),
    ('J', 'ID', 'PHROM0007', 'ORGSTRUCT'),
    ('J', 'ID', 'PHROM0008', 'ORGSTRUCT')
GO

-- Org structure upload: module and allowed parent/child class pairs
INSERT INTO PCMEPORMUPLOAD (ORMUploadCode, RelationStructureCode) VALUES
    ('ORM', 'ORGSTRUCT')
GO
INSERT INTO PCMEPORMRELSTRPAT (ObjectClass, RelationObjectClass) VALUES
    ('O', 'O'),
    ('O', 'P')
GO

-- Number range of the sub-ledger master (SubLedgerID)
INSERT INTO PCMBSENTERPRISENUMBERDOC (TableName, FieldName, CurrentID) VALUES
    ('PMDSL0001', 'SubLedgerID', '0000000000')
GO

-- Gender codes that GetEmployeeGender counts ('01' men, '02' women)
INSERT INTO PHRPAGENDER (Gender, Description) VALUES
    ('01', 'Male'),
    ('02', 'Female')
GO

-- Catalog and column dictionary of the pay-slip password table
INSERT INTO SDATATABLE (TableName, TableDescription, TableType, TableClass, DevStatus, IsEditable, TimeConstraint, StoreTable) VALUES
    ('PHRPYSLIPPASS', 'Pay-slip passwords', '01', 'MD', '1', '1', 'N', '')
GO
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRPYSLIPPASS', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '0', 1, 1),
    ('PHRPYSLIPPASS', 'Kode', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'Kode', '', '', '', '', '0', 1, 2),
    ('PHRPYSLIPPASS', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 3),
    ('PHRPYSLIPPASS', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 4),
    ('PHRPYSLIPPASS', 'Pass', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Pass', '', '', '', '', '0', 1, 5)
GO

-- Catalog and column dictionary of the travel request tables
INSERT INTO SDATATABLE (TableName, TableDescription, TableType, TableClass, DevStatus, IsEditable, TimeConstraint, StoreTable) VALUES
    ('PHRTV0001', 'Travel requests', '01', 'TRX', '1', '1', 'N', ''),
    ('PHRTV0002', 'Travel request routes', '01', 'TRX', '1', '1', 'N', ''),
    ('PHRTV0003', 'Travel request accommodations', '01', 'TRX', '1', '1', 'N', ''),
    ('PHRTV0004', 'Travel request costs', '01', 'TRX', '1', '1', 'N', '')
GO
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRTV0001', 'TravelID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TravelID', '', '', '', '', '0', 1, 1),
    ('PHRTV0001', 'EmployeeID', '10', '20', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'EmployeeID', '', '', '', '', '0', 1, 2),
    ('PHRTV0001', 'StartDate', '10', '8', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 3),
    ('PHRTV0001', 'EndDate', '10', '8', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 4),
    ('PHRTV0001', 'Purpose', '10', '255', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Purpose', '', '', '', '', '0', 1, 5),
    ('PHRTV0001', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 6),
    ('PHRTV0001', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 7),
    ('PHRTV0001', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 8),
    ('PHRTV0001', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 9)
GO
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRTV0002', 'TravelID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TravelID', '', '', '', '', '0', 1, 1),
    ('PHRTV0002', 'Sequence', '11', '10', '10', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'Sequence', '', '', '', '', '0', 1, 2),
    ('PHRTV0002', 'DepartureDate', '10', '8', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'DepartureDate', '', '', '', 'date', '0', 1, 3),
    ('PHRTV0002', 'Origin', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Origin', '', '', '', '', '0', 1, 4),
    ('PHRTV0002', 'Destination', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Destination', '', '', '', '', '0', 1, 5),
    ('PHRTV0002', 'TransportType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TransportType', '', '', '', '', '0', 1, 6),
    ('PHRTV0002', 'TransportClass', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TransportClass', '', '', '', '', '0', 1, 7),
    ('PHRTV0002', 'TransportProvider', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'TransportProvider', '', '', '', '', '0', 1, 8),
    ('PHRTV0002', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 9),
    ('PHRTV0002', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 10),
    ('PHRTV0002', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 11),
    ('PHRTV0002', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 12)
GO
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRTV0003', 'TravelID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TravelID', '', '', '', '', '0', 1, 1),
    ('PHRTV0003', 'Sequence', '11', '10', '10', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'Sequence', '', '', '', '', '0', 1, 2),
    ('PHRTV0003', 'CheckInDate', '10', '8', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CheckInDate', '', '', '', 'date', '0', 1, 3),
    ('PHRTV0003', 'CheckOutDate', '10', '8', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CheckOutDate', '', '', '', 'date', '0', 1, 4),
    ('PHRTV0003', 'Location', '10', '100', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Location', '', '', '', '', '0', 1, 5),
    ('PHRTV0003', 'AccommodationType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'AccommodationType', '', '', '', '', '0', 1, 6),
    ('PHRTV0003', 'AccommodationClass', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'AccommodationClass', '', '', '', '', '0', 1, 7),
    ('PHRTV0003', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 8),
    ('PHRTV0003', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 9),
    ('PHRTV0003', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 10),
    ('PHRTV0003', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 11)
GO
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRTV0004', 'TravelID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'TravelID', '', '', '', '', '0', 1, 1),
    ('PHRTV0004', 'Sequence', '11', '10', '10', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'Sequence', '', '', '', '', '0', 1, 2),
    ('PHRTV0004', 'CostType', '10', '10', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CostType', '', '', '', '', '0', 1, 3),
    ('PHRTV0004', 'Amount', '12', '20', '18', '2', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Amount', '', '', '', 'amount', '0', 1, 4),
    ('PHRTV0004', 'Currency', '10', '3', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Currency', '', '', '', '', '0', 1, 5),
    ('PHRTV0004', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 6),
    ('PHRTV0004', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 7),
    ('PHRTV0004', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 8),
    ('PHRTV0004', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 9)
GO

-- The absence quota table, its dictionary and its time rule (N1 per employee and quota type)
INSERT INTO SDATATABLE (TableName, TableDescription, TableType, TableClass, DevStatus, IsEditable, TimeConstraint, StoreTable) VALUES
    ('PHRTMABSQUOTA', 'Absence quotas', '01', 'MD', '1', '1', 'Y', '')
GO
INSERT INTO SDATATABLEFIELD (TableName, FieldName, DataType, Length, Prec, Scale, AllowNull, IsPrimaryKey, IsIdentity, IsIndexKey, IsDescIndexKey, IsRequired, IsHidden, ReadOnly, IsCustomizationFilter, DataRef, TableRef, FixedValue, SearchType, FormatRef, ValueField, ColumnNo, Sequence) VALUES
    ('PHRTMABSQUOTA', 'EmployeeID', '10', '20', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EmployeeID', '', '', '', '', '1', 1, 1),
    ('PHRTMABSQUOTA', 'QuotaType', '10', '10', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'QuotaType', '', '', '', '', '0', 1, 2),
    ('PHRTMABSQUOTA', 'StartDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'StartDate', '', '', '', 'date', '0', 1, 3),
    ('PHRTMABSQUOTA', 'EndDate', '10', '8', '0', '0', '0', '1', '0', '0', '0', '1', '0', '0', '0', 'EndDate', '', '', '', 'date', '0', 1, 4),
    ('PHRTMABSQUOTA', 'Quota', '12', '20', '18', '2', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'Quota', '', '', '', '', '0', 1, 5),
    ('PHRTMABSQUOTA', 'CreateBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateBy', '', '', '', '', '0', 1, 6),
    ('PHRTMABSQUOTA', 'CreateDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'CreateDate', '', '', '', '', '0', 1, 7),
    ('PHRTMABSQUOTA', 'ChangeBy', '10', '50', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeBy', '', '', '', '', '0', 1, 8),
    ('PHRTMABSQUOTA', 'ChangeDate', '10', '14', '0', '0', '1', '0', '0', '0', '0', '0', '0', '0', '0', 'ChangeDate', '', '', '', '', '0', 1, 9)
GO
INSERT INTO PCMEPMDCON (TableName, TimeConstraint, MdSubFieldName, Payroll) VALUES
    ('PHRTMABSQUOTA', 'N1', '', '0')
GO

-- The valuations a wage-type definition may take (the master-data upload checks them)
UPDATE SDATATABLEFIELD SET FixedValue = 'I1=Valuation table 1,I2=Valuation table 2' WHERE TableName = 'PHRPYCU0300' AND FieldName = 'Valuation'
GO
