/*
 * Gathers the byte and integer constants that the panel protocol code shares: address and
 * end-of-message bytes, device-count and timer limits, message data-type codes, alarm function
 * codes, and the subcodes and bit flags carried in card, door, system, reader, input, relay, link
 * and antipassback messages. Codes are unique only within their own group, so the same byte, such
 * as 0x01, means Dco, CardOk or DorByp depending on which message field it was read from. Every
 * member is const, so C# copies its value into each assembly that uses it, and a changed value
 * needs those assemblies rebuilt.
 */
namespace VelriRex.Zenmezo.Miscellaneous
{
    //-----------------------------------------------------
    // Commonly used constants
    public static class ZenmezoConsts
    {
        // User code format
        public const int CrdSize = 10;

        // Destination/Source Addresses
        // <summary> sencode(chrCons_) is total value= +. the byte sent is obtained from
        // the total by substracting off the encode.
        public const byte ChrConst = 48;
        // <summary> byte for EOM
        public const byte EotChr = 10;
        // <summary> byte for sourceAdr
        public const byte HostAddr = 70;
        // <summary> shift1 for sourceAdr. 52 is the embedded value.  The - in the comment is to
        // encode with offset so change 52 to 4
        public const byte HostAsci1 = 52;
        // <summary> shift1 for sourceAdr. 54 -> 6
        public const byte HostAsci2 = 54;
        // <summary> just for sending protocol
        public const byte BroadcastAddr = 0;

        /// <summary>
        /// Fixed limits of 73 relays, 8 readers and 82 inputs; PanelInfo instead takes per-panel
        /// MaxReaders, MaxInputs and MaxRelays from the panel type detail table, with readers
        /// defaulting to 4.
        /// </summary>
        public const int MaxRelays = 73;
        public const int MaxReaders = 8;
        public const int MaxInputs = 82;


        // Windows Custom messages
        // start at WM_USER (1024)
        private const int WmUser = 1024;
        /// <summary>
        /// Evaluates to 1024, the start of the Windows WM_USER range for private window messages; a
        /// further custom message should take the next offset, WmUser + 1, so the two do not
        /// collide.
        /// </summary>
        public const int WinCallbackMsg = WmUser + 0;

        // Timer values
        public const int Wait2Sec = 2000;
        /// <summary>
        /// Like Wait2Sec, these timers count milliseconds: 500 is half a second, BCastWait 100 is a
        /// tenth of a second and RepollTime 3000 is three seconds.
        /// </summary>
        public const int HalfSec = 500;
        public const int BCastWait = 100;
        public const int RepollTime = 3000;

        public const int RepeatAlertTime = 12;

