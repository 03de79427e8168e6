/*
 * Keeps input records, each holding a name, a pnlRef, an input number and a list index, in a list
 * that can be searched by list index or by the pnlRef and input-number pair. Both lookups scan the
 * list in order and return the first match.
 */
using System.Collections.Generic;

namespace VelriRex.Configuration
{
    internal class InputObj
    {
        public string inputName;
        public int pnlRef;
        public int inpNo;
        public int listIndex;

        public InputObj(string pInputName, int pPnlRef, int pInpNo, int pListIndex)
        {
            this.inputName = pInputName;
            this.pnlRef = pPnlRef;
            this.inpNo = pInpNo;
            this.listIndex = pListIndex;
        }
    }
    internal class InputList : List<InputObj>
    {
        public InputObj AddInput(string pInputName, int pPnlRef, int pInpNo, int pListIndex)
        {
            InputObj oInput = new InputObj(pInputName, pPnlRef, pInpNo, pListIndex);
            this.Add(oInput);
            return oInput;
        }
        /// <summary>
        /// Matches the listIndex stored in each record, not its position in the list; returns null
        /// if no record matches, or the earliest one if several share the index.
        /// </summary>
        public InputObj Item(int pListIndex)
        {
            foreach (InputObj oInput in this)
            {
                if (oInput.listIndex.Equals(pListIndex))
                {
                    return oInput;
                }
            }
            return null;
        }
        /// <summary>
        /// Both fields must match; returns null when no record has the pair.
        /// </summary>
        public InputObj Item(int pPnlRef, int pInpNo)
        {
            foreach (InputObj oInput in this)
            {
                if (oInput.pnlRef.Equals(pPnlRef) && oInput.inpNo.Equals(pInpNo))
                {
                    return oInput;
                }
            }
            return null;
        }
    }
}
