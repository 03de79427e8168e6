namespace VelriRex.KnownObjects
{
    /// <summary>
    /// Values are implicit, so None = 0 and every later member depends on declaration order;
    /// inserting one renumbers everything after it.
    /// </summary>
    public enum PersonnelSearchType
    {
        /// <summary>
        /// No search
        /// </summary>
        None,

        //properties
        /// <summary>
        /// caPersonnel AccessGroup1
        /// </summary>
        AccessGroup1,

        /// <summary>
        /// caPersonnel AccessGroup2
        /// </summary>
        AccessGroup2,

        /// <summary>
        /// caPersonnel AccessGroup3
        /// </summary>
        AccessGroup3,

        /// <summary>
        /// caPersonnel AccessGroup4
        /// </summary>
        AccessGroup4,

        /// <summary>
        /// caPersonnel AccessGroup5
        /// </summary>
        AccessGroup5,

        /// <summary>
        /// caPersonnel AccessGroup6
        /// </summary>
        AccessGroup6,

        /// <summary>
        /// caPersonnel AccessGroup7
        /// </summary>
        AccessGroup7,

        /// <summary>
        /// caPersonnel AccessGroup8
        /// </summary>
        AccessGroup8,

        /// <summary>
        /// caPersonnel AccessGroup9
        /// </summary>
        AccessGroup9,

        /// <summary>
        /// caPersonnel AccessGroup10
        /// </summary>
        AccessGroup10,

        /// <summary>
        /// caPersonnel AccessGroup11
        /// </summary>
        AccessGroup11,

        /// <summary>
        /// caPersonnel AccessGroup12
        /// </summary>
        AccessGroup12,

        /// <summary>
        /// caPersonnel AccessGroup13
        /// </summary>
        AccessGroup13,

        /// <summary>
        /// caPersonnel AccessGroup14
        /// </summary>
        AccessGroup14,

        /// <summary>
        /// caPersonnel AccessGroup15
        /// </summary>
        AccessGroup15,

        /// <summary>
        /// caPersonnel AccessGroup16
        /// </summary>
        AccessGroup16,

        /// <summary>
        /// caPersonnel AccessTime
        /// </summary>
        AccessTime,

        /// <summary>
        /// caPersonnel ActivationDate
        /// </summary>
        ActivationDate,

        /// <summary>
        /// caPersonnel ApbIn
        /// </summary>
        ApbIn,

        /// <summary>
        /// caPersonnel ApbOut
        /// </summary>
        ApbOut,

        /// <summary>
        /// caPersonnel Badge
        /// </summary>
        Badge,

        /// <summary>
        /// caPersonnel BadgeFacility
        /// </summary>
        BadgeFacility,

        /// <summary>
        /// caPersonnel BadgeUseLimit
        /// </summary>
        BadgeUseLimit,

        /// <summary>
        /// caPersonnel BadgeRange
        /// </summary>
        BadgeRange,

        /// <summary>
        /// caPersonnel CompanyId
        /// </summary>
        CompanyId,

        /// <summary>
        /// caPersonnel CurrentStateInactive
        /// </summary>
        CurrentStateInactive,

        /// <summary>
        /// caPersonnel CurrentStateShunting
        /// </summary>
        CurrentStateShunting,

        /// <summary>
        /// caPersonnel DateOfBirth
        /// </summary>
        DateOfBirth,

        /// <summary>
        /// caPersonnel DedicatedAccess
        /// </summary>
        DedicatedAccess,

        /// <summary>
        /// caPersonnel Department
        /// </summary>
        Department,

        /// <summary>
        /// caPersonnel DurationUse
        /// </summary>
        DurationUse,

        /// <summary>
        /// caPersonnel EmbossedId
        /// </summary>
        EmbossedId,

        /// <summary>
        /// caPersonnel Enabled
        /// </summary>
        Enabled,

        /// <summary>
        /// caPersonnel Escorted
        /// </summary>
        Escorted,

        /// <summary>
        /// caPersonnel ExemptfromApb
        /// </summary>
        ExemptfromApb,

        /// <summary>
        /// caPersonnel ExemptFromApbAreaChecking
        /// </summary>
        ExemptFromApbAreaChecking,

        /// <summary>
        /// caPersonnel ExpirationDate
        /// </summary>
        ExpirationDate,

        /// <summary>
        /// caPersonnel Facility
        /// </summary>
        Facility,

        /// <summary>
        /// caPersonnel First
        /// </summary>
        First,

        /// <summary>
        /// caPersonnel FirstInControl
        /// </summary>
        FirstInControl,

        /// <summary>
        /// caPersonnel Gender
        /// </summary>
        Gender,

        /// <summary>
        /// caPersonnel HireDate
        /// </summary>
        HireDate,

        /// <summary>
        /// caPersonnel HolidayCalendar
        /// </summary>
        HolidayCalendar,

        /// <summary>
        /// caPersonnel InArea
        /// </summary>
        InArea,

        /// <summary>
        /// caPersonnel InitialDownload
        /// </summary>
        InitialDownload,

        /// <summary>
        /// caPersonnel Last
        /// </summary>
        Last,

        /// <summary>
        /// caPersonnel LicensePlate
        /// </summary>
        LicensePlate,

        /// <summary>
        /// caPersonnel Location
        /// </summary>
        Location,

        /// <summary>
        /// caPersonnel Middle
        /// </summary>
        Middle,

        /// <summary>
        /// caPersonnel PersonId
        /// </summary>
        PersonId,

        /// <summary>
        /// caPersonnel Phone
        /// </summary>
        Phone,

        /// <summary>
        /// caPersonnel PhoneExt
        /// </summary>
        PhoneExt,

        /// <summary>
        /// caPersonnel PinCode
        /// </summary>
        PinCode,

        /// <summary>
        /// caPersonnel Reissue
        /// </summary>
        Reissue,

        /// <summary>
        /// caPersonnel Remarks
        /// </summary>
        Remarks,

        /// <summary>
        /// caPersonnel SetInOutOnNextUse
        /// </summary>
        SetInOutOnNextUse,

        /// <summary>
        /// caPersonnel ShuntByDesignatedReader
        /// </summary>
        ShuntByDesignatedReader,

        /// <summary>
        /// caPersonnel ShuntGroup
        /// </summary>
        ShuntGroup,

        /// <summary>
        /// caPersonnel SocSecNum
        /// </summary>
        SocSecNum,

        /// <summary>
        /// caPersonnel StayOnPanel
        /// </summary>
        StayOnPanel,

        /// <summary>
        /// caPersonnel Supervisor
        /// </summary>
        Supervisor,

        /// <summary>
        /// caPersonnel Tracked
        /// </summary>
        Tracked,
        
        /// <summary>
        /// caPersonnel VehicleMake
        /// </summary>
        VehicleMake,

        /// <summary>
        /// caPersonnel VehicleTag
        /// </summary>
        VehicleTag,

        /// <summary>
        /// Custom
        /// </summary>
        Custom,

        //Partition
        All,
        /// <summary>
        /// All, Partition and SearchBySearchForm come after Custom and are search modes rather than
        /// personnel fields.
        /// </summary>
        Partition,
        SearchBySearchForm,

        // The names the search screens, the paging list and the business layers use.
        ACCESSTIME,
        ACTIVATION_DATE,
        ACTIVATION_EXPIRATION,
        ADA,
        ALL,
        APB_IN,
        APB_Monitored,
        APB_Monitored_Breached,
        APB_OUT,
        AREA_NAME,
        AccessGroup,
        AccessTimeSchedule,
        Access_Group_1,
        Access_Group_10,
        Access_Group_11,
        Access_Group_12,
        Access_Group_13,
        Access_Group_14,
        Access_Group_15,
        Access_Group_16,
        Access_Group_2,
        Access_Group_3,
        Access_Group_4,
        Access_Group_5,
        Access_Group_6,
        Access_Group_7,
        Access_Group_8,
        Access_Group_9,
        Account,
        Activated,
        ActivationDateTime,
        AntiPassBack,
        AntiPassbackSkipped,
        AntiPassbackTimedOut,
        AnyField,
        Approved_Monitored,
        Approved_Monitored_Breached,
        Assigned_Shunt_Group,
        AuthorizedForFirstInControl,
        Auto,
        BADGE,
        BADGE_USE_LIMIT,
        BadgeExternalID,
        BadgeFullTxt,
        BadgeInBadgeRange,
        BadgeList,
        BadgeNumber,
        Blocked,
        ByApbIn,
        ByApbOut,
        ByBadgeFacAndBadgeType,
        ByDedicatedAccess,
        ByEmail,
        ByEscorted,
        ByFindAll,
        ByFirstName,
        ByFullName,
        ByLastName,
        ByLocalizedDescription,
        ByMiddleName,
        ByNatOrSoc,
        ByOrganization,
        CARD_COUNT,
        COMPANY,
        CUSTOM_FIELDS,
        CardNumber,
        Cedentials,
        City,
        Company,
        CompanyFacility,
        CompanyID,
        CompanyName,
        CustomFields,
        CustomerCardNumber,
        CustomerNumber,
        DATEOFBIRTH,
        DEPARTMENT,
        DateofBirth,
        DefaultAccess,
        Description,
        Disable_Holiday,
        DoorToutTime,
        DurationOfUse,
        EMBOSSED_ID,
        ENABLED,
        ESCORT_FLAG,
        EXEMPT_FROM_APB,
        EXEMPT_FROM_APB_AREA_CHECKING,
        EXPIRATION_DATE,
        Email,
        Embossed,
        EmployeeID,
        Employee_No,
        EnterPin,
        EscortRequired,
        ExApb,
        ExemptfromAPB,
        ExpirationDateTime,
        Expires,
        Extended1,
        Extended2,
        Extended3,
        Extended4,
        Extended5,
        Extended6,
        Extended7,
        Extended8,
        ExternalId,
        FACILITY,
        FACILITY_BADGE,
        FIRST_IN_CONTROL,
        FIRST_NAME,
        FacilityCode,
        Field1,
        Field2,
        FirstInEnabled,
        FirstLastName,
        FirstName,
        First_Man_In,
        First_Man_In_Restriction,
        FromSearchBox,
        FullName,
        GlobalIO,
        GroupId,
        HIRE_DATE,
        HOLIDAY_CALENDAR,
        Holiday,
        HolidayCalendarProcessByID,
        Holiday_Calendar,
        HomeApbAreaID,
        HomePhone,
        HostCapable,
        INITIAL_LOAD,
        IN_AREA,
        Identifier,
        In_Area,
        InitLoad,
        IsTimeCodeValidate,
        IsTracked,
        IsVehicleTag,
        IssueCode,
        KeyUseLimit,
        KeycardNo,
        LAST_NAME,
        LICENSE_NUMBER,
        LIVES_ON_SITE,
        LOCATION,
        LastName,
        LastTransaction,
        LicenseNumber,
        LieuOfPin,
        LocationId,
        LostIssueLevel,
        MANAGER,
        MIDDLE_INITIAL,
        MandatoryAntiPassback,
        Micro_Anti_Passback_Exception,
        Micro_Blocked,
        Micro_First_Man_In_Restriction,
        MiddleName,
        ModifyProgramSetting,
        NONE,
        NoLockOut,
        NumericField1,
        NumericField2,
        PERSONNEL_ID,
        PERSONNEL_TYPE,
        PERSON_CATEGORY,
        PERSON_FLOOR,
        PERSON_GENDER,
        PERSON_ID,
        PERSON_NO,
        PERSON_STATUS,
        PHONE,
        PHONE_EXT,
        PINCode,
        PIN_NUMBER,
        POINT_ACCESS,
        PartitionId,
        PartitionOnly,
        Partition_Search,
        Passback_Exception,
        PersonFullTxt,
        PersonIDForBadge,
        PersonIdC,
        PersonnelFirstName,
        PersonnelLANIDno,
        PersonnelLastName,
        Personnel_Location,
        Personnel_Type,
        Primary_First_Man_In,
        Priority,
        REISSUE,
        ReIssue,
        Reception,
        Remark,
        Room,
        SERIAL_NO,
        SET_INOUT_ON_NEXT_USE,
        SHUNT,
        SHUNT_GROUP,
        SOC_SEC_NUM,
        SearchMultiFields,
        SearchText,
        Secondary_First_Man_In,
        SetinoutonNextuse,
        Shunt,
        Shunt2guard,
        ShuntDelay,
        ShuntProcessed,
        ShuntProcessedID,
        SocialSecurityNumber,
        Staff,
        State,
        Status,
        StayPassback,
        Street,
        TRACKED,
        Telephone,
        TimesUsed,
        UIP,
        USE_DURATION,
        Udf1,
        Udf10,
        Udf2,
        Udf3,
        Udf4,
        Udf5,
        Udf6,
        Udf7,
        Udf8,
        Udf9,
        UserCustomField,
        UserField,
        UserFieldOnly,
        VEHICLE_MAKE,
        VEHICLE_TAG,
        VISITOR_ID,
        VISITOR_NOTE,
        VehicleLicenseIdentifier,
        VehiclePlate,
        WhereString,
        WorkPhone,
        Zip
    }
}
