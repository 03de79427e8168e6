/*
 * Pairs a connection number with an Enterprise Library Database object and keeps these pairs in a
 * list searchable by that number.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
namespace VelriRex.KnownObjects
{
    [Serializable()]
    public class ConnObj
    {
        private Database internalDB;
        private int connNum;

        public Database InternalDB
        {
            get { return internalDB; }
            set { internalDB = value; }
        }

        public int ConnNum
        {
            get { return connNum; }
            set { connNum = value; }
        }

        public ConnObj(int pConnNum, Database pDb)
        {
            ConnNum = pConnNum;
            InternalDB = pDb;
        }

        
    }
    [Serializable()]
    public class ConnCollection : System.Collections.ObjectModel.Collection<ConnObj>
    {
        public ConnObj AddConn(int pConnNum, Database pDB)
        {
            ConnObj conn = new ConnObj(pConnNum, pDB);
            Add(conn);
            return conn;
        }
        /// <summary>
        /// A linear scan that returns the first entry with the given number, or null. AddConn
        /// doesn't reject duplicate numbers, so a later entry with a repeated number is never
        /// returned.
        /// </summary>
        public ConnObj Item(int pConnNum)
        {
            foreach (ConnObj obj in this)
            {
                if (obj.ConnNum.Equals(pConnNum))
                    return obj;
            }
            return null;
        }
    }
}
