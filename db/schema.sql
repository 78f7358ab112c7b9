-- Database structure of SoldeVex.PriveBex.Data.Element (T-SQL for SQL Server).
-- Tables, the view V_PCMMDCONF and the stored procedures of the upload jobs.
-- Conventions: dates yyyyMMdd VARCHAR(8), stamps yyyyMMddHHmmss VARCHAR(14), flags '0'/'1' VARCHAR(1).
-- db/data.sql describes every catalogued table here in SDATATABLE/SDATATABLEFIELD.

-- ====================================================================================================
-- 1. Data dictionary and system tables
-- ====================================================================================================

-- Table catalog
CREATE TABLE SDATATABLE (
    TableName VARCHAR(50) NOT NULL,
    TableDescription VARCHAR(255) NULL,
    TableType VARCHAR(2) NULL,
    TableClass VARCHAR(10) NULL,
    DevStatus VARCHAR(1) NULL,
    IsEditable VARCHAR(1) NULL,
    TimeConstraint VARCHAR(1) NULL,
    StoreTable VARCHAR(100) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_SDATATABLE PRIMARY KEY (TableName)
)
GO

-- Column dictionary
CREATE TABLE SDATATABLEFIELD (
    TableName VARCHAR(50) NOT NULL,
    FieldName VARCHAR(50) NOT NULL,
    DataType VARCHAR(2) NULL,
    Length VARCHAR(10) NULL,
    Prec VARCHAR(10) NULL,
    Scale VARCHAR(10) NULL,
    AllowNull VARCHAR(1) NULL,
    IsPrimaryKey VARCHAR(1) NULL,
    IsIdentity VARCHAR(1) NULL,
    IsIndexKey VARCHAR(1) NULL,
    IsDescIndexKey VARCHAR(1) NULL,
    IsRequired VARCHAR(1) NULL,
    IsHidden VARCHAR(1) NULL,
    ReadOnly VARCHAR(1) NULL,
    IsCustomizationFilter VARCHAR(1) NULL,
    DataRef VARCHAR(50) NULL,
    TableRef VARCHAR(50) NULL,
    FixedValue VARCHAR(1000) NULL,
    SearchType VARCHAR(10) NULL,
    SearchFunction VARCHAR(100) NULL,
    SelectFunction VARCHAR(100) NULL,
    FormatRef VARCHAR(20) NULL,
    DefaultValue VARCHAR(100) NULL,
    ParamCombo VARCHAR(255) NULL,
    TriggerCombo VARCHAR(255) NULL,
    LookupFunction VARCHAR(100) NULL,
    LookupGrid VARCHAR(255) NULL,
    LookupFilter VARCHAR(255) NULL,
    GridView VARCHAR(10) NULL,
    ValueField VARCHAR(1) NULL,
    DisplayValue VARCHAR(100) NULL,
    ColumnNo INT NULL,
    Sequence INT NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_SDATATABLEFIELD PRIMARY KEY (TableName, FieldName)
)
GO

-- Column and table type codes
CREATE TABLE SDATATYPE (
    Id VARCHAR(2) NOT NULL,
    Name VARCHAR(50) NULL,
    CONSTRAINT PK_SDATATYPE PRIMARY KEY (Id)
)
GO

-- Field reference
CREATE TABLE SDATAFIELDREF (
    FieldName VARCHAR(50) NOT NULL,
    DataType VARCHAR(2) NULL,
    Length INT NULL,
    CONSTRAINT PK_SDATAFIELDREF PRIMARY KEY (FieldName)
)
GO

-- Field reference texts
CREATE TABLE SDATAFIELDREFTXT (
    FieldName VARCHAR(50) NOT NULL,
    LangId VARCHAR(2) NOT NULL,
    ScreenCaption VARCHAR(100) NULL,
    ShortDescription VARCHAR(100) NULL,
    HeaderTitle VARCHAR(100) NULL,
    CONSTRAINT PK_SDATAFIELDREFTXT PRIMARY KEY (FieldName, LangId)
)
GO

-- Table classes
CREATE TABLE STABLECLASS (
    TableClass VARCHAR(10) NOT NULL,
    Description VARCHAR(100) NULL,
    CONSTRAINT PK_STABLECLASS PRIMARY KEY (TableClass)
)
GO

-- Data sources
CREATE TABLE SDATASOURCE (
    DataSourceName VARCHAR(100) NOT NULL,
    TableName VARCHAR(100) NULL,
    CONSTRAINT PK_SDATASOURCE PRIMARY KEY (DataSourceName)
)
GO

-- Header/detail table relations
CREATE TABLE SDATATABLERELATION (
    TableHeader VARCHAR(50) NOT NULL,
    TableDetail VARCHAR(50) NOT NULL,
    RelationIdentity VARCHAR(50) NULL,
    CONSTRAINT PK_SDATATABLERELATION PRIMARY KEY (TableHeader, TableDetail)
)
GO

-- Data-action plugin registry
CREATE TABLE SDATAACTIONMETHOD (
    ActionCode VARCHAR(50) NOT NULL,
    Sequence INT NOT NULL,
    DllName VARCHAR(255) NULL,
    Namespace VARCHAR(255) NULL,
    ClassName VARCHAR(100) NULL,
    MethodName VARCHAR(100) NULL,
    MethodDesc VARCHAR(255) NULL,
    CONSTRAINT PK_SDATAACTIONMETHOD PRIMARY KEY (ActionCode, Sequence)
)
GO

-- Message texts
CREATE TABLE SMESSAGE (
    MessageId VARCHAR(50) NOT NULL,
    LangId VARCHAR(2) NOT NULL,
    MessageText VARCHAR(500) NULL,
    MessageType VARCHAR(20) NULL,
    CONSTRAINT PK_SMESSAGE PRIMARY KEY (MessageId, LangId)
)
GO

-- File store
CREATE TABLE SFILECATALOG (
    Id INT NOT NULL,
    FileName VARCHAR(255) NULL,
    FileData VARBINARY(MAX) NULL,
    ContentType VARCHAR(100) NULL,
    CONSTRAINT PK_SFILECATALOG PRIMARY KEY (Id)
)
GO

-- Menus
CREATE TABLE SMENU (
    MenuId VARCHAR(50) NOT NULL,
    ParentMenuId VARCHAR(50) NULL,
    Active VARCHAR(1) NULL,
    Sequence INT NULL,
    IsMenuGroup VARCHAR(1) NULL,
    TargetUrl VARCHAR(255) NULL,
    CONSTRAINT PK_SMENU PRIMARY KEY (MenuId)
)
GO

-- Menu texts
CREATE TABLE SMENUTXT (
    MenuId VARCHAR(50) NOT NULL,
    LangId VARCHAR(2) NOT NULL,
    MenuText VARCHAR(100) NULL,
    CONSTRAINT PK_SMENUTXT PRIMARY KEY (MenuId, LangId)
)
GO

-- Users and sessions
CREATE TABLE SUSER (
    UserName VARCHAR(50) NOT NULL,
    UserType VARCHAR(10) NULL,
    Active VARCHAR(1) NULL,
    Lock VARCHAR(1) NULL,
    Token VARCHAR(255) NULL,
    LangId VARCHAR(2) NULL,
    ClientID VARCHAR(50) NULL,
    ExpiredAt VARCHAR(14) NULL,
    FullName VARCHAR(100) NULL,
    Nick VARCHAR(50) NULL,
    Password VARCHAR(255) NULL,
    UserLicenseCode VARCHAR(255) NULL,
    LdapID VARCHAR(100) NULL,
    LastLogin VARCHAR(14) NULL,
    CONSTRAINT PK_SUSER PRIMARY KEY (UserName)
)
GO

-- Applicant users and sessions
CREATE TABLE SUSERERECRUITMENT (
    UserName VARCHAR(50) NOT NULL,
    UserType VARCHAR(10) NULL,
    Active VARCHAR(1) NULL,
    Lock VARCHAR(1) NULL,
    Token VARCHAR(255) NULL,
    LangId VARCHAR(2) NULL,
    ClientID VARCHAR(50) NULL,
    ExpiredAt VARCHAR(14) NULL,
    FullName VARCHAR(100) NULL,
    Nick VARCHAR(50) NULL,
    Password VARCHAR(255) NULL,
    UserLicenseCode VARCHAR(255) NULL,
    LdapID VARCHAR(100) NULL,
    LastLogin VARCHAR(14) NULL,
    CONSTRAINT PK_SUSERERECRUITMENT PRIMARY KEY (UserName)
)
GO

