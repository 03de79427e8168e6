/*
 * Reads one typed value out of an array of text fields, where a numeric editor holds the 1-based
 * position of the wanted field. Every overload returns an error message, empty on success, instead
 * of throwing, and leaves fieldValue at its default when an error occurs. hasData is true whenever
 * the editor holds a value, even if the index or the parse then fails. The overloads differ in how
 * they convert the text: bool by lookup in TRUE_BOOL_VALUES, DateTime converted to universal time,
 * long and int parsed, and string only trimmed. Only the int and string overloads report an empty
 * editor as an error.
 */
using System;
using System.Linq;
using Infragistics.Win.UltraWinEditors;
using VelriRex.Languages;
using VelriRex.Plugin.Common;

namespace VelriRex.Reports
{
    public class FieldDataHandler
    {
        /// <summary>
        /// The lookup is effectively case-insensitive because callers upper-case the text first;
        /// for example "yes" becomes "YES" and gives true, while "2" or an empty field gives false.
        /// </summary>
        private static string[] TRUE_BOOL_VALUES = { "TRUE", "T", "YES", "Y", "1" };

		public static  string GetFieldValue(UltraNumericEditor control, string fieldName, string[] badgeArray, out bool fieldValue, out bool hasData)
		{			
			fieldValue = false;
            hasData = false;
            string error = String.Empty;
			
			if (control.Value != null && control.Value != System.DBNull.Value	)
			{
                hasData = true;

				// The control holds a 1-based column number. For example, 3 reads badgeArray[2]. A
				// value of 0 or less sets an error message and leaves fieldValue at its default.
				int index = Convert.ToInt32(control.Value) - 1;
                if (index < 0)
                    error = String.Format("\tError => FieldName: {1} => FieldIndex({0}) less than 1.", index + 1, fieldName);
                // This check runs after the lower-bound check and overwrites its message. For a
                // value of 0 the index is -1, so Length < 0 is false and the "less than 1" message
                // stays. For a value of 5 with 3 fields, the message reports column count 3.
                if (badgeArray.Length < (index + 1))
                    error = String.Format("\tError => FieldName: {1} => FieldIndex({0}) greater than column count({2}).", index + 1, fieldName, badgeArray.Length);
                if (String.IsNullOrEmpty(error))
				{
					string temp = badgeArray[index];
					try
					{
						temp = temp.Trim();
						fieldValue = TRUE_BOOL_VALUES.Contains(temp.ToUpper().Trim());
					}
					catch (Exception ex)
					{
						// A null field makes Trim throw, and the exception text is returned inside
						// the message instead of being raised.
						error = String.Format("\tError => FieldName: {1} FieldIndex {0} FieldData: {2} => DataType Mismatch Error. Error: {3}", index + 1, fieldName, temp, ex);
					}
				}
			}
            
            return error;
		}

		public static string GetFieldValue(UltraNumericEditor control, string fieldName, string[] badgeArray, out DateTime fieldValue, out bool hasData)
		{			
			fieldValue = DateTime.MinValue;
            hasData = false;
            string error = String.Empty;
			
            if (control.Value != null && control.Value != System.DBNull.Value)
            {
                hasData = true;
				int index = Convert.ToInt32(control.Value)-1;
                if (index < 0)
                    error = String.Format("\tError => FieldName: {1} => FieldIndex({0}) less than 1.", index + 1, fieldName);
                if (badgeArray.Length < (index + 1))
                    error = String.Format("\tError => FieldName: {1} => FieldIndex({0}) greater than column count({2}).", index + 1, fieldName, badgeArray.Length);
                if (String.IsNullOrEmpty(error))
                {
                    string temp = badgeArray[index];
					try
					{
						temp = temp.Trim();
						// A blank field leaves fieldValue at DateTime.MinValue with no error,
						// while hasData is still true.
						if (!String.IsNullOrEmpty(temp))
							fieldValue = Convert.ToDateTime(temp).ToUniversalTime();
					}
					catch(Exception ex)
					{
                        error = String.Format("\tError => FieldName: {1} FieldIndex {0} FieldData: {2} => DataType Mismatch Error. Error: {3}", index + 1, fieldName, temp, ex);
                    }
                }
			}
            
            return error;
		}

