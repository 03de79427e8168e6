namespace VelriRex.KnownObjects
{
    /// <summary>
    /// While defining the triggering of link609, the actions that increse the counter of one category
    /// can be set to avoid the conditions shown here while counting events. 
    /// At unconditional counting, the linkcounter can be counted any time 
    /// if critiria is fullfiled by an event. 
    /// Compare Cat values means that category counter can be 
    /// increased only if its value is greater or less than the Cat count setting.
    /// </summary>
    public enum SetCatCountCondition
    {
        /// <summary>
        /// Less and Greater compare the category counter with the Cat count setting; Unconditional
        /// counts every matching event.
        /// </summary>
        Less = 1, 
        Greater = 2, 
        Unconditional = 3
    }
}
