/*
 * Describes one screen by id, name and privilege level, with flags for whether it came from the
 * database or has a new id, and owns its list of screen objects.
 */
using System.Collections.Generic;

public class WebScreenClass
{
    /// <summary>
    /// Empty at construction; the _Screenobjects setter replaces the list wholesale.
    /// </summary>
    private List<WebScreenObjectClass> _screenobjects = new List<WebScreenObjectClass>();

    public int ScreenID
    {
        get;
        set;
    }

    public string ScreenName
    {
        get;
        set;
    }

    public int PrivilegeLevel
    {
        get;
        set;
    }

    public bool ReadFromDB
    {
        get;
        set;
    }

    public bool NewScreenID
    {
        get;
        set;
    }

    public List<WebScreenObjectClass> _Screenobjects
    {
        get { return _screenobjects; }
        set { _screenobjects = value; }
    }

    public WebScreenClass()
    {
    }
}