-- User general data
CREATE TABLE SUSERGENERALDATA (
    UserName VARCHAR(50) NOT NULL,
    Name VARCHAR(100) NULL,
    FormatName VARCHAR(100) NULL,
    EmployeeID VARCHAR(20) NULL,
    UserLicenseCode VARCHAR(255) NULL,
    ClientID VARCHAR(50) NULL,
    CONSTRAINT PK_SUSERGENERALDATA PRIMARY KEY (UserName)
)
GO

-- User personalization
CREATE TABLE SUSERPERSONALIZATION (
    UserName VARCHAR(50) NOT NULL,
    Parameter VARCHAR(50) NOT NULL,
    Value VARCHAR(255) NULL,
    CONSTRAINT PK_SUSERPERSONALIZATION PRIMARY KEY (UserName, Parameter)
)
GO

-- User roles
CREATE TABLE SUSERPROFILE (
    UserName VARCHAR(50) NOT NULL,
    RoleId VARCHAR(50) NOT NULL,
    CONSTRAINT PK_SUSERPROFILE PRIMARY KEY (UserName, RoleId)
)
GO

-- ====================================================================================================
-- 2. Configuration and customizing tables
-- ====================================================================================================

-- General parameters
CREATE TABLE PCMEPGENPARAM (
    Parameter VARCHAR(50) NOT NULL,
    Module VARCHAR(20) NOT NULL,
    Value1 VARCHAR(255) NOT NULL,
    Value2 VARCHAR(255) NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NULL,
    CONSTRAINT PK_PCMEPGENPARAM PRIMARY KEY (Parameter, Module, Value1, StartDate)
)
GO

-- Application configuration
CREATE TABLE PCMEPAPPCONFIG (
    ConfigName VARCHAR(50) NOT NULL,
    Active VARCHAR(1) NULL,
    Value VARCHAR(255) NULL,
    CONSTRAINT PK_PCMEPAPPCONFIG PRIMARY KEY (ConfigName)
)
GO

-- Master-data table list
CREATE TABLE PCMEPMDLIST (
    TableName VARCHAR(50) NOT NULL,
    ModuleType VARCHAR(20) NULL,
    Sequence INT NULL,
    LabelName VARCHAR(100) NULL,
    CONSTRAINT PK_PCMEPMDLIST PRIMARY KEY (TableName)
)
GO

-- Master-data configuration
CREATE TABLE PCMEPMDCON (
    TableName VARCHAR(50) NOT NULL,
    TimeConstraint VARCHAR(2) NULL,
    MdSubFieldName VARCHAR(50) NULL,
    Payroll VARCHAR(1) NULL,
    CONSTRAINT PK_PCMEPMDCON PRIMARY KEY (TableName)
)
GO

-- Master-data subtype configuration
CREATE TABLE PCMEPMDCONSUBCONF (
    TableName VARCHAR(50) NOT NULL,
    SubType VARCHAR(50) NOT NULL,
    TimeConstraint VARCHAR(2) NULL,
    ObjIdentityPermit VARCHAR(1) NULL,
    CONSTRAINT PK_PCMEPMDCONSUBCONF PRIMARY KEY (TableName, SubType)
)
GO

-- Wage types per master-data table
CREATE TABLE PCMEPMDCONSUB (
    TableName VARCHAR(50) NOT NULL,
    MdSub VARCHAR(20) NOT NULL,
    CONSTRAINT PK_PCMEPMDCONSUB PRIMARY KEY (TableName, MdSub)
)
GO

-- Master-data module types
CREATE TABLE PCMEPMODULETYPE (
    ModuleType VARCHAR(20) NOT NULL,
    MenuID VARCHAR(50) NULL,
    Description VARCHAR(100) NULL,
    CONSTRAINT PK_PCMEPMODULETYPE PRIMARY KEY (ModuleType)
)
GO

-- Master-data screen header fields
CREATE TABLE PCMEPMDHEADER (
    ModuleType VARCHAR(20) NOT NULL,
    TableName VARCHAR(50) NOT NULL,
    Field VARCHAR(50) NOT NULL,
    FieldReference VARCHAR(50) NULL,
    [Column] VARCHAR(10) NULL,
    Sequence INT NULL,
    Active VARCHAR(1) NULL,
    CONSTRAINT PK_PCMEPMDHEADER PRIMARY KEY (ModuleType, TableName, Field)
)
GO

-- Report selection fields
CREATE TABLE PCMEPRPTSELECTION (
    ReportID VARCHAR(50) NOT NULL,
    FieldName VARCHAR(50) NOT NULL,
    ColumnNo INT NULL,
    Sequence INT NULL,
    Description VARCHAR(255) NULL,
    Required VARCHAR(1) NULL,
    IsActive VARCHAR(1) NULL,
    IsHidden VARCHAR(1) NULL,
    FieldRef VARCHAR(50) NULL,
    SelectionType VARCHAR(10) NULL,
    SearchType VARCHAR(10) NULL,
    TableRef VARCHAR(50) NULL,
    TriggerCombo VARCHAR(255) NULL,
    SearchFunction VARCHAR(100) NULL,
    ParamCombo VARCHAR(255) NULL,
    ReadOnly VARCHAR(1) NULL,
    SelectFunction VARCHAR(100) NULL,
    FixedValue VARCHAR(1000) NULL,
    DefaultValue VARCHAR(100) NULL,
    Notes VARCHAR(255) NULL,
    FormatRef VARCHAR(20) NULL,
    LookupFunction VARCHAR(100) NULL,
    CONSTRAINT PK_PCMEPRPTSELECTION PRIMARY KEY (ReportID, FieldName)
)
GO

-- Default-value functions
CREATE TABLE PCMFUNC (
    FuncName VARCHAR(50) NOT NULL,
    FunctionCode VARCHAR(1000) NULL,
    ACTIVE VARCHAR(1) NULL,
    CONSTRAINT PK_PCMFUNC PRIMARY KEY (FuncName)
)
GO

-- Reminder groups
CREATE TABLE PCMEPGROUPPICREMINDER (
    GroupID VARCHAR(20) NOT NULL,
    UserName VARCHAR(50) NOT NULL,
    CONSTRAINT PK_PCMEPGROUPPICREMINDER PRIMARY KEY (GroupID, UserName)
)
GO

-- Statistic groups
CREATE TABLE PCMSTGRUP (
    StatisticGroup VARCHAR(20) NOT NULL,
    Description VARCHAR(100) NULL,
    CONSTRAINT PK_PCMSTGRUP PRIMARY KEY (StatisticGroup)
)
GO

-- Document number ranges
CREATE TABLE PCMBSENTERPRISENUMBERDOC (
    TableName VARCHAR(50) NOT NULL,
    FieldName VARCHAR(50) NOT NULL,
    CurrentID VARCHAR(20) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PCMBSENTERPRISENUMBERDOC PRIMARY KEY (TableName, FieldName)
)
GO

-- Companies
CREATE TABLE PCMEPCOMPID (
    CompanyID VARCHAR(10) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    CompanyDescription VARCHAR(100) NULL,
    CONSTRAINT PK_PCMEPCOMPID PRIMARY KEY (CompanyID, StartDate, EndDate)
)
GO

-- Employee areas
CREATE TABLE PCMEPEMPAREA (
    CompanyID VARCHAR(10) NOT NULL,
    EmployeeArea VARCHAR(10) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    EmployeeAreaDescription VARCHAR(100) NULL,
    CONSTRAINT PK_PCMEPEMPAREA PRIMARY KEY (CompanyID, EmployeeArea, StartDate, EndDate)
)
GO

-- Employee offices
CREATE TABLE PCMEPEMPOFF (
    EmployeeArea VARCHAR(10) NOT NULL,
    EmployeeOffice VARCHAR(10) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    EmployeeOfficeDesc VARCHAR(100) NULL,
    TaxOffice VARCHAR(20) NULL,
    CONSTRAINT PK_PCMEPEMPOFF PRIMARY KEY (EmployeeArea, EmployeeOffice, StartDate, EndDate)
)
GO

