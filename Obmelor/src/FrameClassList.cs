using System.Collections.Generic;
using System.Web;

/// <summary>
/// Summary description for FrameClassList
/// </summary>
public class FrameClassList : List<FrameClass>
{
	public FrameClassList()
	{
	}
}
