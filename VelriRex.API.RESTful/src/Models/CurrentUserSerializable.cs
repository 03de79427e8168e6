using System;

namespace VelriRex.API.RESTful.Models
{
    /// <summary>
    /// The operator of a bearer token, as its "operator" claim carries it (JSON).
    /// </summary>
    [Serializable]
    public class CurrentUserSerializable
    {
        public Guid OperatorId { get; set; }
        public Guid RoleId { get; set; }
        public int LanguageId { get; set; }
        public int AutoLogOffTime { get; set; }
        public int AutoAckTime { get; set; }
        public bool DisableLogoff { get; set; }
        public bool IsAdmin { get; set; }
        public int EventCount { get; set; }
        public bool AdminPartition { get; set; }
    }
}
