/*
 * Page whose code-behind has no behaviour of its own, since Page_Load is empty.
 */
using System;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.BL.ClientDataHandler;
using Infragistics.WebUI.WebDataInput;
using Infragistics.WebUI.Shared;

public partial class BatchModify : System.Web.UI.Page
{
    protected void Page_Load(object sender, System.EventArgs e)
    {

    }
}
