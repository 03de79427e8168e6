-- caCreateDB.sql: run in master by DatabaseHelper (ExecuteDatabaseScript) for each database it creates;
-- <#DBNAME> and <#DBFILEPATH> (the data folder, with its trailing separator) are filled in before it runs.
-- An existing database of that name is kept. One batch: no batch separators.
IF DB_ID(N'<#DBNAME>') IS NULL
    CREATE DATABASE [<#DBNAME>]
        ON PRIMARY (NAME = N'<#DBNAME>', FILENAME = N'<#DBFILEPATH><#DBNAME>.mdf')
        LOG ON (NAME = N'<#DBNAME>_log', FILENAME = N'<#DBFILEPATH><#DBNAME>_log.ldf')
