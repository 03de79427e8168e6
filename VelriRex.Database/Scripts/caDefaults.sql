-- caDefaults.sql: the rows a new installation holds, run by DatabaseHelper (ExecuteDatabaseScript) in each
-- database it creates, after the schema snapshot. The configuration rows are added only in a database that
-- has the configuration tables and lacks the rows, so the file runs clean in the events and communications
-- databases and a second run adds nothing. The whole file runs as one batch: no batch separators, and no
-- upper-case "G" "O" pair anywhere (DatabaseHelper blanks every one before it runs the file).
--
-- The administrator: login "admin" (the name 011's GetAdminId and 010 look for), password "admin", stored as
-- 011's login compares it: CurrentOperatorClass.GenerateHashedPassword, i.e. 077's LoginPasswordHash (SHA-1 of
-- the ASCII text, Base64); change it at the first login (the shell's password screen).

-- The configuration database is the one with the system settings table; in any other the block is skipped.
IF OBJECT_ID(N'dbo.SystemSettings') IS NOT NULL
BEGIN
    IF NOT EXISTS (SELECT 1 FROM [dbo].[SystemSettings])
        INSERT INTO [dbo].[SystemSettings] ([SysID], [CompanyNumber], [BadgeLen], [MaxAccessGroups], [PasswordMinLength], [PasswordMaxLength],
            [PasswordMinNonAlphaChars], [UseStrongPasswords], [UseHol], [UseAlp], [UseCatCounters], [UseMultiApb], [UseAutoAck], [AutoAckPriority],
            [PrintPriority], [PrivacyRecordDeletionTimeInDays], [BadgeReIssueLevel], [KeypadOption], [TagType], [UsePIV], [UseHostTz], [LDAPPath], [APBResetTime], [LastUpdated])
        VALUES (0, 0, 10, 16, 1, 20, 0, 0, 1, 1, 1, 0, 0, 0, 0, 30, 0, 0, 0, 0, 0, N'', '1899-12-30 00:00:00', GETUTCDATE())

    IF NOT EXISTS (SELECT 1 FROM [dbo].[CompanyInfo])
        INSERT INTO [dbo].[CompanyInfo] ([CompanyID], [CompanyName]) VALUES (0, N'Default Company')

    IF NOT EXISTS (SELECT 1 FROM [dbo].[ArchiveSettings])
        INSERT INTO [dbo].[ArchiveSettings] ([DBFileSize], [FullDBFileSize], [EventsToRetain], [EventsInArchiveDatabase], [LastUpdated])
        VALUES (0, 10, 50000, 0, GETUTCDATE())

    -- The administrator's role, with full access to every screen.
    IF NOT EXISTS (SELECT 1 FROM [dbo].[Roles] WHERE [RoleID] = '5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E0001')
        INSERT INTO [dbo].[Roles] ([RoleID], [RoleName], [Description], [LastUpdated], [caObjectID])
        VALUES ('5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E0001', N'Administrator', N'Full access', GETUTCDATE(), '5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E0001')

    IF NOT EXISTS (SELECT 1 FROM [dbo].[Screens])
        INSERT INTO [dbo].[Screens] ([ScreenID], [ScreenName], [PluginAssembly]) VALUES
            (1, N'Access Groups', N'CardAccess.AccessGroups.dll'),
        (2, N'Audit Trail', N'CardAccess.AuditTrail.dll'),
        (3, N'Badging', N'CardAccess.Badging3000.dll'),
        (4, N'Panels', N'CardAccess.Configuration.dll'),
        (5, N'Readers', N'CardAccess.Configuration.dll'),
        (6, N'Relays', N'CardAccess.Configuration.dll'),
        (7, N'Inputs', N'CardAccess.Configuration.dll'),
        (8, N'Links', N'CardAccess.Configuration.dll'),
        (9, N'Category Counters', N'CardAccess.Configuration.dll'),
        (10, N'Com Ports', N'CardAccess.Configuration.dll'),
        (11, N'Modems', N'CardAccess.Configuration.dll'),
        (12, N'Shunt Groups', N'CardAccess.Configuration.dll'),
        (13, N'Script Links', N'CardAccess.Configuration.dll'),
        (14, N'Central Station Reporting', N'CardAccess.Configuration.dll'),
        (15, N'Elevator Facility', N'CardAccess.Configuration.dll'),
        (16, N'Elevator Floor', N'CardAccess.Configuration.dll'),
        (17, N'Elevator Server', N'CardAccess.Configuration.dll'),
        (18, N'TELRATIX Panels', N'CardAccess.Configuration.dll'),
        (19, N'TELRATIX Permissions', N'CardAccess.Configuration.dll'),
        (20, N'TELRATIX Relays', N'CardAccess.Configuration.dll'),
        (21, N'Facility Maps', N'CardAccess.FacilityMaps.dll'),
        (22, N'FindUsage', N'CardAccess.FindUsage.dll'),
        (23, N'Badge Formats', N'CardAccess.Formats.dll'),
        (24, N'Alerts Grid', N'CardAccess.GuardStation.dll'),
        (25, N'Manual Archive', N'CardAccess.ManualArchive.dll'),
        (26, N'Manual Controls', N'CardAccess.ManualControls.dll'),
        (27, N'Operators', N'CardAccess.OperatorManagement.dll'),
        (28, N'Setup Roles', N'CardAccess.OperatorManagement.dll'),
        (29, N'Device Partitions', N'CardAccess.OperatorManagement.dll'),
        (30, N'Operator Instructions', N'CardAccess.OperatorManagement.dll'),
        (31, N'Operator Instruction Links', N'CardAccess.OperatorManagement.dll'),
        (32, N'Operator Responses', N'CardAccess.OperatorManagement.dll'),
        (33, N'Personnel', N'CardAccess.Personnel.dll'),
        (34, N'Report Events', N'CardAccess.ReportsUI.dll'),
        (35, N'Report Personnel', N'CardAccess.ReportsUI.dll'),
        (36, N'Report Links', N'CardAccess.ReportsUI.dll'),
        (37, N'Report Facility Codes', N'CardAccess.ReportsUI.dll'),
        (38, N'Report Inport Photos', N'CardAccess.ReportsUI.dll'),
        (39, N'Report System Health', N'CardAccess.ReportsUI.dll'),
        (40, N'Report Time And Attendance', N'CardAccess.ReportsUI.dll'),
        (41, N'Report Time Schedules', N'CardAccess.ReportsUI.dll'),
        (42, N'Stations', N'CardAccess.Stations.dll'),
        (43, N'System Settings', N'CardAccess.SystemSettings.dll'),
        (44, N'Database List', N'CardAccess.SystemSettings.dll'),
        (45, N'Central Station', N'CardAccess.SystemSettings.dll'),
        (46, N'Add Messaging', N'CardAccess.SystemSettings.dll'),
        (47, N'Add Scripting Server', N'CardAccess.SystemSettings.dll'),
        (48, N'Time Schedules', N'CardAccess.TimeSchedules.dll'),
        (49, N'View History', N'CardAccess.ViewHistory.dll'),
        (50, N'Wireless Locks', N'CardAccess.WirelessLocks.Gui.dll')

    IF NOT EXISTS (SELECT 1 FROM [dbo].[ScreenObjects])
        INSERT INTO [dbo].[ScreenObjects] ([ScreenObjectID], [ScreenID], [ObjectName], [LangObjectName])
        SELECT [ScreenID], [ScreenID], [ScreenName], [ScreenName] FROM [dbo].[Screens]

    IF NOT EXISTS (SELECT 1 FROM [dbo].[RolePrivileges] WHERE [RoleID] = '5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E0001')
        INSERT INTO [dbo].[RolePrivileges] ([RoleID], [ScreenID], [ScreenObjectID], [SecurityLevel])
        SELECT CAST('5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E0001' AS uniqueidentifier), [ScreenID], [ScreenObjectID], 3 FROM [dbo].[ScreenObjects]

    -- The add-ins that a role is given (the roles window's plug-in lists), one for each add-in of the screens; the administrator's role has them all.
    IF NOT EXISTS (SELECT 1 FROM [dbo].[guiPlugins])
        INSERT INTO [dbo].[guiPlugins] ([DisplayName], [pluginId], [pluginAssembly], [availPartGroups])
        SELECT REPLACE(REPLACE([PluginAssembly], 'CardAccess.', ''), '.dll', ''), NEWID(), [PluginAssembly], '0' FROM [dbo].[Screens] GROUP BY [PluginAssembly]

    IF NOT EXISTS (SELECT 1 FROM [dbo].[RolePlugins])
        INSERT INTO [dbo].[RolePlugins] ([pluginId], [RoleID], [LastUpdated])
        SELECT [pluginId], '5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E0001', GETUTCDATE() FROM [dbo].[guiPlugins]

    -- The shell's menu items (069 ApplyMenuPrivilege, 040 GetOperatorMenuPrivileges: screen 'Menus', one object per menu tool key).
    IF NOT EXISTS (SELECT 1 FROM [dbo].[Screens] WHERE [ScreenID] = 100)
    BEGIN
        INSERT INTO [dbo].[Screens] ([ScreenID], [ScreenName], [PluginAssembly]) VALUES (100, N'Menus', N'VelriRex.Shell.exe')
        INSERT INTO [dbo].[ScreenObjects] ([ScreenObjectID], [ScreenID], [ObjectName], [LangObjectName]) VALUES
            (1001, 100, N'PersonnelMenu', N'PersonnelMenu'),
            (1002, 100, N'AccessGroupsMenu', N'AccessGroupsMenu'),
            (1003, 100, N'TimeSchedulesMenu', N'TimeSchedulesMenu'),
            (1004, 100, N'OperatorManagementMenu', N'OperatorManagementMenu'),
            (1005, 100, N'StationsMenu', N'StationsMenu'),
            (1006, 100, N'BadgeFormatsMenu', N'BadgeFormatsMenu'),
            (1007, 100, N'ConfigureMapsMenu', N'ConfigureMapsMenu'),
            (1008, 100, N'DesignCardMenu', N'DesignCardMenu'),
            (1009, 100, N'BadgeTemplateBrowserMenu', N'BadgeTemplateBrowserMenu'),
            (1010, 100, N'System Settings', N'System Settings')
        INSERT INTO [dbo].[RolePrivileges] ([RoleID], [ScreenID], [ScreenObjectID], [SecurityLevel])
        SELECT CAST('5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E0001' AS uniqueidentifier), 100, [ScreenObjectID], 3 FROM [dbo].[ScreenObjects] WHERE [ScreenID] = 100
    END

    -- The system partition (034 Constants.ADMIN_PARTITION_ID), which the administrator and its role hold.
    IF NOT EXISTS (SELECT 1 FROM [dbo].[Partition])
        INSERT INTO [dbo].[Partition] ([PartitionID], [PartitionName], [Description], [DeviceType], [LastUpdated])
        VALUES ('3DC78C7B-C9CE-4485-A835-63D577F623E6', N'Admin Partition', N'Default partition', 0, GETUTCDATE())

    IF NOT EXISTS (SELECT 1 FROM [dbo].[Operators] WHERE [OperLoginName] = N'admin')
        INSERT INTO [dbo].[Operators] ([OperatorID], [OperLoginName], [OperPassword], [OperFName], [OperLName], [RoleID], [Enabled], [IsGlobalAdmin],
            [MaxThreatLevelAllowed], [CanChangeThreatLevel], [PasswordRequiresUpdate], [UseLegacyDisplay], [LanguageId], [LogoffTime], [AutoAckTime],
            [DisableLogoff], [EventCount], [LoginAttempts], [LastUpdated], [caObjectID])
        VALUES ('5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E0002', N'admin', N'0DPiKuNIrrVmD8IUCuw1hQxNqZc=', N'System', N'Administrator',
            '5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E0001', 1, 1, 4, 1, 0, 1, 0, 30, 0, 0, 500, 0, GETUTCDATE(), '5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E0002')

    IF NOT EXISTS (SELECT 1 FROM [dbo].[OperatorSettings] WHERE [OperatorID] = '5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E0002')
        INSERT INTO [dbo].[OperatorSettings] ([OperatorID], [DisplayType], [UIViewStyle], [ShowQuickSearch], [SearchOnChange])
        VALUES ('5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E0002', 4, 0, 1, 0)

    IF NOT EXISTS (SELECT 1 FROM [dbo].[OperatorPartitions])
        INSERT INTO [dbo].[OperatorPartitions] ([OperatorID], [PartitionId], [IsPrimaryPartition])
        VALUES ('5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E0002', '3DC78C7B-C9CE-4485-A835-63D577F623E6', 1)

    IF NOT EXISTS (SELECT 1 FROM [dbo].[RolePartitions])
        INSERT INTO [dbo].[RolePartitions] ([PartitionID], [RoleID], [Restriction], [LastUpdated])
        VALUES ('3DC78C7B-C9CE-4485-A835-63D577F623E6', '5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E0001', 0, GETUTCDATE())

    -- The administrator, its role and partition belong to the default partition (partitioned lists show them).
    IF NOT EXISTS (SELECT 1 FROM [dbo].[devicepartitions])
        INSERT INTO [dbo].[devicepartitions] ([caObjectID], [PartitionId])
        VALUES ('5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E0001', '3DC78C7B-C9CE-4485-A835-63D577F623E6'),
            ('5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E0002', '3DC78C7B-C9CE-4485-A835-63D577F623E6'),
            ('3DC78C7B-C9CE-4485-A835-63D577F623E6', '3DC78C7B-C9CE-4485-A835-63D577F623E6')

    -- Time zones (Zones): the panels', recorders' and stations' zone lists. UTCBias is the Windows bias in minutes (UTC = local + bias),
    -- dBias the daylight bias, dStart/sStart this year's change to daylight and back to standard time in local standard time.
    IF NOT EXISTS (SELECT 1 FROM [dbo].[Zones])
        INSERT INTO [dbo].[Zones] ([ZoneId], [StandardName], [Description], [UTCBias], [dBias], [dStart], [sStart]) VALUES
            (1, N'UTC', N'(UTC) Coordinated Universal Time', 0, 0, NULL, NULL),
            (2, N'GMT Standard Time', N'(UTC+00:00) Dublin, Edinburgh, Lisbon, London', 0, -60, '2026-03-29 01:00', '2026-10-25 01:00'),
            (3, N'W. Europe Standard Time', N'(UTC+01:00) Amsterdam, Berlin, Bern, Rome, Stockholm, Vienna', -60, -60, '2026-03-29 02:00', '2026-10-25 02:00'),
            (4, N'Central Europe Standard Time', N'(UTC+01:00) Belgrade, Bratislava, Budapest, Ljubljana, Prague', -60, -60, '2026-03-29 02:00', '2026-10-25 02:00'),
            (5, N'E. Europe Standard Time', N'(UTC+02:00) Chisinau', -120, -60, '2026-03-29 02:00', '2026-10-25 02:00'),
            (6, N'Russian Standard Time', N'(UTC+03:00) Moscow, St. Petersburg', -180, 0, NULL, NULL),
            (7, N'India Standard Time', N'(UTC+05:30) Chennai, Kolkata, Mumbai, New Delhi', -330, 0, NULL, NULL),
            (8, N'China Standard Time', N'(UTC+08:00) Beijing, Chongqing, Hong Kong, Urumqi', -480, 0, NULL, NULL),
            (9, N'Tokyo Standard Time', N'(UTC+09:00) Osaka, Sapporo, Tokyo', -540, 0, NULL, NULL),
            (10, N'AUS Eastern Standard Time', N'(UTC+10:00) Canberra, Melbourne, Sydney', -600, -60, '2026-10-04 02:00', '2027-04-04 02:00'),
            (11, N'Atlantic Standard Time', N'(UTC-04:00) Atlantic Time (Canada)', 240, -60, '2026-03-08 02:00', '2026-11-01 01:00'),
            (12, N'Eastern Standard Time', N'(UTC-05:00) Eastern Time (US & Canada)', 300, -60, '2026-03-08 02:00', '2026-11-01 01:00'),
            (13, N'Central Standard Time', N'(UTC-06:00) Central Time (US & Canada)', 360, -60, '2026-03-08 02:00', '2026-11-01 01:00'),
            (14, N'Mountain Standard Time', N'(UTC-07:00) Mountain Time (US & Canada)', 420, -60, '2026-03-08 02:00', '2026-11-01 01:00'),
            (15, N'US Mountain Standard Time', N'(UTC-07:00) Arizona', 420, 0, NULL, NULL),
            (16, N'Pacific Standard Time', N'(UTC-08:00) Pacific Time (US & Canada)', 480, -60, '2026-03-08 02:00', '2026-11-01 01:00'),
            (17, N'Alaskan Standard Time', N'(UTC-09:00) Alaska', 540, -60, '2026-03-08 02:00', '2026-11-01 01:00'),
            (18, N'Hawaiian Standard Time', N'(UTC-10:00) Hawaii', 600, 0, NULL, NULL)

    -- The TELRATIX alarm panel type that a new TELRATIX panel gets (064 TELRATIXPanelsController; 004's sample names it): the
    -- areas, zones, users and relays that 011 AddNewTelratixPanel makes for it.
    IF NOT EXISTS (SELECT 1 FROM [dbo].[telratixAlarmPanelDef])
        INSERT INTO [dbo].[telratixAlarmPanelDef] ([PanelType], [Description], [maxAreas], [maxZones], [maxUsers], [maxRelays])
        VALUES (1, N'Gem-X255', 8, 255, 255, 8)

    -- The panel models (034's ZenmezoHardware, the query file's paneltypelist) in the panel types table that the
    -- panel-type dialog (013 PanelTypeLookup, GetPanelTypes) lists and whose limits 011 GetDevLimits (by the panel's
    -- type) and 031 PanelInfo read. The code states a limit only for readers: at most 16 per panel (034's
    -- cMaxReaders), one on a single door panel (SingleDoor, SingleDoorCL); for inputs, relays and the generation it
    -- states none, so they are what a panel of unknown type gets (034's DevLimitsClass: 82, 82, generation 1).
    IF NOT EXISTS (SELECT 1 FROM [dbo].[panel_types])
        INSERT INTO [dbo].[panel_types] ([ID], [Description], [MaxReaders], [PanelGeneration], [MaxInputs], [MaxPhysicalInputs], [MaxRelays], [MaxPhysicalRelays])
        SELECT t.[ID], t.[Description], CASE WHEN t.[ID] IN (17, 18) THEN 1 ELSE 16 END, 1, 82, 82, 82, 82 FROM (VALUES
            (1, N'Microterm'), (2, N'Miniterm'), (3, N'Super2'), (4, N'Smarterm'), (5, N'OldSuper4'), (6, N'TurboSuper4'),
            (7, N'OldSuper'), (8, N'TurboSuper'), (9, N'SuperPlus'), (10, N'SuperPlus4'), (11, N'Accelerator'), (12, N'Accelerator4'),
            (13, N'Accelaterm'), (14, N'Accelaterm8'), (15, N'Accelaterm8CL'), (16, N'AccelatermCL'), (17, N'SingleDoor'), (18, N'SingleDoorCL')
        ) AS t ([ID], [Description])
END

-- Event classes, in every database that holds them (events, its archives and the COM copy; the configuration database's
-- lookups): the categories of 034's EventClassCategoryDefs, and per category the panel statuses that 031's AlertProcessor
-- turns into an event class (SetClassDescText: EventClassCategoryID + PanelStatus -> EventClassID, LangEventClassName and
-- LangEventDescription as 035 language keys, PriorityIndex the priority the handler takes). Badge reads: the statuses of
-- AlertProcessor.AccessType, sent as door events (DeviceCode 5 = DeviceType.Door); inputs 0/1 and 5/6, relays, links and
-- activity links. Status is the class itself (the event's Status), as the events' name lookups read it; the events that
-- 055's scripts (category 40/41) and 026's elevator server (EventCats.CatSystem 12, status 1-4) raise are looked up by
-- DeviceCode and Status (named query EventClassName); the elevator server's are its port events (category 1), as category 0
-- (All Events) holds no class: 075 clears the filter for a category without classes.
IF OBJECT_ID(N'dbo.EventClassCategoryDefs') IS NOT NULL
BEGIN
    IF NOT EXISTS (SELECT 1 FROM [dbo].[EventClassCategoryDefs])
        INSERT INTO [dbo].[EventClassCategoryDefs] ([EventClassCatID], [EventClassCatName], [LangEventClassCatName], [caObjectID]) VALUES
            (0, N'All Events', N'All Events', NEWID()),
            (1, N'Com Server Port Events', N'Com Server Port Events', NEWID()),
            (2, N'Badge Events', N'Badge Events', NEWID()),
            (3, N'Badge Tag Events', N'Badge Tag Events', NEWID()),
            (4, N'Panel Events', N'Panel Events', NEWID()),
            (5, N'Door Events', N'Door Events', NEWID()),
            (6, N'Input Events', N'Input Events', NEWID()),
            (7, N'Relay Events', N'Relay Events', NEWID()),
            (8, N'Link Events', N'Link Events', NEWID()),
            (10, N'Panel Download Events', N'Panel Download Events', NEWID()),
            (11, N'Activity Links Events', N'Activity Links Events', NEWID()),
            (12, N'Category Counter Events', N'Category Counter Events', NEWID()),
            (13, N'Area Lock Events', N'Area Lock Events', NEWID()),
            (14, N'APB Area Events', N'APB Area Events', NEWID()),
            (15, N'Threat Level Events', N'Threat Level Events', NEWID()),
            (25, N'Scripting Events', N'Scripting Events', NEWID()),
            (29, N'TELRATIX Server Port Events', N'TELRATIX Server Port Events', NEWID()),
            (30, N'TELRATIX Panel Events', N'TELRATIX Panel Events', NEWID()),
            (31, N'TELRATIX Area Events', N'TELRATIX Area Events', NEWID()),
            (32, N'TELRATIX Zone Events', N'TELRATIX Zone Events', NEWID()),
            (33, N'TELRATIX Relay Events', N'TELRATIX Relay Events', NEWID()),
            (34, N'Alarm Shunt Event', N'Alarm Shunt Event', NEWID()),
            (45, N'Wireless Locks', N'Wireless Locks', NEWID()),
            (46, N'Lock Download Events', N'Lock Download Events', NEWID()),
            (47, N'Lock Events', N'Lock Events', NEWID())
END

IF OBJECT_ID(N'dbo.EventClassDefs') IS NOT NULL
BEGIN
    IF NOT EXISTS (SELECT 1 FROM [dbo].[EventClassDefs])
        INSERT INTO [dbo].[EventClassDefs] ([EventClassID], [DeviceCode], [Status], [EventClassName], [LangEventClassName], [LangEventDescription],
            [EventClassCategoryID], [PanelStatus], [PriorityIndex]) VALUES
            (1001, 5, 1001, N'First In', N'sBValid', N'sBValid', 2, 1, 0),
            (1002, 5, 1002, N'First In (Exit)', N'sBValid', N'sBValid', 2, 17, 0),
            (1003, 5, 1003, N'Last Out', N'sBValid', N'sBValid', 2, 3, 0),
            (1004, 5, 1004, N'Last Out (Exit)', N'sBValid', N'sBValid', 2, 19, 0),
            (1005, 5, 1005, N'Reader Open', N'sBValid', N'sBValid', 2, 5, 0),
            (1006, 5, 1006, N'Reader Open (Exit)', N'sBValid', N'sBValid', 2, 21, 0),
            (1007, 5, 1007, N'Anti-Passback', N'sBAPB', N'sBAPB', 2, 2, 4),
            (1008, 5, 1008, N'Anti-Passback (Exit)', N'sBAPB', N'sBAPB', 2, 18, 4),
            (1009, 5, 1009, N'Or Anti-Passback', N'sBAPB', N'sBAPB', 2, 4, 4),
            (1010, 5, 1010, N'Or Anti-Passback (Exit)', N'sBAPB', N'sBAPB', 2, 20, 4),
            (1011, 5, 1011, N'No Valid Anti-Passback', N'sBDeniedAPB', N'sBDeniedAPB', 2, 8, 4),
            (1012, 5, 1012, N'No Valid Anti-Passback (Entry)', N'sBDeniedAPB', N'sBDeniedAPB', 2, 144, 4),
            (1013, 5, 1013, N'No Exit Anti-Passback', N'sBDeniedAPB', N'sBDeniedAPB', 2, 128, 4),
            (1014, 5, 1014, N'No Exit Anti-Passback (Entry)', N'sBDeniedAPB', N'sBDeniedAPB', 2, 160, 4),
            (1015, 5, 1015, N'Track Card', N'sBTrk', N'sBTrk', 2, 16, 2),
            (1016, 5, 1016, N'Track Card (Exit)', N'sBTrk', N'sBTrk', 2, 32, 2),
            (1017, 5, 1017, N'Invalid Time Zone', N'sBDeniedTOD', N'sBDeniedTOD', 2, 48, 5),
            (1018, 5, 1018, N'Invalid Time Zone (Exit)', N'sBDeniedTOD', N'sBDeniedTOD', 2, 64, 5),
            (1019, 5, 1019, N'Invalid Facility', N'sBDeniedFac', N'sBDeniedFac', 2, 96, 5),
            (1020, 5, 1020, N'Invalid Facility (Exit)', N'sBDeniedFac', N'sBDeniedFac', 2, 112, 5),
            (1021, 5, 1021, N'Card Void', N'sBDeniedVoid', N'sBDeniedVoid', 2, 176, 3),
            (1022, 5, 1022, N'Card Void (Exit)', N'sBDeniedVoid', N'sBDeniedVoid', 2, 224, 3),
            (1023, 5, 1023, N'Low Battery Tag', N'sLowBat_Event', N'sLowBat_Event', 2, 241, 5),
            (1024, 5, 1024, N'Low Battery Tag (Exit)', N'sLowBat_Event', N'sLowBat_Event', 2, 208, 5),
            (1025, 5, 1025, N'Forced Door', N'sDForced', N'sDForced', 2, 192, 5),
            (1026, 5, 1026, N'Forced Door (Exit)', N'sDForced', N'sDForced', 2, 80, 5),
            (1027, 5, 1027, N'Extended Access', N'sBValid', N'sBValid', 2, 6, 0),
            (1028, 5, 1028, N'Extended Access (Exit)', N'sBDeniedUnauth', N'sBDeniedUnauth', 2, 22, 5),
            (1029, 5, 1029, N'Bad Parity', N'sBDeniedUnauth', N'sBDeniedUnauth', 2, 200, 5),
            (1030, 5, 1030, N'Bad Parity (Exit)', N'sBDeniedUnauth', N'sBDeniedUnauth', 2, 243, 5),
            (1031, 5, 1031, N'Badge Not Found', N'sBDeniedUnauth', N'sBDeniedUnauth', 2, 242, 5),
            (1032, 5, 1032, N'Badge Not Found (Exit)', N'sBDeniedUnauth', N'sBDeniedUnauth', 2, 240, 5),
            (1033, 5, 1033, N'Bad Tag', N'sBDeniedUnauth', N'sBDeniedUnauth', 2, 216, 5),
            (1101, 1, 1101, N'Input Normal', N'sINormal', N'sINormal', 6, 0, -1),
            (1102, 1, 1102, N'Input Abnormal', N'sIAbnormal', N'sIAbnormal', 6, 1, -1),
            (1103, 1, 1103, N'Input Tamper', N'sITAbnormal', N'sITAbnormal', 6, 5, -1),
            (1104, 1, 1104, N'Input Tamper Normal', N'sITNormal', N'sITNormal', 6, 6, -1),
            (1201, 2, 1201, N'Relay Energized', N'sREnergize', N'sREnergize', 7, 1, -1),
            (1202, 2, 1202, N'Relay De-energized', N'sRDenergize', N'sRDenergize', 7, 0, -1),
            (1301, 3, 1301, N'Link Activated', N'sLinkActivate', N'sLinkActivate', 8, 1, -1),
            (1302, 3, 1302, N'Link Deactivated', N'sLinkDeactivate', N'sLinkDeactivate', 8, 0, -1),
            (1401, 10, 1401, N'Activity Link Activated', N'sLnkActivate', N'sLnkActivate', 11, 1, -1),
            (1402, 10, 1402, N'Activity Link Deactivated', N'sLnkDeactivate', N'sLnkDeactivate', 11, 0, -1),
            (1501, 40, 0, N'Script Executed', N'sScriptExecuted_Event', N'sScriptExecuted_Event', 25, NULL, -1),
            (1502, 41, 1, N'Script Execution Error', N'sScriptExecutedErr_Event', N'sScriptExecutedErr_Event', 25, NULL, -1),
            (1511, 12, 1, N'Elevator Server Connected', N'sElev_Server_Connect', N'sElev_Server_Connect', 1, NULL, -1),
            (1512, 12, 2, N'Elevator Server Disconnected', N'sElev_Server_Disconnect', N'sElev_Server_Disconnect', 1, NULL, -1),
            (1513, 12, 3, N'Elevator Command Executed', N'sElev_Command_Executed', N'sElev_Command_Executed', 1, NULL, -1),
            (1514, 12, 4, N'Elevator Command Failed', N'sElev_Command_Failed', N'sElev_Command_Failed', 1, NULL, -1)
END
