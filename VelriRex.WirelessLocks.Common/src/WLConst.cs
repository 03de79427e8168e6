/*
 * Byte constants naming numeric event and command codes, so every value lies between 0 and 255.
 * Codes are grouped by prefix, but the groups interleave: card codes run from 0 to 27 with lock
 * codes filling 23–25. A few names share one value, so comparisons cannot tell those names apart.
 */
namespace VelriRex.WirelessLocks.Common
{
    public static class WLConst
    {
        public const byte CardVoid = 0;
        public const byte CardOk = 1;
        public const byte CardIn = 2;
        public const byte CardOut = 3;
        public const byte CardTIn = 4;
        public const byte CardTOut = 5;
        public const byte CardOutOvr = 6;
        public const byte CardInOvr = 7;
        public const byte CardTzOvr = 8;
        public const byte CardDur = 9;
        public const byte CardTz = 10;
        public const byte CardFac = 11;
        public const byte CardAG = 12;
        public const byte CardPin = 13;
        public const byte CardApb = 14;
        public const byte CardIssue = 15;
        public const byte CardCat = 16;
        public const byte Card2Man = 17;
        public const byte CardVDgr = 18;
        /// <summary>
        /// Value 19 has no name, so the card run skips from 18 to 20.
        /// </summary>
        public const byte CardNDis = 20;
        public const byte CardNArm = 21;
        public const byte CardUnl = 26;
        public const byte CardLck = 27;
        /// <summary>
        /// CardLockout sits at 51, just past the 41–50 lock run, not beside the other card codes.
        /// </summary>
        public const byte CardLockout = 51;

        /// <summary>
        /// These fill the holes left in the card sequence at 23–25, and 28 sits between CardLck and
        /// LockOfl.
        /// </summary>
        public const byte LockDst = 23;
        public const byte LockDfl = 24;
        public const byte LockDcn = 25;
        public const byte LockDcm = 28;

        public const byte LockOfl = 29;

        public const byte LockFnf = 31;
        public const byte LockFst = 32;
        public const byte LockFcm = 33;
        public const byte LockFfl = 34;
        public const byte LockFfN = 35;
        public const byte LockFfS = 36;
        public const byte LockFNt = 37;
        public const byte LockFiv = 38;
        /// <summary>
        /// The numbers 40 and 50 are the same ones that CleanUpCommands matches when removing
        /// queued commands by change type.
        /// </summary>
        public const byte LockAdd = 40;

        public const byte LockDBadge = 41;
        public const byte LockDTSch = 42;
        public const byte LockDRdr = 43;
        public const byte LockDRly = 44;
        public const byte LockDBgFt = 45;
        public const byte LockDCatg = 46;
        public const byte LockDFCode = 47;
        public const byte LockDHDay = 48;
        public const byte LockDAg = 49;
        /// <summary>
        /// LockDAst, LockDAcm and LockDAfl all equal 50, so no more than one of them can appear as
        /// a case label in the same switch.
        /// </summary>
        public const byte LockDAst = 50;
        public const byte LockDAcm = 50;
        public const byte LockDAfl = 50;
        /// <summary>
        /// Values 100 through 128 are contiguous; 129 has no name.
        /// </summary>
        public const byte DorDwn = 100;
        public const byte DorBatL = 101;
        public const byte DorBatF = 102;
        public const byte DorDwnB = 103;
        public const byte DorFDwn = 104;
        public const byte DorStart = 105;
        public const byte DorFaS = 106;
        public const byte DorFaE = 107;
        public const byte DorCatHi = 108;
        public const byte DorCatLo = 109;
        public const byte DorLckDwn = 110;
        public const byte DorLckRest = 111;
        public const byte System = 112;
        public const byte BadgeOvf = 113;
        public const byte DorBypass = 114;
        public const byte DorForced = 115;
        public const byte DorClosed = 116;
        public const byte DorOTL = 117;
        public const byte RelOff = 118;
        public const byte RelOn = 119;
        public const byte KpdStuck = 120;
        public const byte DorCode = 121;
        public const byte AreaDeact = 122;
        public const byte AreaAct = 123;
        public const byte DorBypEnrol = 124;
        public const byte DorBypRem = 125;
        public const byte ACPwrOff = 126;
        public const byte ACPwrOn = 127;
        public const byte BatOk = 128;
        /// <summary>
        /// MRelOff shares 130 with DorManOpSu below, so an equality test on 130 matches both names.
        /// </summary>
        public const byte MRelOff = 130;
        public const byte MRelOn = 131;
        public const byte MRelHold = 132;
        public const byte LockSrStr = 200;
        public const byte LockSrStp = 201;
        public const byte LockSrRStr = 202;

        /// <summary>
        /// Declared in descending order, from 252 down to 242, with 253 set apart below.
        /// </summary>
        public const byte DorManOHldDis = 252;
        public const byte DorManOHldEna = 251;
        public const byte DorManOHld = 250;
        public const byte DorManClo = 249;
        public const byte DorManOpn = 248;
        public const byte DorManODis = 247;
        public const byte DorManCDis = 246;
        public const byte DorManOEna = 245;
        public const byte DorManCEna = 244;
        public const byte DorManEna = 243;
        public const byte DorManDis = 242;

        public const byte DorManOpFa = 253;
        public const byte DorManOpSu = 130;
        /// <summary>
        /// 133–136 continue the run above the 130–132 relay codes.
        /// </summary>
        public const byte DorPrivStart = 133;
        public const byte DorPrivEnd = 134;

        public const byte BoldLDStart = 135;
        public const byte BoldLDEnd = 136;

        //System Commands
        public const byte SysAreaLock = 203;
        /// <summary>
        /// SysAreaLock is 203, so the system group continues directly after the 200–202 lock codes.
        /// </summary>
        public const byte SysAreaUnlock = 204;

        /// <summary>
        /// These pairs are not adjacent: 205 pairs with 208, while 209 and 210 sit next to each
        /// other.
        /// </summary>
        public const byte GWNotResponding = 205;
        public const byte SysTLActivate = 206;
        public const byte SysTLDeActivate = 207;
        public const byte GWNowResponding = 208;

        public const byte ExNotResponding = 209;
        public const byte ExNowResponding = 210;

        /// <summary>
        /// 211 and 212 are the highest codes below the 242–253 block.
        /// </summary>
        public const byte SysFirstInLock = 211;
        public const byte SysFirstInUnlock = 212;
    }
}
