/*
 * Immutable holder of a date-range choice: a flag saying whether a range was selected, plus its
 * start and end as unparsed strings.
 */
using System.Linq;

namespace VelriRex.KnownObjects
{
    public class DateSelection
    {
        public DateSelection(bool selected, string from, string to)
        {
            Selected = selected;
            DateFrom = from;
            DateTo = to;
        }

        public bool Selected { get; private set; }
        public string DateFrom { get; private set; }
        public string DateTo { get; private set; }
    }
}
