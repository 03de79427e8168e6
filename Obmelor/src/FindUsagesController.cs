/*
 * Lets the find usages screen run named queries, with or without parameters, and the schedule
 * usage lookup, each forwarded unchanged to ClientData, and supplies the localized window caption.
 */
using System.Data;

using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;

using Obmelor.Web.Controllers;
using System.Web.UI.WebControls;

public partial class FindUsagesController : BaseController
{
    public FindUsagesController()
    {

    }

    public override string GetEditorCaption
    {
        get
        {
            return LanguageLoader.GetText("FindUsagesView_frmFindUtility");
        }
    }

    /// <summary>
    /// Parameterless overload; the overload below passes values when the named query needs them.
    /// </summary>
    public DataSet GetResultSet(string pQueryName)
    {
        return ClientData.GetResultSet(pQueryName);
    }

    public DataTable ScheduleUsages(int pTimeZone, bool pHeaders)
    {
        // The time zone and header flag go straight through, and the DataTable comes back
        // unchanged.
        return ClientData.ScheduleUsages(pTimeZone, pHeaders);
    }

    public DataSet GetResultSet(string pQueryName, QueryParamList pParamLst)
    {
        return ClientData.GetResultSet(pQueryName, pParamLst);
    }
}
