-- The tables that the model (Model/TranslationModel.*) and DataContext read, for SQLite in
-- SQL Server's place, and the rows that the library needs from the start: one default language,
-- one default vertical and the default client (ClientID 0).
CREATE TABLE Languages (
    ID integer PRIMARY KEY,
    Description nvarchar,
    IsDefault bit NOT NULL DEFAULT 0,
    Code nvarchar,
    CREATEDUSER int,
    CREATIONDATE datetime,
    MODIFIEDUSER int,
    MODIFIEDDATE datetime,
    ERPCode nvarchar,
    INTCode nvarchar,
    IsActive bit
);

CREATE TABLE Verticals (
    ID integer PRIMARY KEY,
    Description nvarchar,
    IsDefault bit,
    REMOVE bit NOT NULL DEFAULT 0,
    CREATEDUSER int,
    CREATIONDATE datetime,
    MODIFIEDUSER int,
    MODIFIEDDATE datetime
);

CREATE TABLE Translations (
    ID integer PRIMARY KEY,
    ID_Verticals integer NOT NULL,
    ID_Languages integer NOT NULL,
    [Key] nvarchar,
    Value nvarchar,
    Remarks nvarchar,
    CREATEDUSER int,
    CREATIONDATE datetime,
    MODIFIEDUSER int,
    MODIFIEDDATE datetime,
    ClientID int,
    IsIPad bit,
    IsManualChange bit,
    UI_Type nvarchar
);

CREATE TABLE CH_tblClientBasic (
    ClientID integer PRIMARY KEY,
    ClientCode nvarchar,
    ClientName nvarchar
);

CREATE TABLE BUSINESSVERTICALS (
    ID integer PRIMARY KEY,
    ID_CLIENTBASIC int NOT NULL,
    ID_VERTICALS integer NOT NULL
);

CREATE TABLE PI_ImportTranslation (
    ID integer PRIMARY KEY,
    ID_BusinessVerticals integer,
    FileName nvarchar,
    Description nvarchar,
    FilePath nvarchar,
    FileStatus bit,
    SuccessCount int,
    FailureCount int,
    CreatorUserId int,
    CreationDate datetime,
    ImportType nvarchar
);

INSERT INTO Languages (ID, Description, IsDefault, Code) VALUES (1, 'English', 1, 'en-US');
INSERT INTO Verticals (ID, Description, IsDefault, REMOVE) VALUES (1, 'General', 1, 0);
INSERT INTO CH_tblClientBasic (ClientID, ClientCode, ClientName) VALUES (0, 'DEFAULT', 'Default client');
