/*
 * A collection of ColumnObj entries with convenience factories and a lookup by column name. Each
 * AddColumn overload builds a new ColumnObj, sets only the properties its parameters cover,
 * appends it to the end and returns it so the caller can set more. Properties that an overload
 * doesn't take keep ColumnObj's own defaults. Item finds a column by its ColumnName.
 */
using System;

namespace VelriRex.KnownObjects
{
    [Serializable]
    public class ColumnCollection : System.Collections.ObjectModel.Collection<ColumnObj>
    {
        public ColumnObj AddColumn(string pColumnName, int pPosition, string pDisplayText)
        {
            ColumnObj column = new ColumnObj();
            column.ColumnName = pColumnName;
            column.DisplayText = pDisplayText;
            column.Position = pPosition;

            Add(column);
            return column;
        }
        public ColumnObj AddColumn(string pTableName,string pActualColumnName,string pColumnName, int pPosition, string pDisplayText)
        {
            ColumnObj column = new ColumnObj();
            column.ColumnName = pColumnName;
            column.DisplayText = pDisplayText;
            column.Position = pPosition;
            column.TableName = pTableName;
            column.ActualColumnName = pActualColumnName;
            Add(column);
            return column;
        }

        /// <summary>
        /// This overload sets TableName and Width but not ActualColumnName, while the overload that
        /// takes an actual column name sets no Width.
        /// </summary>
        public ColumnObj AddColumn(string pTableName, string pColumnName, int pPosition, string pDisplayText,int pWidth)
        {
            ColumnObj column = new ColumnObj();
            column.ColumnName = pColumnName;
            column.DisplayText = pDisplayText;
            column.Position = pPosition;
            column.Width = pWidth;
            column.TableName = pTableName;
            Add(column);
            return column;
        }

        public ColumnObj AddColumn(string pColumnName, int pPosition, string pDisplayText, int pWidth,string format)
        {
            ColumnObj column = new ColumnObj();
            column.ColumnName = pColumnName;
            column.DisplayText = pDisplayText;
            column.Position = pPosition;
            column.Width = pWidth;
            column.Format = format;
            Add(column);
            return column;
        }

        public ColumnObj AddColumn(string pColumnName, int pPosition, string pDisplayText, int pWidth)
        {
            ColumnObj column = new ColumnObj();
            column.ColumnName = pColumnName;
            column.DisplayText = pDisplayText;
            column.Position = pPosition;
            column.Width = pWidth;
            Add(column);
            return column;
        }
        /// <summary>
        /// Scans in insertion order with case-sensitive string equality and returns the first
        /// match. AddColumn doesn't check for duplicate names, so a later column with a repeated
        /// name is never found here; returns null when nothing matches.
        /// </summary>
        public ColumnObj Item(string pColumnName)
        {
            //  Find Column with the name= pColumnName
            foreach (ColumnObj obj in this)
            {
                if (obj.ColumnName.Equals(pColumnName))
                    return obj;
            }
            return null;
        }
    }
}
