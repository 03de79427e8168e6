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
        SearchBySearchForm
    }
}
