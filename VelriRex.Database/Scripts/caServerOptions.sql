-- caServerOptions.sql: run by DatabaseHelper.UpdateDatabase in the database it has just brought up to date
-- (configuration, events or communications): the database options the application expects.
-- One batch: no batch separators.
DECLARE @sql nvarchar(400)
SET @sql = N'ALTER DATABASE ' + QUOTENAME(DB_NAME()) + N' SET RECOVERY SIMPLE'
EXEC (@sql)