-- Employee areas (customer)
CREATE TABLE PCUSTEMPAREA (
    EmployeeArea VARCHAR(10) NOT NULL,
    CompanyCode VARCHAR(10) NULL,
    Description VARCHAR(100) NULL,
    CONSTRAINT PK_PCUSTEMPAREA PRIMARY KEY (EmployeeArea)
)
GO

-- Employee offices (customer)
CREATE TABLE PCUSTEMPOFFICE (
    EmployeeArea VARCHAR(10) NOT NULL,
    EmployeeOffice VARCHAR(10) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    Description VARCHAR(100) NULL,
    TaxOffice VARCHAR(20) NULL,
    NPWP VARCHAR(30) NULL,
    Address VARCHAR(255) NULL,
    CONSTRAINT PK_PCUSTEMPOFFICE PRIMARY KEY (EmployeeArea, EmployeeOffice, StartDate, EndDate)
)
GO

-- Roles
CREATE TABLE PCUSTROLE (
    RoleId VARCHAR(50) NOT NULL,
    RoleDescription VARCHAR(100) NULL,
    CONSTRAINT PK_PCUSTROLE PRIMARY KEY (RoleId)
)
GO

-- Authorization objects and their fields
CREATE TABLE PCUSTAUTHORIZATIONOBJECT (
    AuthorizationObjectId VARCHAR(50) NOT NULL,
    FieldName VARCHAR(50) NOT NULL,
    Description VARCHAR(100) NULL,
    CONSTRAINT PK_PCUSTAUTHORIZATIONOBJECT PRIMARY KEY (AuthorizationObjectId, FieldName)
)
GO

-- Role features (menus)
CREATE TABLE PCUSTFEATURE (
    RoleId VARCHAR(50) NOT NULL,
    MenuId VARCHAR(50) NOT NULL,
    Active VARCHAR(1) NULL,
    CONSTRAINT PK_PCUSTFEATURE PRIMARY KEY (RoleId, MenuId)
)
GO

-- Role authorization values
CREATE TABLE PCUSTPROFILE (
    RoleId VARCHAR(50) NOT NULL,
    AuthorizationObjectId VARCHAR(50) NOT NULL,
    FieldName VARCHAR(50) NOT NULL,
    FieldValue VARCHAR(1000) NULL,
    CONSTRAINT PK_PCUSTPROFILE PRIMARY KEY (RoleId, AuthorizationObjectId, FieldName)
)
GO

-- ====================================================================================================
-- 3. Organisational management (OM)
-- ====================================================================================================

-- Object header
CREATE TABLE PHROM0001 (
    ObjectClass VARCHAR(2) NOT NULL,
    ObjectID VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    ObjectDescription VARCHAR(255) NULL,
    Abbreviation VARCHAR(50) NULL,
    PositionHead VARCHAR(1) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHROM0001 PRIMARY KEY (ObjectClass, ObjectID, StartDate, EndDate)
)
GO

-- Relationships
CREATE TABLE PHROM0002 (
    ObjectClass VARCHAR(2) NOT NULL,
    ObjectID VARCHAR(20) NOT NULL,
    RelationshipDirectory VARCHAR(1) NOT NULL,
    RelationshipType VARCHAR(3) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    Sequence INT NOT NULL,
    RelationshipClass VARCHAR(2) NULL,
    RelationshipObject VARCHAR(20) NULL,
    Notes VARCHAR(255) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHROM0002 PRIMARY KEY (ObjectClass, ObjectID, RelationshipDirectory, RelationshipType, StartDate, EndDate, Sequence)
)
GO

-- Position data
CREATE TABLE PHROM0006 (
    ObjectClass VARCHAR(2) NOT NULL,
    ObjectID VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    Job VARCHAR(20) NULL,
    CostCenter VARCHAR(20) NULL,
    CostElement VARCHAR(20) NULL,
    VacancyStatus VARCHAR(1) NULL,
    RecPublish VARCHAR(1) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHROM0006 PRIMARY KEY (ObjectClass, ObjectID, StartDate, EndDate)
)
GO

-- Job cost assignment
CREATE TABLE PHROM0007 (
    ObjectClass VARCHAR(2) NOT NULL,
    ObjectID VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    RelationshipClass VARCHAR(2) NULL,
    RelationshipObject VARCHAR(20) NULL,
    Notes VARCHAR(255) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHROM0007 PRIMARY KEY (ObjectClass, ObjectID, StartDate, EndDate)
)
GO

-- Job requirements
CREATE TABLE PHROM0008 (
    ObjectClass VARCHAR(2) NOT NULL,
    ObjectID VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    Sequence INT NOT NULL,
    QualType VARCHAR(4) NULL,
    RelationshipClass VARCHAR(2) NULL,
    RelationshipObject VARCHAR(20) NULL,
    Notes VARCHAR(255) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHROM0008 PRIMARY KEY (ObjectClass, ObjectID, StartDate, EndDate, Sequence)
)
GO

-- Job level and function
CREATE TABLE PHROM0018 (
    ObjectID VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    JobLevel VARCHAR(10) NULL,
    JobFunction VARCHAR(10) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHROM0018 PRIMARY KEY (ObjectID, StartDate, EndDate)
)
GO

-- Job levels
CREATE TABLE PHROMJOBLVL (
    JobLevel VARCHAR(10) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    JobLevelDescription VARCHAR(100) NULL,
    CONSTRAINT PK_PHROMJOBLVL PRIMARY KEY (JobLevel, StartDate, EndDate)
)
GO

-- Job functions
CREATE TABLE PHROMJOBFUNCT (
    JobFunction VARCHAR(10) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    JobFunctionDesc VARCHAR(100) NULL,
    CONSTRAINT PK_PHROMJOBFUNCT PRIMARY KEY (JobFunction, StartDate, EndDate)
)
GO

-- Training events
CREATE TABLE PHROM0035 (
    ObjectID VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    Status VARCHAR(1) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHROM0035 PRIMARY KEY (ObjectID, StartDate, EndDate)
)
GO

-- Training attendance
CREATE TABLE PHROM0036 (
    EmployeeID VARCHAR(20) NOT NULL,
    ObjectID VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    Notes VARCHAR(255) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHROM0036 PRIMARY KEY (EmployeeID, ObjectID, StartDate, EndDate)
)
GO

-- Object classes and number ranges
CREATE TABLE PCMEPORMOBJ (
    ObjectClass VARCHAR(2) NOT NULL,
    ObjectClassDescription VARCHAR(100) NULL,
    LastID VARCHAR(20) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PCMEPORMOBJ PRIMARY KEY (ObjectClass)
)
GO

-- Allowed relations per object class pair
CREATE TABLE PCMEPORMOBJREL (
    ObjectClass VARCHAR(2) NOT NULL,
    RelationObjectClass VARCHAR(2) NOT NULL,
    RelationType VARCHAR(3) NOT NULL,
    ATimeConstraint VARCHAR(2) NULL,
    BTimeConstraint VARCHAR(2) NULL,
    CONSTRAINT PK_PCMEPORMOBJREL PRIMARY KEY (ObjectClass, RelationObjectClass, RelationType)
)
GO

-- Relation types
CREATE TABLE PCMEPORMREL (
    RelationType VARCHAR(3) NOT NULL,
    ADescription VARCHAR(100) NULL,
    CONSTRAINT PK_PCMEPORMREL PRIMARY KEY (RelationType)
)
GO

-- Tables per object class
CREATE TABLE PCMEPORMMDLIST (
    ObjectClass VARCHAR(2) NOT NULL,
    Language VARCHAR(2) NOT NULL,
    TableName VARCHAR(50) NOT NULL,
    RelationStructureCode VARCHAR(20) NULL,
    CONSTRAINT PK_PCMEPORMMDLIST PRIMARY KEY (ObjectClass, Language, TableName)
)
GO

-- OM upload modules
CREATE TABLE PCMEPORMUPLOAD (
    ORMUploadCode VARCHAR(20) NOT NULL,
    RelationStructureCode VARCHAR(20) NULL,
    CONSTRAINT PK_PCMEPORMUPLOAD PRIMARY KEY (ORMUploadCode)
)
GO

-- Allowed structure patterns
CREATE TABLE PCMEPORMRELSTRPAT (
    ObjectClass VARCHAR(2) NOT NULL,
    RelationObjectClass VARCHAR(2) NOT NULL,
    CONSTRAINT PK_PCMEPORMRELSTRPAT PRIMARY KEY (ObjectClass, RelationObjectClass)
)
GO

