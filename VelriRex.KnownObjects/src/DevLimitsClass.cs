using System;

namespace VelriRex.KnownObjects
{
    // An object of this class is used to store information about the device limit values
    // it is created in DataAccess.DataAccessControl.GetDevLimits and passed to the client through .net remoting this is why we need the serializable attribute
    [Serializable]
    [System.CLSCompliant(true)]
    public class DevLimitsClass
    {

       public int ID { get; set; }

        /// <summary>
        /// Generation 1 and the maximums of 82 apply only when the creator leaves them unset.
        /// Nothing checks that values are positive or that MaxPhysical stays within MaxDevice.
        /// </summary>
        private int generation = 1;
        public int Generation
        {
                get
                {
                    return generation;
                }

                set
                {
                    generation = value;
                }
        }

        private int maxDevice = 82;
        public int MaxDevice
        {
                get
                {
                    return maxDevice;
                }

                set
                {
                    maxDevice = value;
                }
        }

        private int maxPhysical = 82;
        public int MaxPhysical
        {
                get
                {
                    return maxPhysical;
                }

                set
                {
                    maxPhysical = value;
                }
        }
    }
}
