using System;
using VelriRex.KnownObjects;

namespace VelriRex.Zenmezo.Miscellaneous
{
    /// <summary>
    /// One command for a panel, as read from the database queue (Operation, Key1..Key5, IsDelete,
    /// TimStamp) or raised inside the server.
    /// </summary>
    public class EditRec
    {
        public int Id { get; set; }
        public int Oper { get; set; }
        public int Val1 { get; set; }
        public int Val2 { get; set; }
        public int Val3 { get; set; }
        public long Val4 { get; set; }
        public int Val5 { get; set; }
        public bool Del { get; set; }
        public DateTime Time { get; set; }

        public override string ToString()
        {
            return string.Format("Oper: {0} Val1: {1} Val2: {2} Val3: {3} Val4: {4} Val5: {5} Del: {6} Id: {7}", Oper, Val1, Val2, Val3, Val4, Val5, Del, Id);
        }
    }

    public class XactEventArgs : EventArgs
    {
        public XactEventArgs(EditRec rec)
        {
            Rec = rec;
        }

        public EditRec Rec { get; private set; }
    }

    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(EditRec rec)
        {
            Rec = rec;
        }

        public EditRec Rec { get; private set; }
    }

    /// <summary>
    /// A panel's status for the status table: @Panel, @Status, @Vers and, after a status read, the
    /// panel's counts (@MCards, @UCards, ...).
    /// </summary>
    public class StatusEventArgs : EventArgs
    {
        public StatusEventArgs(QueryParamList param)
        {
            Param = param;
        }

        public QueryParamList Param { get; private set; }
    }
}