        //Data Type
        public const byte    DtaNOP = 0x00;
        //debug allows host to monitor the communication to debug a panel
        public const byte    Dco = 0x01;
        /// <summary>
        /// GetSta and Sts share 0x02, the value the ZenmezoStatus notes refer to as DataType = Sts;
        /// a C# switch cannot carry case labels for both, because duplicate constant labels do not
        /// compile.
        /// </summary>
        public const byte    GetSta = 0x02, Sts = 0x02;
        //Password
        public const byte    DtaPol = 0x03;
        //Clear Alarm
        public const byte    DtaLoc = 0x04;
        public const byte    DtaAck = 0x05;
        public const byte    DtaCrd = 0x06;
        public const byte    DelCrd = 0x07;
        public const byte    GetCrd = 0x08;
        public const byte    GetAst = 0x09;
        public const byte    DelNdr = 0x0A;
        /// <summary>
        /// DtaLog and DtaSast both equal 0x0B, so a comparison against either constant matches the
        /// same byte.
        /// </summary>
        public const byte    DtaLog = 0x0B;
        public const byte    DtaSast = 0x0B;
        public const byte    DtaHol = 0x0C;
        public const byte    DelHol = 0x0D;
        public const byte    GetHol = 0x0E;
        public const byte    GetAconf = 0x0F;
        public const byte    DelNin = 0x10;
        //AUTO NUMBER
        public const byte    DtaVer = 0x11;
        /// <summary>
        /// Link codes follow the Dta, Del, Get naming with consecutive values 0x12, 0x13, 0x14, as
        /// schedules do with 0x15 to 0x17 and holidays with 0x0C to 0x0E.
        /// </summary>
        public const byte    DtaLnk = 0x12;
        public const byte    DelLnk = 0x13;
        public const byte    GetLnk = 0x14;
        //CALC PARITY
        public const byte    DtaSched = 0x15;
        public const byte    DelSched = 0x16;
        public const byte    GetSched = 0x17;
        public const byte    DtaClk = 0x18;
        public const byte    DtaTelratix = 0x19;
        /// <summary>
        /// GetClk and DtaTelratix both use 0x19, and ReqClk below reuses 0x18 from DtaClk.
        /// </summary>
        public const byte    GetClk = 0x19;
        public const byte    ManLnk = 0x1A;
        //END OF FILE
        public const byte    DtaEfa = 0x1B;
        public const byte    DtaStr = 0x1C;
        public const byte    DelEfa = 0x1D;
        public const byte    GetXac = 0x1E;
        public const byte    GetRxac = 0x1F;
        public const byte    GetNcrd = 0x20;
        public const byte    DtaBra = 0x21;
        public const byte    DtaAst = 0x22;
        public const byte    DelAst = 0x23;
        public const byte    DtaFin = 0x24;
        public const byte    DtaIni = 0x25;
        public const byte    DtaFmt = 0x26;
        public const byte    DelFmt = 0x27;
        public const byte    GetFmt = 0x28;
        public const byte    GetAba = 0x29;
        public const byte    DtaBhs = 0x2A;
        public const byte    DtaDgr = 0x2B;
        public const byte    DtaAccGrp = 0x2C;
        public const byte    DelAccGrp = 0x2D;
        public const byte    GetAccGrp = 0x2E;
        public const byte    DtaFac = 0x2F;
        public const byte    GetFac = 0x30;
        public const byte    DtaDcl = 0x31;
        public const byte    DelMod = 0x32;
        public const byte    GetNdr = 0x33;
        public const byte    GetNin = 0x34;
        public const byte    DtaSta = 0x35;
        /// <summary>
        /// DtaSta and DtaCnf share 0x35, and further down DtaNsi and DtaCrr share 0x3C and DtaNsr
        /// and DtaInt share 0x3D, so each pair is one value under two names.
        /// </summary>
        public const byte    DtaCnf = 0x35;
        public const byte    GetNsi = 0x36;
        public const byte    GetNsr = 0x37;
        public const byte    GetMod = 0x38;
        public const byte    GetId = 0x39;
        public const byte    DtaNdr = 0x3A;
        public const byte    DtaNin = 0x3B;
        public const byte    DtaNsi = 0x3C;
        public const byte    DtaCrr = 0x3C;
        public const byte    DtaNsr = 0x3D;
        public const byte    DtaInt = 0x3D;
        public const byte    DtaMod = 0x3E;
        public const byte    DtaId = 0x3F;
        public const byte    DtaDcrd = 0x40;
        public const byte    DtaYcrd = 0x41;
        public const byte    DtaPrg = 0x42;
        public const byte    DtaMInp = 0x43;
        public const byte    DtaMCat = 0x44;
        public const byte    GetCat = 0x45;
        /// <summary>
        /// GetCat and RecCat are the same byte, 0x45.
        /// </summary>
        public const byte    RecCat = 0x45;
        public const byte    DtaCat = 0x46;
        public const byte    DtaCwm = 0x47;
        public const byte    DtaAlp = 0x48;
        public const byte    DtaEvt = 0x49;
        public const byte    GetEvt = 0x4A;
        public const byte    DelEvt = 0x4B;
        public const byte    GetAlp = 0x4C;
        public const byte    DelAlp = 0x4D;
        public const byte    DtaBCast = 0x4E;
        public const byte    GetCwm = 0x4F;
        /// <summary>
        /// The data-type sequence skips 0x50, the value AlrSys holds in the alarm group, and
        /// resumes at 0x51.
        /// </summary>
        public const byte    DtaCrdx = 0x51;
        public const byte    DtaAlp1 = 0x52;
        public const byte    DtaAlp2 = 0x53;
        public const byte    ManAlp = 0x54;
        public const byte    DtaAlp3 = 0x55;
        /// <summary>
        /// DtaPktAG, 0x56, is the highest data-type code.
        /// </summary>
        public const byte    DtaPktAG = 0x56;