-- ====================================================================================================
-- 4. Personnel administration (PA)
-- ====================================================================================================

-- Personal data
CREATE TABLE PHRPA0001 (
    EmployeeID VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    FullName VARCHAR(100) NULL,
    NickName VARCHAR(50) NULL,
    ExternalID VARCHAR(50) NULL,
    FirstTitle VARCHAR(20) NULL,
    LastTitle VARCHAR(20) NULL,
    Gender VARCHAR(2) NULL,
    BirthDate VARCHAR(8) NULL,
    BirthPlace VARCHAR(50) NULL,
    Nationality VARCHAR(10) NULL,
    Ethnic VARCHAR(10) NULL,
    Religion VARCHAR(10) NULL,
    MaritalStatus VARCHAR(10) NULL,
    MaritalStatusSince VARCHAR(8) NULL,
    NumberOfChildren INT NULL,
    IDCard VARCHAR(50) NULL,
    Notes VARCHAR(255) NULL,
    Picture VARCHAR(255) NULL,
    FileID INT NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHRPA0001 PRIMARY KEY (EmployeeID, StartDate, EndDate)
)
GO

-- Organisational assignment
CREATE TABLE PHRPA0002 (
    EmployeeID VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    MovementType VARCHAR(10) NULL,
    MovementReason VARCHAR(10) NULL,
    CompanyID VARCHAR(10) NULL,
    CostCenter VARCHAR(20) NULL,
    EmployeeArea VARCHAR(10) NULL,
    EmployeeOffice VARCHAR(10) NULL,
    EmployeeStatus VARCHAR(10) NULL,
    EmployeeType VARCHAR(10) NULL,
    EmployeeSubType VARCHAR(10) NULL,
    PayrollGroup VARCHAR(10) NULL,
    Organization VARCHAR(20) NULL,
    PersonnelArea VARCHAR(10) NULL,
    Position VARCHAR(20) NULL,
    Job VARCHAR(20) NULL,
    SuratPerintahKerja VARCHAR(50) NULL,
    SuratKerja VARCHAR(50) NULL,
    Vendor VARCHAR(50) NULL,
    Notes VARCHAR(255) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHRPA0002 PRIMARY KEY (EmployeeID, StartDate, EndDate)
)
GO

-- Payroll and bank data
CREATE TABLE PHRPA0003 (
    EmployeeID VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    BankAccount VARCHAR(50) NULL,
    BankType VARCHAR(20) NULL,
    BankAccountName VARCHAR(100) NULL,
    BankTypeNP VARCHAR(20) NULL,
    BankAccountNameNP VARCHAR(100) NULL,
    PayrollIndustry VARCHAR(10) NULL,
    PayrollArea VARCHAR(10) NULL,
    PayrollClass VARCHAR(10) NULL,
    PayrollGrade VARCHAR(10) NULL,
    PayrollType VARCHAR(10) NULL,
    Currency VARCHAR(5) NULL,
    TaxStatus VARCHAR(10) NULL,
    NPWP VARCHAR(30) NULL,
    BPJSTKType VARCHAR(10) NULL,
    BPJSTKNumber VARCHAR(30) NULL,
    BPJSTKLevel VARCHAR(10) NULL,
    BPJSKesType VARCHAR(10) NULL,
    BPJSKesNumber VARCHAR(30) NULL,
    BPJSKesLevel VARCHAR(10) NULL,
    PensionType VARCHAR(10) NULL,
    PensionNumber VARCHAR(30) NULL,
    PensionLevel VARCHAR(10) NULL,
    Notes VARCHAR(255) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHRPA0003 PRIMARY KEY (EmployeeID, StartDate, EndDate)
)
GO

-- Recurring wage types
CREATE TABLE PHRPA0004 (
    EmployeeID VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    WageType VARCHAR(10) NOT NULL,
    Amount VARCHAR(200) NULL,
    Rate VARCHAR(200) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHRPA0004 PRIMARY KEY (EmployeeID, StartDate, EndDate, WageType)
)
GO

-- Additional wage types
CREATE TABLE PHRPA0005 (
    EmployeeID VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    WageType VARCHAR(10) NOT NULL,
    Amount VARCHAR(200) NULL,
    Rate VARCHAR(200) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHRPA0005 PRIMARY KEY (EmployeeID, StartDate, EndDate, WageType)
)
GO

-- Other payments 1
CREATE TABLE PHRPA0032 (
    EmployeeID VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    WageType VARCHAR(10) NOT NULL,
    Amount DECIMAL(18,2) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHRPA0032 PRIMARY KEY (EmployeeID, StartDate, EndDate, WageType)
)
GO

-- Other payments 2
CREATE TABLE PHRPA0033 (
    EmployeeID VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    WageType VARCHAR(10) NOT NULL,
    Amount DECIMAL(18,2) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHRPA0033 PRIMARY KEY (EmployeeID, StartDate, EndDate, WageType)
)
GO

-- Other payments 3
CREATE TABLE PHRPA0034 (
    EmployeeID VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    WageType VARCHAR(10) NOT NULL,
    Amount DECIMAL(18,2) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHRPA0034 PRIMARY KEY (EmployeeID, StartDate, EndDate, WageType)
)
GO

-- Hiring and employee control
CREATE TABLE PHRPA0015 (
    EmployeeID VARCHAR(20) NOT NULL,
    HiringDate VARCHAR(8) NULL,
    PaymentUpTo VARCHAR(8) NULL,
    ApplicantID VARCHAR(20) NULL,
    CONSTRAINT PK_PHRPA0015 PRIMARY KEY (EmployeeID)
)
GO

-- Attendance and time entries
CREATE TABLE PHRPA0016 (
    EmployeeID VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    StartTime VARCHAR(4) NULL,
    EndTime VARCHAR(4) NULL,
    DayBeforeFlag VARCHAR(1) NULL,
    Duration DECIMAL(18,2) NULL,
    DayType VARCHAR(10) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHRPA0016 PRIMARY KEY (EmployeeID, StartDate, EndDate)
)
GO

-- Absence and delegation
CREATE TABLE PHRPA0018 (
    EmployeeID VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    Notes VARCHAR(255) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHRPA0018 PRIMARY KEY (EmployeeID, StartDate, EndDate)
)
GO

-- Work schedule assignment
CREATE TABLE PHRPA0025 (
    EmployeeID VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    WorkScheduleType VARCHAR(10) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHRPA0025 PRIMARY KEY (EmployeeID, StartDate, EndDate)
)
GO

-- Appraisal results
CREATE TABLE PHRPA0029 (
    EmployeeID VARCHAR(20) NOT NULL,
    Period VARCHAR(4) NOT NULL,
    FinalScore DECIMAL(18,2) NULL,
    IndexScore VARCHAR(10) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHRPA0029 PRIMARY KEY (EmployeeID, Period)
)
GO

-- Employee documents
CREATE TABLE PHRPA0037 (
    EmployeeID VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    Sequence INT NOT NULL,
    FileType VARCHAR(10) NULL,
    FileName VARCHAR(255) NULL,
    FileData VARCHAR(255) NULL,
    FileID INT NULL,
    Notes VARCHAR(255) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHRPA0037 PRIMARY KEY (EmployeeID, StartDate, EndDate, Sequence)
)
GO

-- Tasks and reminders
CREATE TABLE PHRPA0052 (
    EmployeeID VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    DateOfTask VARCHAR(8) NULL,
    TaskType VARCHAR(10) NULL,
    TaskStatus VARCHAR(10) NULL,
    Notes VARCHAR(255) NULL,
    GroupID VARCHAR(20) NULL,
    PIC1 VARCHAR(50) NULL,
    PIC2 VARCHAR(50) NULL,
    PIC3 VARCHAR(50) NULL,
    PIC4 VARCHAR(50) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHRPA0052 PRIMARY KEY (EmployeeID, StartDate, EndDate)
)
GO

-- Travel entitlement
CREATE TABLE PHRPA0060 (
    EmployeeID VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    TravelClass VARCHAR(10) NULL,
    TravelGrade VARCHAR(10) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHRPA0060 PRIMARY KEY (EmployeeID, StartDate, EndDate)
)
GO

