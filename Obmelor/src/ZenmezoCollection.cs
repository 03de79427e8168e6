/*
 * Maps integer keys to IZenmezoRemoting instances; as with any Dictionary, Add throws on a
 * duplicate key.
 */
using System.Collections.Generic;
using VelriRex.Zenmezo.Remoting;

public class ZenmezoCollection : Dictionary<int, IZenmezoRemoting>
{
    /// <summary>
    /// Hashtables collection
    /// </summary>
    public ZenmezoCollection()
    {
    }
}