        //Request Function 70 - 90
        public const byte    ReqClk = 0x18;

        //Alarm Function 30 - 50
        //File not found error
        public const byte    AlrTagB = 0x1E;
        /// <summary>
        /// Alarm codes 0x1E to 0x29 are 30 to 41 in decimal and coincide with data-type codes such
        /// as GetXac 0x1E and GetNcrd 0x20, so a byte means an alarm function only when it is read
        /// from an alarm message.
        /// </summary>
        public const byte    AlrTagV = 0x1F;
        public const byte    ReqDld = 0x20;
        public const byte    AlrCrd = 0x21;
        public const byte    AlrDor = 0x22;
        public const byte    AlrInp = 0x23;
        public const byte    AlrLnk = 0x24;
        public const byte    AlrCrq = 0x25;
        public const byte    AlrAst = 0x26;
        public const byte    ReqArq = 0x27;
        public const byte    AlrAlp = 0x28;
        public const byte    AlrCwm = 0x29;
        /// <summary>
        /// The second alarm run starts at 0x46, decimal 70, where AlrPnl, AlrRel and ReqPld take
        /// the same values as DtaCat, DtaCwm and DtaAlp.
        /// </summary>
        public const byte    AlrPnl = 0x46;
        public const byte    AlrRel = 0x47;
        public const byte    ReqPld = 0x48;
        public const byte    AlrSys = 0x50;
        public const byte    AlrPnlData = 0x55;
        /// <summary>
        /// AlrPnlOvf and AlarmShunt in the system group both equal 0x57.
        /// </summary>
        public const byte    AlrPnlOvf = 0x57;


        // Card Function

        //Card Access
        public const byte    CardOk = 0x01;
        /// <summary>
        /// Each Dgr variant is its base code with bit 0x10 set: CardOk 0x01 becomes CardOkDgr 0x11,
        /// CardTout 0x05 becomes 0x15, and CardDisable 0x16 is CardEnable 0x06 plus 0x10 in the
        /// same way.
        /// </summary>
        public const byte    CardOkDgr = 0x11;
        public const byte    CardIn = 0x02;
        public const byte    CardInDgr = 0x12;
        public const byte    CardTin = 0x03;
        public const byte    CardTinDgr = 0x13;
        public const byte    CardOut = 0x04;
        public const byte    CardOutDgr = 0x14;
        public const byte    CardTout = 0x05;
        public const byte    CardToutDgr = 0x15;
        public const byte    CardEnable = 0x06;
        public const byte    CardDisable = 0x16;

        // Card Processing
        public const byte    CardDur = 0x08;