-- Day type per date
CREATE TABLE PHRPA0125 (
    EmployeeID VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    DayType VARCHAR(10) NULL,
    CONSTRAINT PK_PHRPA0125 PRIMARY KEY (EmployeeID, StartDate)
)
GO

-- Task types
CREATE TABLE PHRPATASKTYP (
    TaskType VARCHAR(10) NOT NULL,
    TaskTypeDescription VARCHAR(100) NULL,
    CONSTRAINT PK_PHRPATASKTYP PRIMARY KEY (TaskType)
)
GO

-- Genders
CREATE TABLE PHRPAGENDER (
    Gender VARCHAR(2) NOT NULL,
    Description VARCHAR(50) NULL,
    CONSTRAINT PK_PHRPAGENDER PRIMARY KEY (Gender)
)
GO

-- CV sections
CREATE TABLE PHRPACVHEADER (
    CVType VARCHAR(10) NOT NULL,
    CVDetailType VARCHAR(10) NOT NULL,
    CVHeaderTitle VARCHAR(100) NULL,
    Active VARCHAR(1) NULL,
    CONSTRAINT PK_PHRPACVHEADER PRIMARY KEY (CVType, CVDetailType)
)
GO

-- CV section fields
CREATE TABLE PHRPACVDETAIL (
    CVDetailType VARCHAR(10) NOT NULL,
    Sequence INT NOT NULL,
    TableName VARCHAR(50) NULL,
    Field VARCHAR(50) NULL,
    FieldReference VARCHAR(50) NULL,
    CVLayout VARCHAR(20) NULL,
    [Column] VARCHAR(10) NULL,
    Active VARCHAR(1) NULL,
    CONSTRAINT PK_PHRPACVDETAIL PRIMARY KEY (CVDetailType, Sequence)
)
GO

-- Wizards
CREATE TABLE PHRPAWIZMAIN (
    Wizard VARCHAR(20) NOT NULL,
    WizardDescription VARCHAR(100) NULL,
    WizardFunction VARCHAR(100) NULL,
    CONSTRAINT PK_PHRPAWIZMAIN PRIMARY KEY (Wizard)
)
GO

-- Wizard steps
CREATE TABLE PHRPAWIZDETAIL (
    Wizard VARCHAR(20) NOT NULL,
    Sequence INT NOT NULL,
    TableReference VARCHAR(50) NULL,
    Mandatory VARCHAR(1) NULL,
    WizardLayout VARCHAR(20) NULL,
    Active VARCHAR(1) NULL,
    CONSTRAINT PK_PHRPAWIZDETAIL PRIMARY KEY (Wizard, Sequence)
)
GO

-- Wizard field defaults
CREATE TABLE PHRPAWIZFIELD (
    Wizard VARCHAR(20) NOT NULL,
    TableReference VARCHAR(50) NOT NULL,
    Field VARCHAR(50) NOT NULL,
    DefaultValue VARCHAR(50) NULL,
    CONSTRAINT PK_PHRPAWIZFIELD PRIMARY KEY (Wizard, TableReference, Field)
)
GO

-- ====================================================================================================
-- 5. Payroll
-- ====================================================================================================

-- Payroll group control
CREATE TABLE PHRPYPGCTRL (
    PayrollGroup VARCHAR(10) NOT NULL,
    PayrollControlStatus VARCHAR(1) NULL,
    RetroLimitation VARCHAR(6) NULL,
    CONSTRAINT PK_PHRPYPGCTRL PRIMARY KEY (PayrollGroup)
)
GO

-- Wage type definitions
CREATE TABLE PHRPYCU0300 (
    WageTypeDefinition VARCHAR(10) NOT NULL,
    StartDate VARCHAR(8) NULL,
    EndDate VARCHAR(8) NULL,
    WTDefinitionDesc VARCHAR(100) NULL,
    Valuation VARCHAR(2) NULL,
    Overwrite VARCHAR(1) NULL,
    IsActive VARCHAR(1) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHRPYCU0300 PRIMARY KEY (WageTypeDefinition)
)
GO

-- Wage type values (valuation I1)
CREATE TABLE PHRPYCU0303 (
    WageType VARCHAR(10) NOT NULL,
    Amount DECIMAL(18,2) NULL,
    Currency VARCHAR(5) NULL,
    CONSTRAINT PK_PHRPYCU0303 PRIMARY KEY (WageType)
)
GO

-- Wage type values (valuation I2)
CREATE TABLE PHRPYCU0304 (
    WageType VARCHAR(10) NOT NULL,
    Amount DECIMAL(18,2) NULL,
    Currency VARCHAR(5) NULL,
    CONSTRAINT PK_PHRPYCU0304 PRIMARY KEY (WageType)
)
GO

-- Payroll result header
CREATE TABLE PHRPYTR0300 (
    EmployeeID VARCHAR(20) NOT NULL,
    PayPeriodMonth VARCHAR(2) NOT NULL,
    PayPeriodYear VARCHAR(4) NOT NULL,
    RunPeriodMonth VARCHAR(2) NOT NULL,
    RunPeriodYear VARCHAR(4) NOT NULL,
    CompanyID VARCHAR(10) NULL,
    CostCenter VARCHAR(20) NULL,
    Organization VARCHAR(20) NULL,
    EmployeeArea VARCHAR(10) NULL,
    EmployeeOffice VARCHAR(10) NULL,
    EmployeeStatus VARCHAR(10) NULL,
    EmployeeType VARCHAR(10) NULL,
    EmployeeSubType VARCHAR(10) NULL,
    PayrollGroup VARCHAR(10) NULL,
    PayrollArea VARCHAR(10) NULL,
    PayrollClass VARCHAR(10) NULL,
    PayrollGrade VARCHAR(10) NULL,
    PayrollType VARCHAR(10) NULL,
    PayrollCurrency VARCHAR(5) NULL,
    CONSTRAINT PK_PHRPYTR0300 PRIMARY KEY (EmployeeID, PayPeriodMonth, PayPeriodYear, RunPeriodMonth, RunPeriodYear)
)
GO

-- Payroll result lines
CREATE TABLE PHRPYTR0301 (
    EmployeeID VARCHAR(20) NOT NULL,
    PayPeriodMonth VARCHAR(2) NOT NULL,
    PayPeriodYear VARCHAR(4) NOT NULL,
    RunPeriodMonth VARCHAR(2) NOT NULL,
    RunPeriodYear VARCHAR(4) NOT NULL,
    WageType VARCHAR(10) NOT NULL,
    Number DECIMAL(18,2) NULL,
    Rate DECIMAL(18,2) NULL,
    Amount DECIMAL(18,2) NULL,
    Currency VARCHAR(5) NULL,
    CONSTRAINT PK_PHRPYTR0301 PRIMARY KEY (EmployeeID, PayPeriodMonth, PayPeriodYear, RunPeriodMonth, RunPeriodYear, WageType)
)
GO

-- Payroll cumulated amounts
CREATE TABLE PHRPYTR0301CUM (
    EmployeeID VARCHAR(20) NOT NULL,
    PayPeriodMonth VARCHAR(2) NOT NULL,
    PayPeriodYear VARCHAR(4) NOT NULL,
    RunPeriodMonth VARCHAR(2) NOT NULL,
    RunPeriodYear VARCHAR(4) NOT NULL,
    WageType VARCHAR(10) NOT NULL,
    SplitIndicator VARCHAR(1) NULL,
    Number DECIMAL(18,2) NULL,
    Rate VARCHAR(200) NULL,
    Amount VARCHAR(200) NULL,
    Currency VARCHAR(5) NULL,
    Flag VARCHAR(1) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHRPYTR0301CUM PRIMARY KEY (EmployeeID, PayPeriodMonth, PayPeriodYear, RunPeriodMonth, RunPeriodYear, WageType)
)
GO

-- Tax offices
CREATE TABLE PHRPYTAXOFF (
    TaxOffice VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    TaxOfficeDescription VARCHAR(100) NULL,
    CONSTRAINT PK_PHRPYTAXOFF PRIMARY KEY (TaxOffice, StartDate, EndDate)
)
GO

-- Payroll groups
CREATE TABLE PHRPYPGRUP (
    PayrollGroup VARCHAR(10) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    PayrollGroupDescription VARCHAR(100) NULL,
    CONSTRAINT PK_PHRPYPGRUP PRIMARY KEY (PayrollGroup, StartDate, EndDate)
)
GO

