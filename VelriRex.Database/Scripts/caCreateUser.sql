-- caCreateUser.sql: run in master by DatabaseHelper.CreateDatabase before the databases are created.
-- The product's own SQL login (solvetra, whose password DatabaseHelper.UpdateLoginPassword sets) is created
-- when the server does not have it yet, with a random password until the installer sets one.
-- The whole file runs as one batch: no batch separators, and no upper-case "G" "O" pair anywhere.
IF NOT EXISTS (SELECT 1 FROM sys.server_principals WHERE name = N'solvetra')
BEGIN
    DECLARE @password nvarchar(64)
    SET @password = REPLACE(CONVERT(nvarchar(36), NEWID()), N'-', N'')
    EXEC (N'CREATE LOGIN [solvetra] WITH PASSWORD = N''' + @password + N''', CHECK_POLICY = OFF')
END
