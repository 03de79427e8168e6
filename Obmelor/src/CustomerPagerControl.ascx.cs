using System;
using System.Web.UI.WebControls;
using VelriRex.WebApp.UI;

/// <summary>
/// The pager of the configuration grids (the "CustomerPager" in the grid's bottom pager template): a list of
/// the page numbers; choosing one raises PageChanged with that page's index.
/// </summary>
public class Controls_CustomerPagerControl : System.Web.UI.UserControl
{
    protected DropDownList PagerPageList;

    public event EventHandler<PageChangedEventArgs> PageChanged;

    public void SetupPageList(int pageCount)
    {
        PagerPageList.Items.Clear();
        for (int i = 1; i <= pageCount; i++)
            PagerPageList.Items.Add(new ListItem(i.ToString(), (i - 1).ToString()));
    }

    public void SetCurrentPageNumber(int pageIndex)
    {
        PagerPageList.SelectedValue = pageIndex.ToString();
    }

    protected void PagerPageList_SelectedIndexChanged(object sender, EventArgs e)
    {
        PageChanged?.Invoke(this, new PageChangedEventArgs(Convert.ToInt32(PagerPageList.SelectedValue)));
    }
}
