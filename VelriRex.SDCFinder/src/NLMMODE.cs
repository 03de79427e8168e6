/*
 * Integer mode codes that device Mode values are compared against.
 */
namespace VelriRex.SDCFinder
{
    enum NLMMODE
    {
        None = 0,
        Legacy = 1,
        ModeA = 2,
        ModeB = 3
    }
}
