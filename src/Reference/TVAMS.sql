-- Schema of the program's database: one table per DTO (named like it without "DTO", a column per
-- field; IDs, dates and amounts are text), plus users, rights, settings and the audit trail.
CREATE TABLE Chanel (ID TEXT PRIMARY KEY, Code TEXT, Name TEXT);
CREATE TABLE Contract (ID TEXT PRIMARY KEY, Code TEXT, Name TEXT);
CREATE TABLE ContractSection (ID TEXT PRIMARY KEY, Code TEXT, Name TEXT);
CREATE TABLE ContractType (ID TEXT PRIMARY KEY, Code TEXT, Name TEXT, ContractSectionID TEXT, Description TEXT);
CREATE TABLE PaymentTerm (ID TEXT PRIMARY KEY, Code TEXT, Name TEXT);
CREATE TABLE Program (ID TEXT PRIMARY KEY, Code TEXT, Name TEXT);
CREATE TABLE Rule (ID TEXT PRIMARY KEY, Code TEXT, Name TEXT);
CREATE TABLE SubBlock (ID TEXT PRIMARY KEY, Code TEXT, Name TEXT);
CREATE TABLE PriceDetail (ID TEXT PRIMARY KEY, Code TEXT, Name TEXT);
CREATE TABLE PriorityPolicy (ID TEXT PRIMARY KEY, Code TEXT, Name TEXT);
CREATE TABLE BookScheduler (ID TEXT PRIMARY KEY, Code TEXT, Name TEXT, ContractID TEXT, Date TEXT);
CREATE TABLE Receipt (ID TEXT PRIMARY KEY, ContractID TEXT, Code TEXT, SubCode TEXT, Date TEXT, Amount TEXT,
    ForBook TEXT, ForPriority TEXT, PaymentType INTEGER, Description TEXT);
CREATE TABLE ReceiptDetail (ID TEXT PRIMARY KEY, ReceiptID TEXT, Description TEXT, Amount TEXT);
CREATE TABLE PaidForReceipt (ID TEXT PRIMARY KEY, ReceiptID TEXT, Date TEXT, Amount TEXT);
CREATE TABLE Playlist (ID TEXT PRIMARY KEY, FileName TEXT, OnAir TEXT, "In" TEXT, "Out" TEXT, Duration TEXT, Note TEXT, DatePlayList TEXT);
CREATE TABLE Users (UserName TEXT PRIMARY KEY, IsAdmin INTEGER);
CREATE TABLE Rights (UserName TEXT, BusinessObject TEXT, CanRead INTEGER, CanCreate INTEGER, CanUpdate INTEGER,
    CanDelete INTEGER, CanPrint INTEGER, PRIMARY KEY (UserName, BusinessObject));
CREATE TABLE Configuration (Name TEXT PRIMARY KEY, Description TEXT, Value TEXT);
CREATE TABLE Audit (ObjectID TEXT, Action TEXT, UserName TEXT, Time TEXT);
