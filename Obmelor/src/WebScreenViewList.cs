using System.Collections.Generic;
using System.Web;

/// <summary>
/// Summary description for WebScreenViewList
/// </summary>
public class WebScreenViewList : List<WebScreenClass>
{
	public WebScreenViewList()
	{
	}
}
