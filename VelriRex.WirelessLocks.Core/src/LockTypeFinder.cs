/*
 * Static checks that classify an integer lock type code by matching it against fixed values or
 * ranges, plus one mapping from a lock type to a PanelType value. GetLockPanelType builds on
 * IsNetPanel, and the other checks are independent. No state is kept, so the methods can be called
 * in any order.
 */
using VelriRex.KnownObjects;

namespace VelriRex.WirelessLocks.Core
{
    public class LockTypeFinder
    {
        public static int GetLockPanelType(int lockType)
        {
            // Any code that IsNetPanel rejects, unknown ones included, falls to TCP_ReaderPanel;
            // e.g. 86 gives NetLockPanel, 50 gives TCP_ReaderPanel.
            if (LockTypeFinder.IsNetPanel(lockType))
                return ((int)PanelType.NetLockPanel);
            else
                return ((int)PanelType.TCP_ReaderPanel);
        }

        public static bool IsNetPanel(int lockType)
        {
            if (lockType == 134 || lockType == 86)
                return true;
            return false;
        }

        public static bool IsContiNetPanel(int lockType)
        {
            // 134 is the only accepted code, so every true result here is also true for
            // IsNetPanel.
            if (lockType == 134)
                return true;
            return false;
        }

        

        /// <summary>
        /// 센서 스위치가 달린 잠금장치인지 판단한다.
        /// </summary>
        /// <param name="lockType">HH,CP,CP-DF,WL100EB,WL12EB,NET-PAN,NET-PANW,NET-PANW2</param>
        /// <returns></returns>
        public static bool IsLockHasSensor(int lockType)
        {
            if (lockType == 164 || lockType == 165 || lockType == 134)
                return true;
            return false;
        }

        /// <summary>
        /// 단일Reader PANEL인지 판단한다.
        /// </summary>
        /// <param name="lockType">IP50,NET-PAN,NET-PANW,NET-PANW2,IP12 EB</param>
        /// <returns></returns>
        public static bool IsTwoReaderType(int lockType)
        {
            if (lockType == 134 || lockType == 86 || lockType == 50 || lockType == 178)
                return true;
            return false;
        }

        /// <summary>
        /// Conti 단일Reader PANEL인지 판단한다.
        /// </summary>
        /// <param name="lockType">NET-PAN,NET-PAN EB</param>
        /// <returns></returns>
        public static bool IsContiTwoReaderType(int lockType)
        {
            // Both accepted codes also pass IsTwoReaderType.
            if (lockType == 134 || lockType == 178)
                return true;
            return false;
        }

        public static bool IsArchitekLock(int type)
        {
            // The ranges are inclusive, and && binds tighter than ||, so this reads as three
            // separate ranges; e.g. 170 and 186 give false, 183 gives true.
            return type >= 164 && type <= 169 || type >= 182 && type <= 185 || type >= 192 && type <= 201;
        }

    }
}
