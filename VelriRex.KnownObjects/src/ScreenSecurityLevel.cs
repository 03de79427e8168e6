namespace VelriRex.KnownObjects
{
/// <summary>
/// This is one of the two enum defining the access levels for individual screens.  Some
/// Screens have little functionality, such as the Holiday Calendar Screen, which would typically use the 
/// security level definitions directly defined here.  Other screens may have more than one 
/// functions that peramit access such as the Event Monitoring Screen, which has the function to 
/// display new events, to reset input alarms, to ACK, and to clear events.  The functions 
/// related security parameters are defined in the EventMonitoringSecurityLevel enum.  When 
/// the Operator has any combination of the available choices, the security level set to 
/// "Full Access" regardless of the combination of choices. Both the Screen Security level
/// and the function secirity level adhere to the same stack philosophy.  Higher number 
/// correspond to more restriction.
/// </summary>
public enum ScreenSecurityLevel : int
{
    /// <summary>
    /// Full access ignores other security settings if any.
    /// </summary>
    FullAccess = 3, 
    /// <summary>
    /// Display access but all malipulation is turned off.
    /// </summary>
    ReadOnly = 4, 
    /// <summary>
    /// Display is disable.  The Save button displays while the data is furhterup in the stack, but has no function.
    /// </summary>
    CreateOnly = 5, 
    /// <summary>
    /// Display access is allowed.  The Save button displays while the date is further down the stack but has no function.
    /// </summary>
    EditOnly = 6, 
    /// <summary>
    /// Mixture of Create Only and Edit Ony, but neheteer will cause write to database.
    /// </summary>
    CreateAndEditOnly = 7, 
    /// <summary>
    /// Display access is disable.
    /// </summary>
    Disable = 8, 
    /// <summary>
    /// Enrollment screens: the partition screen treats it as full access.
    /// </summary>
    EnrollmentOnly = 9,
}
}
