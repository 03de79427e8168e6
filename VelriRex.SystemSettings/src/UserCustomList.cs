using System;
using System.ComponentModel;

namespace VelriRex.SystemSettings
{
    /// <summary>
    /// The custom (user) field tabs of the Custom Fields page, bound to treeCustomField: each tab a
    /// root node, its fields the child nodes. Changes holds flags: 1 loaded from the database,
    /// 32 deleted, 128 edited.
    /// </summary>
    public class UserCustomList : BindingList<UserTabDefs>
    {
    }

    public class UserTabDefs
    {
        public int UserFieldTabID { get; set; }
        public string UserFieldTabName { get; set; }
        public DateTime LastUpdated { get; set; }
        public string caObjectID { get; set; }
        public Guid LastOperator { get; set; }
        public string LastWorkStation { get; set; }
        public int Changes { get; set; }
        public BindingList<UserFieldDefs> UserFieldDefs { get; } = new BindingList<UserFieldDefs>();
    }

    public class UserFieldDefs
    {
        public int UserFieldTabID { get; set; }
        public int UserFieldID { get; set; }
        public string UserFieldName { get; set; }
        public int UserFieldType { get; set; }
        public int UserFieldLength { get; set; }
        public DateTime LastUpdated { get; set; }
        public string caObjectID { get; set; }
        public Guid LastOperator { get; set; }
        public string LastWorkStation { get; set; }
        public int Changes { get; set; }
    }
}
