using System;
using System.Text;
using System.Data;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using System.Collections;
using System.Windows.Forms;

namespace VelriRex.SystemSettings
{
    /// <summary>
    /// Class to handle all Input validation for this project. Static methods.
    /// </summary>
public class InputValidation
{
    /// <summary>
    /// Checks if the DataRow matches all conditions for being inserted / updated to the Database
    /// </summary>
    /// <param name="bc">The Business Class to read the FieldObj's from</param>
    /// <param name="tableName">The Tablename to read</param>
    /// <param name="dr">The DataRow to test (must be of the same Table as tableName)</param>
    /// <returns>True if all tests pass, else false. If any test fails, the user is informed of all validation errors at once.</returns>
    public static bool IsValid(BusinessLayerClass bc, string tableName, DataRow dr)
    {
        ArrayList errorMessages = new ArrayList();
        // The table's entry in FieldListHash is a comma-separated list of column names, checked in
        // that order. For example, "Name,Code" gives two checks and their errors appear in that
        // order.
        string[] fields = bc.WriteData.FieldListHash[tableName].ToString().Split(',');
        string msg;

        // Deleted rows get no checks, because their values are not going to be written. They
        // always pass.
        if (dr.RowState != DataRowState.Deleted)
        {
            foreach (string column in fields)
            {
                FieldObj fieldObj = bc.WriteData.FieldList.Item(column, tableName);

                if (fieldObj != null)
                {
                    // A field counts as missing if it is DBNull, if it is an empty String, or if
                    // it is an Int32 below 0. All three cases add the same "is required" text.
                    if (fieldObj.NotNull)
                    {
                        if (dr[column] == DBNull.Value)
                        {
                            errorMessages.Add(XlatedColumn(fieldObj) + " " + LanguageLoader.GetText("String_IsRequired"));
                        }
                        else if (fieldObj.DBType == DbType.String)
                        {
                            if (string.IsNullOrEmpty(dr[column].ToString()))
                            {
                                errorMessages.Add(XlatedColumn(fieldObj) + " " + LanguageLoader.GetText("String_IsRequired"));
                            }
                        }
                        else if (fieldObj.DBType == DbType.Int32 && Convert.ToInt32(dr[column]) < 0)
                        {
                            errorMessages.Add(XlatedColumn(fieldObj) + " " + LanguageLoader.GetText("String_IsRequired"));
                        }
                    }

                    // -99 means no minimum is set. A DBNull value is compared as 0, so a null
                    // field fails any minimum above 0 even when the field is not required.
                    if (fieldObj.Min != -99)
                    {
                        int minValue = fieldObj.Min;
                        int value = 0;

                        if (dr[column] != DBNull.Value)
                        {
                            value = Convert.ToInt32(dr[column]);
                        }
                        if (value < minValue)
                        {
                            errorMessages.Add(XlatedColumn(fieldObj) + " " + LanguageLoader.GetText("String_CannotBeLessThan") + " " + minValue.ToString());
                        }
                    }

                    // Maximum and length checks run only on non-null values. Null values are left
                    // to the required and minimum checks.
                    if (dr[column] != DBNull.Value)
                    {
                        // -99 means no maximum is set. The value must convert with
                        // Convert.ToInt32, so a maximum only fits numeric columns.
                        if (fieldObj.Max != -99)
                        {
                            int maxValue = fieldObj.Max;
                            if (Convert.ToInt32(dr[column]) > maxValue)
                            {
                                errorMessages.Add(XlatedColumn(fieldObj) + " " + LanguageLoader.GetText("String_CannotBeGreaterThan") + " " + maxValue.ToString());
                            }
                        }

                        // A Len of 0 means no length limit. The limit is checked against the text
                        // form of the value, whatever its type.
                        if (fieldObj.Len != 0)
                        {
                            int maxlen = fieldObj.Len;
                            if (dr[column].ToString().Length > maxlen)
                            {
                                errorMessages.Add(XlatedColumn(fieldObj) + " " + LanguageLoader.GetText("String_CannotBeLargerThan") + " " + maxlen.ToString());
                            }
                        }
                    }
                }
            }
        }

        msg = null;
        // When there are several errors, each one goes on its own line. A single error is shown as
        // it is, with no line break added.
        if (errorMessages.Count > 1)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string s in errorMessages)
            {
                sb.AppendLine(s);
            }
            msg = sb.ToString();
        }
        else if (errorMessages.Count == 1)
        {
            msg = errorMessages[0] as string;
        }

        bool result = errorMessages.Count == 0;

        if (!result)
        {
            // All problems are shown together in one box, after the translated "validation failed"
            // prefix.
            ShowMessage(string.Format("{0} {1}", LanguageLoader.GetText("String_ValidationFailed", true), msg));
        }
        
        return result;
    }

    /// <summary>
    /// Finds the xlated Displayname of the Fieldobj if available. 
    /// </summary>
    /// <param name="pFieldObj">The Fieldobj to use</param>
    /// <returns>the Xlated Displayname or DisplayLabel if not available else the FieldName itself</returns>
    private static string XlatedColumn(FieldObj pFieldObj)
    {
        // The translation key is TableName_FieldName. If it is missing, DisplayLabel is used, and
        // after that the raw FieldName.
        string result = LanguageLoader.GetText(pFieldObj.TableName + "_" + pFieldObj.FieldName);
        if (string.IsNullOrEmpty(result))
        {
            result = pFieldObj.DisplayLabel;
        }
        if (string.IsNullOrEmpty(result))
        {
            result = pFieldObj.FieldName;
        }
        return result;
    }

    /// <summary>
    /// Shows a MessageBox with specified content and the translated information caption as title
    /// </summary>
    /// <param name="pMessage">The messagetext to use</param>
    public static void ShowMessage(string pMessage)
    {
        ShowMessage(pMessage, LanguageLoader.GetText("String_Information"));
    }

    /// <summary>
    /// Shows a MessageBox with specified content
    /// </summary>
    /// <param name="pMessage">The messagetext to use</param>
    /// <param name="pCaption">The title to use</param>
    public static void ShowMessage(string pMessage, string pCaption)
    {
        // Zero means no special MessageBoxOptions flags are set.
        MessageBoxOptions options = (MessageBoxOptions)0;
        MessageBox.Show(pMessage, pCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, options);
    }
}
}
