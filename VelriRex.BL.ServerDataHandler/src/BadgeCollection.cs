using System;
using System.Collections.Generic;

namespace VelriRex.BL.ServerDataHandler
{
    /// <summary>
    /// The badges (number, facility) whose rows a SetData call saved.
    /// </summary>
    public class BadgeCollection : List<Tuple<long, int>>
    {
        public void AddBadge(long pBadge, int pFacility)
        {
            Add(Tuple.Create(pBadge, pFacility));
        }
    }
}
