-- caPreUpdate.sql: run by DatabaseHelper.UpdateDatabase in a database before its schema snapshot is applied.
-- The snapshot adds what the database lacks; so that every procedure, view and function comes back as the
-- snapshot writes it, the project's own (named ca_...) are dropped here first. Tables and their rows stay.
-- One batch: no batch separators.
DECLARE @name nvarchar(128), @type nvarchar(2), @sql nvarchar(400)
SELECT TOP 1 @name = name, @type = type FROM sys.objects WHERE type IN ('P', 'V', 'FN', 'IF', 'TF') AND LEFT(name, 3) = 'ca_' ORDER BY CASE type WHEN 'V' THEN 0 WHEN 'P' THEN 1 ELSE 2 END, name
WHILE @name IS NOT NULL
BEGIN
    SET @sql = CASE @type WHEN 'P' THEN N'DROP PROCEDURE ' WHEN 'V' THEN N'DROP VIEW ' ELSE N'DROP FUNCTION ' END + N'[dbo].' + QUOTENAME(@name)
    EXEC (@sql)
    SET @name = NULL
    SELECT TOP 1 @name = name, @type = type FROM sys.objects WHERE type IN ('P', 'V', 'FN', 'IF', 'TF') AND LEFT(name, 3) = 'ca_' ORDER BY CASE type WHEN 'V' THEN 0 WHEN 'P' THEN 1 ELSE 2 END, name
END
