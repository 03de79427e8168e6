namespace VelriRex.API.RESTful.Models.ResponseType
{
    /// <summary>
    /// Value of one user-defined field for one person; UserFieldID, UserFieldName and
    /// UserFieldLength match the UserFieldDef sample.
    /// </summary>
    public class UserField2
    {
        public UserField2()
        {
            PersonID = "b2d4a63a-9945-4d71-a8aa-0fa0bfb0bc88";
            UserFieldID = 1;
            UserFieldName = "Field1";
            UserFieldValue = "Value1";
            UserFieldLength = 32;
            LastUpdated = "2022-01-27T13:31:35.287";
        }
        /// <summary>
        /// Person Id
        /// </summary>
        public string PersonID { get; }
        /// <summary>
        /// UserFieldDef ID
        /// </summary>
        public int UserFieldID { get; }
        /// <summary>
        /// UserField Name
        /// </summary>
        public string UserFieldName { get; }
        /// <summary>
        /// String version of UserField
        /// </summary>
        public string UserFieldValue { get; }
        /// <summary>
        /// Length UserField
        /// </summary>
        public int UserFieldLength { get; }
        /// <summary>
        /// Update time for the record
        /// </summary>
        public string LastUpdated { get; }
    }
}