-- Payroll areas
CREATE TABLE PHRPYPAREA (
    PayrollArea VARCHAR(10) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    PayrollAreaDescription VARCHAR(100) NULL,
    CONSTRAINT PK_PHRPYPAREA PRIMARY KEY (PayrollArea, StartDate, EndDate)
)
GO

-- Payroll classes
CREATE TABLE PHRPYPCLASS (
    PayrollClass VARCHAR(10) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    PayrollClassDescription VARCHAR(100) NULL,
    CONSTRAINT PK_PHRPYPCLASS PRIMARY KEY (PayrollClass, StartDate, EndDate)
)
GO

-- Payroll grades
CREATE TABLE PHRPYPGRAD (
    PayrollGrade VARCHAR(10) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    PayrollGradeDescription VARCHAR(100) NULL,
    CONSTRAINT PK_PHRPYPGRAD PRIMARY KEY (PayrollGrade, StartDate, EndDate)
)
GO

-- Template: initial payroll cumulatives upload (definition only, holds no rows)
CREATE TABLE INITPAYCUM (
    EmployeeID VARCHAR(20) NOT NULL,
    LastPeriod VARCHAR(6) NULL,
    TotReg VARCHAR(30) NULL,
    TotIrreg VARCHAR(30) NULL,
    RegNonTax VARCHAR(30) NULL,
    PreTaxDed VARCHAR(30) NULL,
    IrregNonTax VARCHAR(30) NULL,
    FuncCostReg VARCHAR(30) NULL,
    FuncCostIrreg VARCHAR(30) NULL,
    TaxReg VARCHAR(30) NULL,
    TaxIrreg VARCHAR(30) NULL,
    CONSTRAINT PK_INITPAYCUM PRIMARY KEY (EmployeeID)
)
GO

-- ====================================================================================================
-- 6. Time management, travel, recruitment, statistics
-- ====================================================================================================

-- Work schedule calendar
CREATE TABLE PHRTMWSCAL (
    WorkScheduleType VARCHAR(10) NOT NULL,
    DateSpecified VARCHAR(8) NOT NULL,
    DayType VARCHAR(10) NULL,
    CONSTRAINT PK_PHRTMWSCAL PRIMARY KEY (WorkScheduleType, DateSpecified)
)
GO

-- Work schedule week days
CREATE TABLE PHRTMWSGEN (
    WorkScheduleType VARCHAR(10) NOT NULL,
    SequenceDay VARCHAR(1) NOT NULL,
    DayType VARCHAR(10) NULL,
    CONSTRAINT PK_PHRTMWSGEN PRIMARY KEY (WorkScheduleType, SequenceDay)
)
GO

-- Work schedule types
CREATE TABLE PHRTMWSTYP (
    WorkScheduleType VARCHAR(10) NOT NULL,
    WorkScheduleTypeDesc VARCHAR(100) NULL,
    CONSTRAINT PK_PHRTMWSTYP PRIMARY KEY (WorkScheduleType)
)
GO

-- Travel route entitlements
CREATE TABLE PHRTVTOROUTE (
    TravelClass VARCHAR(10) NOT NULL,
    TravelGrade VARCHAR(10) NOT NULL,
    TransportType VARCHAR(10) NOT NULL,
    TransportClass VARCHAR(10) NOT NULL,
    TransportProvider VARCHAR(10) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    CONSTRAINT PK_PHRTVTOROUTE PRIMARY KEY (TravelClass, TravelGrade, TransportType, TransportClass, TransportProvider, StartDate, EndDate)
)
GO

-- Travel accommodation entitlements
CREATE TABLE PHRTVTOACCOM (
    TravelClass VARCHAR(10) NOT NULL,
    TravelGrade VARCHAR(10) NOT NULL,
    AccommodationType VARCHAR(10) NOT NULL,
    AccommodationClass VARCHAR(10) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    CONSTRAINT PK_PHRTVTOACCOM PRIMARY KEY (TravelClass, TravelGrade, AccommodationType, AccommodationClass, StartDate, EndDate)
)
GO

-- Transport types
CREATE TABLE PHRTVTPTYP (
    TransportType VARCHAR(10) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    Description VARCHAR(100) NULL,
    CONSTRAINT PK_PHRTVTPTYP PRIMARY KEY (TransportType, StartDate, EndDate)
)
GO

-- Transport classes
CREATE TABLE PHRTVTPCLASS (
    TransportClass VARCHAR(10) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    Description VARCHAR(100) NULL,
    CONSTRAINT PK_PHRTVTPCLASS PRIMARY KEY (TransportClass, StartDate, EndDate)
)
GO

-- Transport providers
CREATE TABLE PHRTVTPPROVID (
    TransportProvider VARCHAR(10) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    Description VARCHAR(100) NULL,
    CONSTRAINT PK_PHRTVTPPROVID PRIMARY KEY (TransportProvider, StartDate, EndDate)
)
GO

-- Accommodation types
CREATE TABLE PHRTVACCOMTYP (
    AccomodationType VARCHAR(10) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    Description VARCHAR(100) NULL,
    CONSTRAINT PK_PHRTVACCOMTYP PRIMARY KEY (AccomodationType, StartDate, EndDate)
)
GO

-- Accommodation classes
CREATE TABLE PHRTVACCOMCLASS (
    AccommodationClass VARCHAR(10) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    Description VARCHAR(100) NULL,
    CONSTRAINT PK_PHRTVACCOMCLASS PRIMARY KEY (AccommodationClass, StartDate, EndDate)
)
GO

-- Applicant personal data
CREATE TABLE PHRRC0001 (
    EmployeeID VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    ExternalID VARCHAR(50) NULL,
    FullName VARCHAR(100) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHRRC0001 PRIMARY KEY (EmployeeID, StartDate, EndDate)
)
GO

-- Applicant actions
CREATE TABLE PHRRC0002 (
    EmployeeID VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    ApplicantID VARCHAR(20) NULL,
    Position VARCHAR(20) NULL,
    ApplicantAction VARCHAR(10) NULL,
    ApplicantStatus VARCHAR(10) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHRRC0002 PRIMARY KEY (EmployeeID, StartDate, EndDate)
)
GO

-- Employee statistics
CREATE TABLE PHRSTEMP0001 (
    EmployeeID VARCHAR(20) NOT NULL,
    Gender VARCHAR(2) NULL,
    OrganizationLevel2 VARCHAR(20) NULL,
    EmployeeType VARCHAR(10) NULL,
    CONSTRAINT PK_PHRSTEMP0001 PRIMARY KEY (EmployeeID)
)
GO

-- ====================================================================================================
-- 7. Workflow
-- ====================================================================================================

-- Workflow requests
CREATE TABLE PCMWFRUNMAIN (
    RegID INT NOT NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeDate VARCHAR(14) NULL,
    BizProcID VARCHAR(20) NULL,
    EmpIDCreate VARCHAR(20) NULL,
    EmpIDAs VARCHAR(20) NULL,
    UserCreate VARCHAR(50) NULL,
    UserAs VARCHAR(50) NULL,
    Description VARCHAR(255) NULL,
    Subject VARCHAR(255) NULL,
    FlowType VARCHAR(3) NULL,
    WorkflowStatus VARCHAR(1) NULL,
    TaskIDLast VARCHAR(20) NULL,
    BizflowIDLast VARCHAR(20) NULL,
    CONSTRAINT PK_PCMWFRUNMAIN PRIMARY KEY (RegID)
)
GO

-- Workflow request steps
CREATE TABLE PCMWFRUNTASK (
    RegID INT NOT NULL,
    Sequence INT NOT NULL,
    TaskIDRun VARCHAR(20) NULL,
    BizFlowIDRun VARCHAR(20) NULL,
    TaskID VARCHAR(20) NULL,
    BizFlowID VARCHAR(20) NULL,
    FlowType VARCHAR(3) NULL,
    ExecuteUser VARCHAR(50) NULL,
    ExecuteDate VARCHAR(14) NULL,
    InboundDate VARCHAR(14) NULL,
    CONSTRAINT PK_PCMWFRUNTASK PRIMARY KEY (RegID, Sequence)
)
GO

