/*
 * Passes find-usages queries straight to ClientData. It returns named result sets, with or without
 * parameters, and a schedule usage table for a time zone, passing the header flag through.
 */
using System.Data;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;


public class FindUsagesController : Obmelor.Web.Controllers.BaseController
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

    public DataSet GetResultSet(string pQueryName)
    {
        return ClientData.GetResultSet(pQueryName);
    }

    public DataTable ScheduleUsages(int pTimeZone, bool pHeaders)
    {
        return ClientData.ScheduleUsages(pTimeZone, pHeaders);
    }

    public DataSet GetResultSet(string pQueryName, QueryParamList pParamLst)
    {
        return ClientData.GetResultSet(pQueryName, pParamLst);
    }
}
