/*
 * Holds one record of an edit: an integer index and whether the edit was a delete, move, resize or
 * insert.
 */
using System.Runtime.CompilerServices;

namespace VelriRex.Mapping.Components.UnDoRedo
{
    internal struct Undostructure
    {
      
        public int IndexNumber;
       
        public action ActionType;
        
    }

    internal enum action
    {
        Delete,
        Move,
        Resize,
        Insert
    }
}
