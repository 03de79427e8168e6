/*
 * Ordered collection of CoreObjectDef entries with linear-scan lookups: by parent type into a new
 * collection, and by type id or type name, each returning the first match or null.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;

namespace VelriRex.KnownObjects
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [System.CLSCompliant(true)]
    public class CoreObjectDefCollection : Collection<CoreObjectDef>
    {
        public CoreObjectDefCollection GetObjectDefsFromParent(int parentObjectType)
        {
            CoreObjectDefCollection coll = new CoreObjectDefCollection();

            foreach (CoreObjectDef def in this)
            {
                if (def.ParentObjectType == parentObjectType)
                    coll.Add(def);
            }

            return coll;
        }

        public CoreObjectDef GetObjectDefFromId(int objectType)
        {
            foreach (CoreObjectDef def in this)
            {
                if (def.ObjectType == objectType)
                    return def;
            }

            return null;
        }

        public CoreObjectDef GetObjectDefFromName(string strName)
        {
            if (string.IsNullOrEmpty(strName))
                return null;

            foreach (CoreObjectDef def in this)
            {
                // string.Equals is ordinal and case-sensitive, so "Door" does not match "door". A
                // null or empty name has already returned null before the scan.
                if (string.Equals(def.ObjectTypeName, strName))
                    return def;
            }

            return null;
        }
    }
}