-- Workflow persons in charge
CREATE TABLE PCMWFRUNPIC (
    RegID INT NOT NULL,
    Sequence INT NOT NULL,
    PICUser VARCHAR(50) NULL,
    PICEmpID VARCHAR(20) NULL,
    PICPosition VARCHAR(20) NULL,
    PICGroup VARCHAR(50) NULL,
    IsExecute VARCHAR(1) NULL,
    PICStatus VARCHAR(1) NULL,
    ExecuteDt VARCHAR(14) NULL,
    CONSTRAINT PK_PCMWFRUNPIC PRIMARY KEY (RegID, Sequence)
)
GO

-- Workflow approvers
CREATE TABLE PCMWFRUNAPPR (
    RegID INT NOT NULL,
    Sequence INT NOT NULL,
    EmployeeID VARCHAR(20) NULL,
    Position VARCHAR(20) NULL,
    Groups VARCHAR(50) NULL,
    CONSTRAINT PK_PCMWFRUNAPPR PRIMARY KEY (RegID, Sequence)
)
GO

-- Workflow request business process
CREATE TABLE PCMWFRUNBIZDATA (
    RegID INT NOT NULL,
    BizProcessID VARCHAR(20) NULL,
    CONSTRAINT PK_PCMWFRUNBIZDATA PRIMARY KEY (RegID)
)
GO

-- Workflow business processes
CREATE TABLE PCMWFDEFBIZPROC (
    BizProcessID VARCHAR(20) NOT NULL,
    BizProcessName VARCHAR(100) NULL,
    Active VARCHAR(1) NULL,
    CONSTRAINT PK_PCMWFDEFBIZPROC PRIMARY KEY (BizProcessID)
)
GO

-- Workflow business flows
CREATE TABLE PCMWFDEFBIZFLOW (
    BizFlowID VARCHAR(20) NOT NULL,
    BizFlowName VARCHAR(100) NULL,
    Active VARCHAR(1) NULL,
    CONSTRAINT PK_PCMWFDEFBIZFLOW PRIMARY KEY (BizFlowID)
)
GO

-- Workflow tasks
CREATE TABLE PCMWFDEFTASK (
    BizFlowID VARCHAR(20) NOT NULL,
    TaskID VARCHAR(20) NOT NULL,
    TaskName VARCHAR(100) NULL,
    Active VARCHAR(1) NULL,
    CONSTRAINT PK_PCMWFDEFTASK PRIMARY KEY (BizFlowID, TaskID)
)
GO

-- Workflow task fields
CREATE TABLE PCMWFDEFBIZDATA (
    BizProcessID VARCHAR(20) NOT NULL,
    TaskID VARCHAR(20) NOT NULL,
    TableReference VARCHAR(50) NOT NULL,
    FieldID VARCHAR(50) NOT NULL,
    IsReadOnly VARCHAR(1) NULL,
    IsRequired VARCHAR(1) NULL,
    IsVisible VARCHAR(1) NULL,
    Active VARCHAR(1) NULL,
    CONSTRAINT PK_PCMWFDEFBIZDATA PRIMARY KEY (BizProcessID, TaskID, TableReference, FieldID)
)
GO

-- Workflow form tables
CREATE TABLE PCMWFDEFTABLEBODY (
    BizProcessID VARCHAR(20) NOT NULL,
    BizFlowID VARCHAR(20) NULL,
    TableName VARCHAR(50) NOT NULL,
    Type VARCHAR(10) NULL,
    Title VARCHAR(100) NULL,
    Sequence INT NULL,
    CONSTRAINT PK_PCMWFDEFTABLEBODY PRIMARY KEY (BizProcessID, TableName)
)
GO

-- Workflow flow types
CREATE TABLE PCMWFCUSTFLOWTYPE (
    FlowType VARCHAR(3) NOT NULL,
    FlowName VARCHAR(100) NULL,
    CONSTRAINT PK_PCMWFCUSTFLOWTYPE PRIMARY KEY (FlowType)
)
GO

-- Workflow approver groups
CREATE TABLE PCMWFCUSTGRUPAPPR (
    EmployeeID VARCHAR(20) NOT NULL,
    RoleID VARCHAR(50) NOT NULL,
    CONSTRAINT PK_PCMWFCUSTGRUPAPPR PRIMARY KEY (EmployeeID, RoleID)
)
GO

-- ====================================================================================================
-- 8. Finance, ERP and project tables
-- ====================================================================================================

-- Chart-of-accounts GL accounts
CREATE TABLE PCMFILOCOAGL (
    GlAccount VARCHAR(20) NOT NULL,
    COAID VARCHAR(20) NULL,
    Description VARCHAR(255) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PCMFILOCOAGL PRIMARY KEY (GlAccount)
)
GO

-- Chart of accounts per company
CREATE TABLE PCMFICOMPCOA (
    CompanyID VARCHAR(10) NOT NULL,
    COAID VARCHAR(20) NULL,
    CONSTRAINT PK_PCMFICOMPCOA PRIMARY KEY (CompanyID)
)
GO

-- Company GL accounts
CREATE TABLE PCMFICOMPGL (
    CompanyID VARCHAR(10) NOT NULL,
    GlAccount VARCHAR(20) NOT NULL,
    COAID VARCHAR(20) NULL,
    Description VARCHAR(255) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PCMFICOMPGL PRIMARY KEY (CompanyID, GlAccount)
)
GO

-- Company account balances
CREATE TABLE PTRFICOMPACCBALANCE (
    ID INT IDENTITY(1,1) NOT NULL,
    FiscalYear VARCHAR(4) NOT NULL,
    FiscalPeriod VARCHAR(2) NOT NULL,
    CompanyID VARCHAR(10) NOT NULL,
    GlAccount VARCHAR(20) NOT NULL,
    BusinessUnit VARCHAR(20) NOT NULL,
    CostCenter VARCHAR(20) NOT NULL,
    SLType VARCHAR(10) NOT NULL,
    SLID VARCHAR(20) NOT NULL,
    Debit DECIMAL(18,2) NULL,
    Credit DECIMAL(18,2) NULL,
    Balance DECIMAL(18,2) NULL,
    Currency VARCHAR(5) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PTRFICOMPACCBALANCE PRIMARY KEY (FiscalYear, FiscalPeriod, CompanyID, GlAccount, BusinessUnit, CostCenter, SLType, SLID)
)
GO

-- Sub-ledger master
CREATE TABLE PMDSL0001 (
    SubLedgerID VARCHAR(20) NOT NULL,
    Description VARCHAR(255) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PMDSL0001 PRIMARY KEY (SubLedgerID)
)
GO

-- Project engagements
CREATE TABLE PROJECTENGAGEMENT (
    Assignment_Code VARCHAR(50) NOT NULL,
    AP VARCHAR(20) NOT NULL,
    Description VARCHAR(255) NULL,
    RequestID VARCHAR(50) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PROJECTENGAGEMENT PRIMARY KEY (Assignment_Code, AP)
)
GO

-- Sales document headers
CREATE TABLE PTRSALESHEADER (
    DocNo VARCHAR(20) NOT NULL,
    DocDate VARCHAR(8) NULL,
    Description VARCHAR(255) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PTRSALESHEADER PRIMARY KEY (DocNo)
)
GO

-- ====================================================================================================
-- 9. Variable, template and demo objects
-- ====================================================================================================

-- Template: org structure upload (definition only, holds no rows)
CREATE TABLE PDSORMUPLOAD (
    RecordNo VARCHAR(20) NOT NULL,
    ParentRecordNo VARCHAR(20) NULL,
    StartDate VARCHAR(8) NULL,
    EndDate VARCHAR(8) NULL,
    ObjectID VARCHAR(20) NULL,
    ObjectClass VARCHAR(2) NULL,
    ParentObjectID VARCHAR(20) NULL,
    ParentObjectClass VARCHAR(2) NULL,
    Abbreviation VARCHAR(50) NULL,
    Description VARCHAR(255) NULL,
    PositionHead VARCHAR(1) NULL,
    RelationshipObjectID VARCHAR(20) NULL,
    RelationshipObjectClass VARCHAR(2) NULL,
    isHead VARCHAR(1) NULL,
    CONSTRAINT PK_PDSORMUPLOAD PRIMARY KEY (RecordNo)
)
GO

