using System.Runtime.InteropServices;

namespace VelriRex.RentaRen
{
    /// <summary>
    /// C# wrapper for Hasp service calls
    /// 
    /// This is a C# wrapper for the hasp API. Since all API functions return just
    /// an error code values that are returned, come back in the output parameters
    /// p1..p4 depending on the function called.
    /// See Hasp Help/ServiceRef/Service Reference => Hasp4 Functions.
    /// </summary>
    public static class HaspAPIWrapper
    {
        /// <summary>
        /// Service codes passed as the first argument to CallHasp.
        /// </summary>
        public const int IS_HASP = 1;
        public const int GET_ID_NUM = 6;
        public const int READ_MEMO = 3;

        [DllImport("haspms32.dll", EntryPoint = "hasp")]
        private static extern void hasp(
            // Hasp service code. See *.chm.
            int Service,
            // Key vendor's seed code.
            int SeedCode,
            // Parallel port number:
            //  0 -- find HASP on any LPT port
            //  1 -- find HASP on LPT1
            //  2 -- find HASP on LPT2
            //  3 -- find HASP on LPT3
            int LptNum,
            // Service specific arguments, 32 bits each.
            // See Service Reference in the help file.
            int Pass1, int Pass2,
            // Service results, 32 bits each.
            // See Service Reference in the help file.
            // Zeros if the service fails; non-zero value indicates seccess.
            out int p1, out int p2, out int p3, out int p4);


        public static bool CallHasp(
            // Hasp service code. See *.chm.
            int Service,
            // Key vendor's seed code.
            int SeedCode,
            // Parallel port number:
            //  0 -- find HASP on any LPT port
            //  1 -- find HASP on LPT1
            //  2 -- find HASP on LPT2
            //  3 -- find HASP on LPT3
            int LptNum,
            // Service specific arguments, 32 bits each.
            // See Service Reference in the help file.
            int Pass1, int Pass2,
            // Service results, 32 bits each.
            // See Service Reference in the help file.
            // Zeros if the service fails; non-zero value indicates seccess.
            out int p1, out int p2, out int p3, out int p4)
        {
            // Do the job.
            try
            {
                hasp(
                    /* int   */     Service,
                    /* int   */     SeedCode,
                    /* int   */     LptNum,
                    /* int   */     Pass1,
                    /* int   */     Pass2,
                    /* out int */   out p1,
                    /* out int */   out p2,
                    /* out int */   out p3,
                    /* out int */   out p4);
                // True only means the native call returned without throwing, for example when the
                // DLL loaded. Whether the key service itself succeeded must be read from p1 to p4.
                return true;
            }
            catch
            {
                // If the DLL is missing or the call throws, all outputs are zeroed. That matches
                // the "zeros if the service fails" rule, so callers see a failed service.
                p1 = p2 = p3 = p4 = 0;
                return false;
            }
        }


    }
}
