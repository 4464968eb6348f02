CREATE TABLE Configura (
    port bigint,
    FolderVersaoInstalada nchar(250),
    FolderProximaVersao nchar(250),
    EnderecoDownloads nchar(250),
    SQLServer nchar(50),
    SQLLogin nchar(50),
    SQLPassword nchar(50),
    HAspServiceVersion smallint,
    Language nchar(2)
);
CREATE TABLE AplicacoesSettings (
    numregisto integer PRIMARY KEY AUTOINCREMENT,
    filename nchar(250),
    bloqueado smallint,
    dl smallint,
    disp smallint
);
CREATE TABLE Agenda (
    parent nchar(50),
    data nchar(10),
    hora nchar(5),
    executado smallint,
    server nchar(128),
    login nchar(128),
    password nchar(128),
    winauth smallint,
    UltIrs nchar(50),
    UltImagensOficiais nchar(50)
);
