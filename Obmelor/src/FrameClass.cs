/*
 * Generic data carrier with fifteen string, ten integer, three date and two boolean slots plus an
 * object id and a UTC offset, whose meaning comes from whoever fills it. InnerFrameClass lets
 * frames nest into a tree, with each node owning its own child list.
 */
using System;
using System.Collections.Generic;

public class FrameClass
{
    public string caObjectID
    { get; set; }

    public string StringItem1
    { get; set; }

    public string StringItem2
    { get; set; }

    public string StringItem3
    { get; set; }

    public string StringItem4
    { get; set; }

    public string StringItem5
    { get; set; }

    public string StringItem6
    { get; set; }

    public string StringItem7
    { get; set; }

    public string StringItem8
    { get; set; }

    public string StringItem9
    { get; set; }

    public string StringItem10
    { get; set; }

    public string StringItem11
    { get; set; }

    public string StringItem12
    { get; set; }

    public string StringItem13
    { get; set; }

    public string StringItem14
    { get; set; }

    public string StringItem15
    { get; set; }

    public int IntItem1
    { get; set; }

    public int IntItem2
    { get; set; }

    public int IntItem3
    { get; set; }

    public int IntItem4
    { get; set; }

    public int IntItem5
    { get; set; }

    public int IntItem6
    { get; set; }

    public int IntItem7
    { get; set; }

    public int IntItem8
    { get; set; }

    public int IntItem9
    { get; set; }

    public int IntItem10
    { get; set; }

    /// <summary>
    /// The date slots hold DateTime.MinValue until they are set.
    /// </summary>
    public DateTime DateItem1
    { get; set; }

    public DateTime DateItem2
    { get; set; }

    public DateTime DateItem3
    { get; set; }

    public bool BoolItem1 { get; set; }

    public bool BoolItem2 { get; set; }

    /// <summary>
    /// The getter returns the same list instance each time, so adding through it changes this
    /// frame; the setter replaces the list and accepts null.
    /// </summary>
    public List<FrameClass> InnerFrameClass
    {
        get { return _innerFrameClass; }
        set { _innerFrameClass = value; }
    }

    /// <summary>
    /// Initialised with the object, so a new frame has an empty child list rather than null.
    /// </summary>
    private List<FrameClass> _innerFrameClass = new List<FrameClass>();

    public FrameClass()
    {

    }

    /// <summary>
    /// Plain integer that defaults to 0; no unit is applied or checked here.
    /// </summary>
    public int UTCOffset
    {
        get;
        set;
    }
}