		public static string GetFieldValue(UltraNumericEditor control, string fieldName, string[] badgeArray, out long fieldValue, out bool hasData)
		{			
			fieldValue = 0L;
            hasData = false;
			string error = string.Empty;
			
            if (control.Value != null && control.Value != System.DBNull.Value	)
            {
                hasData = true;

                int index = Convert.ToInt32(control.Value) - 1;
                if (index < 0)
                    error = String.Format("\tError => FieldName: {1} => FieldIndex({0}) less than 1.", index + 1, fieldName);
                if (badgeArray.Length < (index + 1))
                    error = String.Format("\tError => FieldName: {1} => FieldIndex({0}) greater than column count({2}).", index + 1, fieldName, badgeArray.Length);
                if (String.IsNullOrEmpty(error))
                {
                    string temp = badgeArray[index];
                    try
                    {
						temp = temp.Trim();
                        // Unlike the DateTime overload, a blank field fails here. Text that is not
                        // numeric, or is out of range for long, also comes back as a mismatch
                        // error with fieldValue left at 0.
                        fieldValue = long.Parse(temp.Trim());
					}
					catch (Exception ex)
					{
                        error = String.Format("\tError => FieldName: {1} FieldIndex {0} FieldData: {2} => DataType Mismatch Error. Error: {3}", index + 1, fieldName, temp, ex);
                    }
				}
			}
            
            return error;
		}

		public static string GetFieldValue(UltraNumericEditor control, string fieldName, string[] badgeArray, out int fieldValue, out bool hasData)
		{			
			fieldValue = 0;
            hasData = false;
            string error = String.Empty;
			
            if (control.Value != null && control.Value != System.DBNull.Value)
            {
                hasData = true;
				int index = Convert.ToInt32(control.Value) - 1;
                if (index < 0)
                    error = String.Format("\tError => FieldName: {1} => FieldIndex({0}) less than 1.", index + 1, fieldName);
                if (badgeArray.Length < (index + 1))
                    error = String.Format("\tError => FieldName: {1} => FieldIndex({0}) greater than column count({2}).", index + 1, fieldName, badgeArray.Length);

                if (String.IsNullOrEmpty(error))
                {
                    string temp = badgeArray[index];
					try
					{
						temp = temp.Trim();
						// For example, "12" gives 12, while "1.5" or "" gives a mismatch error and
						// fieldValue stays 0.
						fieldValue = int.Parse(temp.Trim());
					}
					catch(Exception ex)
					{
                        error = String.Format("\tError => FieldName: {1} FieldIndex {0} FieldData: {2} => DataType Mismatch Error. Error: {3}", index + 1, fieldName, temp, ex);
                    }
                }
			}
			else
            {
                // An empty editor is an error here, and hasData stays false.
                error = "Control is empty";
			}

            return error;
		}

		public static string GetFieldValue(UltraNumericEditor control, string fieldName, string[] badgeArray, out string fieldValue, out bool hasData)
		{			
			fieldValue = "";
            hasData = false;
            string error = String.Empty;
			
            if (control.Value != null && control.Value != System.DBNull.Value)
            {
                hasData = true;
				int index = Convert.ToInt32(control.Value) - 1;
                if (index < 0)
                    error = String.Format("\tError => FieldName: {1} => FieldIndex({0}) less than 1.", index + 1, fieldName);
                if (badgeArray.Length < (index + 1))
                    error = String.Format("\tError => FieldName: {1} => FieldIndex({0}) greater than column count({2}).", index + 1, fieldName, badgeArray.Length);
                if (String.IsNullOrEmpty(error))
                {
                    string temp = badgeArray[index];
					try
					{
						temp = temp.Trim();
						// Any text is accepted, so this can fail only when the field itself is
						// null.
						fieldValue = temp.Trim().ToString();
					}
					catch(Exception ex)
					{
                        error = String.Format("\tError => FieldName: {1} FieldIndex {0} FieldData: {2} => DataType Mismatch Error. Error: {3}", index + 1, fieldName, temp, ex);
                    }
                }
			}
			else
			{
                // As in the int overload, an empty editor is reported as an error with hasData
                // false.
                error = "Control is empty";
			}

            return error;
		}
    }
}