        // Reject
        public const byte    CardVoid = 0x10;
        /// <summary>
        /// Reject codes step by 0x10 from CardVoid 0x10 to CardTwo 0xC0; from CardTO on they are
        /// written in decimal and leave that step, since 200 is 0xC8, 208 is 0xD0 and 241 to 243
        /// are 0xF1 to 0xF3.
        /// </summary>
        public const byte    CardSched = 0x20;
        public const byte    CardFac = 0x30;
        public const byte    CardAclv = 0x40;
        public const byte    CardCyph = 0x50;
        public const byte    CardApb = 0x60;
        public const byte    CardIss = 0x70;
        public const byte    CardExo = 0x80;
        public const byte    CardIno = 0x90;
        public const byte    CardSchedo = 0xA0;
        public const byte    CardIto = 0xB0;
        public const byte    CardTwo = 0xC0;
        public const byte    CardTO = 200;
        public const byte    CarDtag = 208;
        public const byte    CarDtagVal = 209;
        public const byte    CardCat = 216;
        public const byte    CardDap = 224;
        public const byte    CardNPer = 240;
        public const byte    CardCato = 241;
        public const byte    CardNap = 242;
        public const byte    CardPIV = 243;

        /// <summary>
        /// PIV reader codes 0x0A to 0x0C lie between the accept codes, which end at 0x09, and the
        /// first reject code, 0x10.
        /// </summary>
        public const byte    CardRdPIV = 0x0A;
        public const byte    CardRdPIVI = 0x0B;
        public const byte    CardRdPIV200 = 0x0C;

        public const byte    CardUnlock = 0x07;
        public const byte    CardLock = 0x09;

        //Door Function

        public const byte    DorByp = 0x01;
        /// <summary>
        /// Most door codes are single bits, but DorClose 0x04 and DorOpen 0x05 differ only in the
        /// lowest bit, and DorRusOn 0x90 equals DorRusOff 0x80 combined with DornFree 0x10, so a
        /// bit test cannot tell them apart where an equality test can.
        /// </summary>
        public const byte    DorIntrud = 0x02;
        public const byte    DorClose = 0x04;
        public const byte    DorOpen = 0x05;
        public const byte    DorFree = 0x08;
        public const byte    DornFree = 0x10;
        public const byte    DorLong = 0x20;
        public const byte    DorPin = 0x40;
        public const byte    DorRusOff = 0x80;
        public const byte    DorRusOn = 0x90;
        /// <summary>
        /// Manual door commands fill 0xF2 to 0xF9 with no gap, from DorManDis at the bottom to
        /// DorManClo at the top.
        /// </summary>
        public const byte    DorManOpn = 0xF8;
        public const byte    DorManClo = 0xF9;
        public const byte    DorManODis = 0xF7;
        public const byte    DorManCDis = 0xF6;
        public const byte    DorManOEna = 0xF5;
        public const byte    DorManCEna = 0xF4;
        public const byte    DorManEna = 0xF3;
        public const byte    DorManDis = 0xF2;


        // System Function

