namespace VelriRex.ArchiveDataAccess.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Select ArchiveConfigServer,ArchiveConfigDatabase,ArchiveEventsServer,ArchiveEventsDat" +
            "abase,DBFileSize,FullDBFileSize,EventsToRetain,EventsInArchiveDatabase,LastUpdat" +
            "ed From ArchiveSettings")]
        public string GetArchiveSettings {
            get {
                return ((string)(this["GetArchiveSettings"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"ALTER PROCEDURE  [dbo].[ca_sp_ArchiveAuditTrail] @Server varchar(150), @Database varchar(150),@RetainCount int, @MovedCount int output
AS
BEGIN
DECLARE	 @sql nVarChar(500)
		,@TotalCount int
		,@ArchiveCount int = 0
		,@ArchiveCountText varchar(10)

	SET @sql=N'select @totalCount = COUNT(*) FROM OPENQUERY( ""'+ @Server +'"", ''SELECT  [AuditId]
				,CAST(OldData AS nvarchar(max)) OldData 
				,CAST(NewData AS nvarchar(max)) NewData
				FROM ['+@Database+'].[dbo].[DBAudit] ORDER BY [RevisionStamp]'')'
	EXEC sp_executesql @sql, N'@TotalCount int output', @TotalCount OUTPUT

	IF(@TotalCount > @RetainCount)
	BEGIN
		SET @ArchiveCount = @TotalCount - @RetainCount
		IF (@ArchiveCount > 1000) SET @ArchiveCount = 1000	
	END

	IF(@ArchiveCount > 0)
	BEGIN
		CREATE TABLE [#tempDBAudit](
		[AuditId] [int] NOT NULL PRIMARY KEY,
		[RevisionStamp] [datetime] NULL,[TableName] [nvarchar](50) NULL,[OperatorName] [nvarchar](50) NULL,
		[StationName] [nvarchar](50) NULL,[Actions] [nvarchar](1) NULL,[Description] [nvarchar](200) NULL,[OldData] [xml] NULL,
		[NewData] [xml] NULL,[ChangedColumns] [nvarchar](1000) NULL,[LastOperator] [uniqueidentifier] NULL,[caObjectID] [uniqueidentifier] NULL,
		[UTCOffset] [int] NULL,[ParentAuditId] [int] NULL)

		SET @ArchiveCountText = CAST(@ArchiveCount AS varchar(10))

		BEGIN TRANSACTION TranAudit
		BEGIN TRY
			EXEC ('INSERT INTO [#tempDBAudit] 
						([AuditId],[RevisionStamp],[TableName],[OperatorName],[StationName],[Actions],[Description]
						,[OldData]
						,[NewData]
						,[ChangedColumns],[LastOperator],[caObjectID],[UTCOffset],[ParentAuditId])
				   SELECT  [AuditId],[RevisionStamp],[TableName],[OperatorName],[StationName],[Actions],[Description]
				   		,CAST(OldData AS XML) OldData
				   		,CAST(NewData AS XML) NewData
				   		,[ChangedColumns],[LastOperator],[caObjectID],[UTCOffset],[ParentAuditId] 
				   FROM OPENQUERY(""'+@Server +'"", ''SELECT TOP '+@ArchiveCountText+' [AuditId], [RevisionStamp],[TableName],[OperatorName],[StationName],[Actions],[Description]
				   		,CAST(OldData AS nvarchar(max)) OldData 
				   		,CAST(NewData AS nvarchar(max)) NewData
				   		,[ChangedColumns],[LastOperator],[caObjectID],[UTCOffset],[ParentAuditId]
				   FROM ['+@Database+'].[dbo].[DBAudit] ORDER BY [RevisionStamp]'')');
			
			EXECUTE('INSERT INTO [DBAudit] ([AuditId],[RevisionStamp],[TableName],[OperatorName],[StationName],[Actions],[Description],[OldData],[NewData]
				   ,[ChangedColumns],[LastOperator],[caObjectID],[UTCOffset],[ParentAuditId])
					SELECT [AuditId],[RevisionStamp],[TableName],[OperatorName],[StationName],[Actions],[Description],CAST(OldData AS nvarchar(max)) OldData 
					,CAST(NewData AS nvarchar(max)) NewData,[ChangedColumns],[LastOperator],[caObjectID],[UTCOffset],[ParentAuditId]
				    FROM [#tempDBAudit] WHERE NOT EXISTS (SELECT 1 from [DBAudit] WHERE [#tempDBAudit].[AuditId]= [AuditId])')

			IF @@SERVERNAME = @Server
				 Exec ('DELETE FROM ['+@Database+'].[dbo].[DBAudit] WHERE EXISTS (SELECT 1 from [#tempDBAudit] WHERE [#tempDBAudit].[AuditId]= [DBAudit].[AuditId])')
		 
			COMMIT TRANSACTION TranAudit

			IF @@SERVERNAME <> @Server
			BEGIN
				EXEC ('DELETE OPENQUERY (""'+@Server +'"", ''SELECT TOP '+@ArchiveCountText+' [RevisionStamp]
					  ,[TableName]
					  ,[OperatorName]
					  ,[StationName]
					  ,[Actions]
					  ,[Description]
					  ,CAST(OldData AS nvarchar(max)) OldData 
					  ,CAST(NewData AS nvarchar(max)) NewData
					  ,[ChangedColumns]
					  ,[LastOperator]
					  ,[caObjectID]
					  ,[UTCOffset] 
					  FROM ['+@Database+'].[dbo].[DBAudit]  
					  ORDER BY [RevisionStamp]'')');
			END

		END TRY
		BEGIN CATCH
			Print ERROR_MESSAGE();

			IF @@SERVERNAME = @Server
				ROLLBACK TRANSACTION TranAudit
			ELSE IF @@TRANCOUNT > 0
				ROLLBACK TRANSACTION TranAudit
			ELSE
				Exec ('DELETE FROM [DBAudit] WHERE EXISTS (SELECT 1 from [#tempDBAudit] WHERE [#tempDBAudit].[AuditId]= [DBAudit].[AuditId])')

			SET @ArchiveCount = -1

		END CATCH

		DROP TABLE [#tempDBAudit]
	END

	SET @MovedCount = @ArchiveCount
END
")]
        public string MoveAuditSql {
            get {
                return ((string)(this["MoveAuditSql"]));
            }
        }
    }
}