-- Demo data of data source DEMOPDSTL0012
CREATE TABLE DEMOPDSTL0012 (
    Id VARCHAR(20) NOT NULL,
    Description VARCHAR(100) NULL,
    CONSTRAINT PK_DEMOPDSTL0012 PRIMARY KEY (Id)
)
GO

-- Demo data of data source DEMOPDSTL0007
CREATE TABLE DEMOPDSTL0007 (
    Id VARCHAR(20) NOT NULL,
    Description VARCHAR(100) NULL,
    CONSTRAINT PK_DEMOPDSTL0007 PRIMARY KEY (Id)
)
GO

-- ====================================================================================================
-- Views
-- ====================================================================================================

-- Master-data configuration as SystData.GetMDConfig reads it
CREATE VIEW V_PCMMDCONF
AS
SELECT TableName, TimeConstraint, MdSubFieldName, Payroll
FROM PCMEPMDCON
GO

-- ====================================================================================================
-- Stored procedures (called as EXEC name 'a', 'b', ... with string arguments)
-- ====================================================================================================

-- Deletes the rows of @tableName whose business key is @key (paste mode of the master-data upload).
CREATE PROCEDURE DELUPLOAD
    @key VARCHAR(255),
    @tableName VARCHAR(50)
AS
BEGIN
    IF @tableName = 'PCMFILOCOAGL'
        DELETE FROM PCMFILOCOAGL WHERE GlAccount = @key
    ELSE IF @tableName = 'PHRPYCU0300'
        DELETE FROM PHRPYCU0300 WHERE WageTypeDefinition = @key
    ELSE IF @tableName = 'PMDSL0001'
        DELETE FROM PMDSL0001 WHERE SubLedgerID = @key
END
GO

-- Returns the PTRFICOMPACCBALANCE rows of the key; no side effects.
CREATE PROCEDURE DELUPLOADSELECTBLC
    @FiscalYear VARCHAR(255),
    @FiscalPeriod VARCHAR(255),
    @CompanyID VARCHAR(255),
    @GlAccount VARCHAR(255),
    @BusinessUnit VARCHAR(255),
    @CostCenter VARCHAR(255),
    @SLType VARCHAR(255),
    @SLID VARCHAR(255)
AS
BEGIN
    SELECT *
    FROM PTRFICOMPACCBALANCE
    WHERE FiscalYear = @FiscalYear
      AND FiscalPeriod = @FiscalPeriod
      AND CompanyID = @CompanyID
      AND GlAccount = @GlAccount
      AND BusinessUnit = @BusinessUnit
      AND CostCenter = @CostCenter
      AND SLType = @SLType
      AND SLID = @SLID
END
GO

-- Deletes the PTRFICOMPACCBALANCE rows of the key when @flag is '1'.
CREATE PROCEDURE DELUPLOADBLC
    @FiscalYear VARCHAR(255),
    @FiscalPeriod VARCHAR(255),
    @CompanyID VARCHAR(255),
    @GlAccount VARCHAR(255),
    @BusinessUnit VARCHAR(255),
    @CostCenter VARCHAR(255),
    @SLType VARCHAR(255),
    @SLID VARCHAR(255),
    @flag VARCHAR(1)
AS
BEGIN
    IF @flag = '1'
        DELETE FROM PTRFICOMPACCBALANCE
        WHERE FiscalYear = @FiscalYear
          AND FiscalPeriod = @FiscalPeriod
          AND CompanyID = @CompanyID
          AND GlAccount = @GlAccount
          AND BusinessUnit = @BusinessUnit
          AND CostCenter = @CostCenter
          AND SLType = @SLType
          AND SLID = @SLID
END
GO

-- Creates (or updates the text of) the company GL account @GlAccount for every company whose chart of
-- accounts is @COAID (PCMFICOMPCOA). @Token is the session token of the user (SUSER.Token).
CREATE PROCEDURE PFILOGENGLACCOUNTCOMPUPLOAD
    @COAID VARCHAR(255),
    @GlAccount VARCHAR(255),
    @Description VARCHAR(255),
    @Token VARCHAR(255)
AS
BEGIN
    DECLARE @UserName VARCHAR(50)
    DECLARE @Now VARCHAR(14)
    SET @UserName = (SELECT UserName FROM SUSER WHERE Token = @Token)
    SET @Now = REPLACE(REPLACE(REPLACE(CONVERT(VARCHAR(19), GETDATE(), 120), '-', ''), ' ', ''), ':', '')
    UPDATE PCMFICOMPGL
    SET Description = @Description, COAID = @COAID, ChangeBy = @UserName, ChangeDate = @Now
    WHERE GlAccount = @GlAccount
      AND CompanyID IN (SELECT CompanyID FROM PCMFICOMPCOA WHERE COAID = @COAID)
    INSERT INTO PCMFICOMPGL (CompanyID, GlAccount, COAID, Description, CreateBy, CreateDate, ChangeBy, ChangeDate)
    SELECT c.CompanyID, @GlAccount, @COAID, @Description, @UserName, @Now, @UserName, @Now
    FROM PCMFICOMPCOA c
    WHERE c.COAID = @COAID
      AND NOT EXISTS (SELECT 1 FROM PCMFICOMPGL g WHERE g.CompanyID = c.CompanyID AND g.GlAccount = @GlAccount)
END
GO

-- Pay-slip passwords, read by GetData.GetPaySlipPassword (IQueryString.QueryGetPaySlipPassword):
-- the password of an employee for a pay-slip code, valid from StartDate to EndDate
CREATE TABLE PHRPYSLIPPASS (
    EmployeeID VARCHAR(20) NOT NULL,
    Kode VARCHAR(20) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    Pass VARCHAR(100) NULL,
    CONSTRAINT PK_PHRPYSLIPPASS PRIMARY KEY (EmployeeID, Kode, StartDate, EndDate)
)
GO

-- Travel requests, a header with its routes,
-- accommodations and costs, all keyed by TravelID
CREATE TABLE PHRTV0001 (
    TravelID VARCHAR(20) NOT NULL,
    EmployeeID VARCHAR(20) NULL,
    StartDate VARCHAR(8) NULL,
    EndDate VARCHAR(8) NULL,
    Purpose VARCHAR(255) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHRTV0001 PRIMARY KEY (TravelID)
)
GO

CREATE TABLE PHRTV0002 (
    TravelID VARCHAR(20) NOT NULL,
    Sequence INT NOT NULL,
    DepartureDate VARCHAR(8) NULL,
    Origin VARCHAR(100) NULL,
    Destination VARCHAR(100) NULL,
    TransportType VARCHAR(10) NULL,
    TransportClass VARCHAR(10) NULL,
    TransportProvider VARCHAR(10) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHRTV0002 PRIMARY KEY (TravelID, Sequence)
)
GO

CREATE TABLE PHRTV0003 (
    TravelID VARCHAR(20) NOT NULL,
    Sequence INT NOT NULL,
    CheckInDate VARCHAR(8) NULL,
    CheckOutDate VARCHAR(8) NULL,
    Location VARCHAR(100) NULL,
    AccommodationType VARCHAR(10) NULL,
    AccommodationClass VARCHAR(10) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHRTV0003 PRIMARY KEY (TravelID, Sequence)
)
GO

CREATE TABLE PHRTV0004 (
    TravelID VARCHAR(20) NOT NULL,
    Sequence INT NOT NULL,
    CostType VARCHAR(10) NULL,
    Amount DECIMAL(18, 2) NULL,
    Currency VARCHAR(3) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHRTV0004 PRIMARY KEY (TravelID, Sequence)
)
GO

-- Absence quotas of an employee per quota type, time-dependent
CREATE TABLE PHRTMABSQUOTA (
    EmployeeID VARCHAR(20) NOT NULL,
    QuotaType VARCHAR(10) NOT NULL,
    StartDate VARCHAR(8) NOT NULL,
    EndDate VARCHAR(8) NOT NULL,
    Quota DECIMAL(18, 2) NULL,
    CreateBy VARCHAR(50) NULL,
    CreateDate VARCHAR(14) NULL,
    ChangeBy VARCHAR(50) NULL,
    ChangeDate VARCHAR(14) NULL,
    CONSTRAINT PK_PHRTMABSQUOTA PRIMARY KEY (EmployeeID, QuotaType, StartDate, EndDate)
)
GO