        public const byte    SysPnlFail = 0x00;
        /// <summary>
        /// SysPnlFail to SysAPBALock take the same values as ZenmezoXPanel, PnlFail 0x00 through
        /// ManualLock 0x07, whereas ZenmezoXPnlStatus numbers PnlFail 0x01 and ACOff 0x02, so
        /// values from those two enums are not interchangeable.
        /// </summary>
        public const byte    SysACOff = 0x01;
        public const byte    SysACOn = 0x02;
        public const byte    SysLastOut = 0x04;
        public const byte    SysFirstIn = 0x05;
        public const byte    SysSchedLock = 0x06;
        public const byte    SysAPBALock = 0x07;
        public const byte    SysBatAbnorm = 0x08;
        public const byte    SysBatNorm = 0x09;
        public const byte    SysCrd = 0x0a;
        public const byte    SysSched = 0x0b;
        public const byte    SysAccGrp = 0x0c;
        public const byte    SysHol = 0x0d;
        public const byte    SysIni = 0x0e;
        public const byte    SysPwd = 0x0f;
        public const byte    SysOfl = 0x10;
        public const byte    SysSofl = 0x11;
        public const byte    SysOnl = 0x12;
        public const byte    SysDdr = 0x13;
        public const byte    SysFdr = 0x14;
        public const byte    SysDdf = 0x15;
        public const byte    SysFdf = 0x16;
        public const byte    SysDst = 0x17;
        public const byte    SysDab = 0x18;
        public const byte    SysDcn = 0x19;
        public const byte    SysFnf = 0x1A;
        public const byte    SysDcm = 0x1B;
        public const byte    SysFcn = 0x1C;
        /// <summary>
        /// The l-suffixed codes 0x1D to 0x20 pair with SysCrd, SysSched, SysAccGrp and SysHol at
        /// 0x0a to 0x0d, each 0x13 higher.
        /// </summary>
        public const byte    SysCrdl = 0x1D;
        public const byte    SysSchedl = 0x1E;
        public const byte    SysAccGrpl = 0x1F;
        public const byte    SysHoll = 0x20;
        public const byte    SysFcm = 0x21;
        public const byte    SysFab = 0x22;
        public const byte    SysFst = 0x23;
        /// <summary>
        /// 0x24 is not assigned; the sequence jumps from SysFst 0x23 to SysThreatLevel 0x25.
        /// </summary>
        public const byte    SysThreatLevel = 0x25;
        public const byte    SysAreaLock = 0x26;
        /// <summary>
        /// Download codes SysDLCrd to SysDLCat run without gaps from 0x27 to 0x31.
        /// </summary>
        public const byte    SysDLCrd = 0x27;
        public const byte    SysDLRdr = 0x28;
        public const byte    SysDLInp = 0x29;
        public const byte    SysDLRel = 0x2A;
        public const byte    SysDLAG = 0x2B;
        public const byte    SysDLHol = 0x2C;
        public const byte    SysDLSched = 0x2D;
        public const byte    SysDLLnk = 0x2E;
        public const byte    SysDLFmt = 0x2F;
        public const byte    SysDLFac = 0x30;
        public const byte    SysDLCat = 0x31;
        public const byte    SysComRestore = 0x32;
        public const byte    SysComFail = 0x33;
        public const byte    SysShut = 0x34;
        public const byte    SysStart = 0x35;
        public const byte    AlarmShunt = 0x57;

        //Reader Status Flags
        public const byte IntAct = 0x01;
        /// <summary>
        /// Reader flags are separate bits that can be combined: IntAct | DelAlr gives 0x05, and a
        /// test with &amp; NoDisp isolates 0x02.
        /// </summary>
        public const byte NoDisp = 0x02;
        public const byte DelAlr = 0x04;

        //Input Status Flags
        public const byte InpEnable = 0x01;
        public const byte InpOpen = 0x02;
        public const byte InphiPri1 = 0x04;
        /// <summary>
        /// The four input status flags each take one bit of the low nibble; both priority bits
        /// together give 0x0C.
        /// </summary>
        public const byte InphiPri2 = 0x08;

        //Input Function Flags
        public const byte InpConRelay = 0x01;
        public const byte InpSuper = 0x02;
        public const byte InpNoXact = 0x04;
        /// <summary>
        /// Input function flags skip 0x08, so InpFireCutout is the fifth bit, 0x10.
        /// </summary>
        public const byte InpFireCutout = 0x10;

        //Relay Status Flags
        public const byte RelXact = 0x01;
        public const byte RelhiPri = 0x02;
        public const byte RelEnable = 0x04;
        /// <summary>
        /// Relay flags occupy bits 0x01 through 0x08, so a status with all four set is 0x0F.
        /// </summary>
        public const byte RelNormOn = 0x08;

        //Link Function Flags
        public const byte LnkEnable = 0x01;
        public const byte LnkDialup = 0x02;

        //APB Status
        public const byte ApbIn = 0x00;
        public const byte ApbOut = 0x01;
        /// <summary>
        /// ApbIn is 0x00, so a bit test cannot detect it and only an equality test can; 0x02 is
        /// left unassigned below ApbNone 0x04.
        /// </summary>
        public const byte ApbNone = 0x04;
    }
}
