using System;
using System.Web.UI;
using Infragistics.Web.UI.NavigationControls;

/// <summary>
/// Report Layer Toolbar.
/// </summary>
public partial class ReportLayer_UserControls_RLToolBar : UserControl
{
    #region Events

    /// <summary>
    /// Preview click event.
    /// </summary>
    public event EventHandler Preview_Click;

    #endregion Events

    #region Methods

    /// <summary>
    /// Page load event handler.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }

    /// <summary>
    /// Button click event handler.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="be"></param>
    protected void utbReport_ButtonClicked(object sender, DataMenuItemEventArgs be)
    {
        // The cast assumes every clicked item is a NavItem; the Key of its menu item selects the
        // action, so keys must match the markup exactly.
        switch (((NavItem)be.Item).Key)
        {
            case "btnPreview":
                // The null check skips raising when no page has subscribed.
                if (Preview_Click != null)
                    Preview_Click(sender, be);
                break;

            case "btnClose":
                // Close is handled nowhere in this control.
                break;
        }
    }
    #endregion Methods
}
