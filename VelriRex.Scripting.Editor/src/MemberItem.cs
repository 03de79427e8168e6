using System;

namespace VelriRex.Scripting
{
    /// <summary>
    /// An entry of the editor's completion list: the text shown, the tree node's tag and its type.
    /// Sorted by DisplayText.
    /// </summary>
    public class MemberItem : IComparable<MemberItem>
    {
        public string DisplayText;
        public object Tag;
        public Type Type;

        public int CompareTo(MemberItem other)
        {
            return string.Compare(DisplayText, other == null ? null : other.DisplayText, StringComparison.Ordinal);
        }
    }
}
