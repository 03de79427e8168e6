namespace VelriRex.SystemSettings
{
    /// <summary>
    /// What a threat-level menu tool carries in its Tag: the level, its description and whether a
    /// click activates (true) or deactivates it.
    /// </summary>
    public class TagClass
    {
        public TagClass(int tagNo, string tagDesc, bool isActivate)
        {
            TagNo = tagNo;
            TagDesc = tagDesc;
            IsActivate = isActivate;
        }

        public int TagNo { get; private set; }
        public string TagDesc { get; private set; }
        public bool IsActivate { get; set; }
    }
}
