
/*
 * Defines operator shapes with get-only properties fixed by their constructors: a name list entry,
 * the current operator, a post result, an operator record, a role, responses, event links and
 * instructions. The values tie together by identifier: CurrentOperatorModel.OperatorId equals
 * OperatorModel.OperatorID, and its RoleId equals OperatorRole.ValueMember. Because each value is
 * a separate literal, changing one of these identifiers means updating every class that repeats
 * it.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class AllOperatorNames
    {
        public AllOperatorNames()
        {
            OperatorID = "13e02932-9479-42a4-abe6-b9d7a5437c07";
            OperatorName = "test";
            // EventCount 100 is the same count CurrentOperatorModel carries, but the two are
            // separate literals.
            EventCount = 100;
        }
        public string OperatorID { get;  }
        public string OperatorName { get;  }
        public int EventCount { get;  }
    }
    public class CurrentOperatorModel 
    {
        public CurrentOperatorModel()
        {
            // OperatorId matches OperatorModel.OperatorID, and RoleId matches
            // OperatorRole.ValueMember.
            OperatorId = "1eeb696c-0e28-4702-8598-c379c95b45e1";
            RoleId = "82b19834-4ef0-405b-9ad1-23860aaf4139";
            // The three name strings are empty rather than null, so string calls on them do not
            // need a null check.
            OperatorFirstName = "";
            OperatorLastName = "";
            OperatorLoginName = "";
            // Both plugin collections are null, not empty, so callers must check for null before
            // they enumerate them or read Count.
            AuthorizedPlugins = null;
            AllPlugins = null;
            MaxThreatLevel = 0;
            CanChangeThreatLevel = false;
            PasswordRequiresUpdate = false;
            // Each instance gets its own empty dictionary; the getter-only property stops the
            // reference from being replaced, but entries can still be added or removed through it.
            LocalOperatorSettings = new System.Collections.Generic.Dictionary<string, object>();
            Password = "";
            HashedPassword = null;
            LanguageId = 1033;
            // AutoLogOffTime and AutoAckTime both hold 9999, the same figure OperatorModel uses
            // for AckTimeout.
            AutoLogOffTime = 9999;
            AutoAckTime = 9999;
            DisableLogoff = false;
            LogoffWorkstationWhenWindowsLocked = false;
            IsAdmin = true;
            PreferredDisplayType = 0;
            NetStationId = 0;
            EventCount = 100;
            LoginAttempts = 0;
            // Unlike the other time strings here, this one carries an explicit +06:00 offset and
            // seven fractional digits, so code that parses it needs a format that accepts an
            // offset.
            LastLoginAttemptDt = "2022-01-27T17:40:20.2063237+06:00";
        }

        public string OperatorId { get; }
        public string RoleId { get; }
        public string OperatorFirstName { get; }
        public string OperatorLastName { get; }
        public string OperatorLoginName { get; }
        public System.Collections.ObjectModel.Collection<string> AuthorizedPlugins { get;  }
        public System.Collections.ObjectModel.Collection<string> AllPlugins { get;  }
        public int MaxThreatLevel { get;  }
        public bool CanChangeThreatLevel { get;  }
        public bool PasswordRequiresUpdate { get;  }
        public System.Collections.Generic.Dictionary<string, object> LocalOperatorSettings { get;  }
        public string Password { get; }
        public string HashedPassword { get;  }
        public int LanguageId { get; }
        public int AutoLogOffTime { get; }
        public int AutoAckTime { get;  }
        public bool DisableLogoff { get;  }
        public bool LogoffWorkstationWhenWindowsLocked { get;  }
        public bool IsAdmin { get;  }
        public int PreferredDisplayType { get; }
        public int NetStationId { get; }
        public int EventCount { get;  }
        public int LoginAttempts { get;  }
        public string LastLoginAttemptDt { get;  }
    }

    public class PostCurrentOperator
    {
        public PostCurrentOperator()
        {
            result = "Operator set done";
        }
        public string result { get; }
    }
    public class OperatorModel
    {
        public OperatorModel() 
        {
            OperPassword = "<hashed-password>";
            Screen_Name = "admin";
            First_Name = "admin";
            Last_Name = "admin";
            AckTimeout = 9999;
            Last_Edit = "2022-01-11T17:55:00.4";
            OperatorID = "1eeb696c-0e28-4702-8598-c379c95b45e1";
        }
        public string OperPassword { get; }
        public string Screen_Name { get;  }
        public string First_Name { get;  }
        public string Last_Name { get;  }
        public int AckTimeout { get;  }
        public string Last_Edit { get;  }
        public string OperatorID { get;  }
    }

    public class OperatorRole
    {
        public OperatorRole() 
        {
            ValueMember = "82b19834-4ef0-405b-9ad1-23860aaf4139";
            DisplayMember = "CA4K Administration";
        }
        public string ValueMember { get; }
        public string DisplayMember { get; }
    }

    public class OperatorResponses
    {
        public OperatorResponses() 
        {
            Response_Text = "Operator Response 1";
            Last_Edit = "2022-01-24T11:53:17.433";
            // Spelled caobjectid in lowercase, where other classes use caObjectID or caObjectId;
            // code that reads it by name must use this exact spelling.
            caobjectid = "69bd5246-abe9-4c85-b18f-66dabe99b80b";
        }
        public string Response_Text { get; }
        public string Last_Edit { get; }
        public string caobjectid { get; }
    }
    /// <summary>
    /// ValueMember is an int here, while OperatorRole and OperatorInstruction use string
    /// identifiers.
    /// </summary>
    public class EventsForInstructionLink
    {
        public EventsForInstructionLink()
        {
            ValueMember = 0;
            DisplayMember = "Output Off";
            scriptTypeID = 2;
        }
        public int ValueMember { get; }
        public string DisplayMember { get; }
        public int scriptTypeID { get; }
    }

    public class OperatorInstruction
    {
        public OperatorInstruction()
        {
            ValueMember = "20aac78f-eb90-423d-8933-a36a09683d99";
            DisplayMember = "Operator Instruction 1";
        }
        public string ValueMember { get; }
        public string DisplayMember { get; }
    }
}
