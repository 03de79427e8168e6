/*
 * Exposes named resource entries (strings, bitmaps and icons) as static read-only properties that
 * other code reads by name. Each getter passes its own literal key and the shared resourceCulture
 * value to the shared ResourceManager, so every read is a fresh lookup and nothing is kept in a
 * field here. String getters call GetString. Image getters call GetObject and cast the returned
 * object to Bitmap or Icon. Choosing a culture, falling back to parent cultures and the neutral
 * set, and loading resource sets are left to ResourceManager.
 */
namespace VelriRex.Languages.Properties {
    internal partial class Resources {
        /// <summary>
        /// In each string getter the key literal is spelled exactly like the property name.
        /// Renaming only the property leaves the lookup unchanged. Editing only the literal makes
        /// the getter look for a different entry, and it returns null when no resource set holds
        /// that name.
        /// </summary>
        internal static string FindUsagesView_TotalAccGroups {
            get {
                // GetString with a culture argument uses the current thread's UI culture when
                // resourceCulture is null. If the key is missing for, say, de-AT, the lookup tries
                // de and then the neutral resources, and returns null only when none of them has
                // it. If the stored value is not a string it throws InvalidOperationException
                // instead of returning text.
                return ResourceManager.GetString("FindUsagesView_TotalAccGroups", resourceCulture);
            }
        }
        /// <summary>
        /// This key and its two neighbours differ in more than case, so each is its own entry.
        /// Lookup is case-sensitive unless the manager's IgnoreCase is turned on, so a caller
        /// passing a differently cased literal straight to ResourceManager would miss.
        /// </summary>
        internal static string FindUsagesView_TotalAGBlocks {
            get {
                return ResourceManager.GetString("FindUsagesView_TotalAGBlocks", resourceCulture);
            }
        }
        /// <summary>
        /// Each read repeats the lookup through ResourceManager, so a culture change between two
        /// reads of this property can return two different translations of the same entry.
        /// </summary>
        internal static string FindUsagesView_TotalBadges {
            get {
                return ResourceManager.GetString("FindUsagesView_TotalBadges", resourceCulture);
            }
        }
        /// <summary>
        /// This top-level key and the prefixed FirmwareDownload key further down are separate
        /// entries. Editing the text stored under one leaves the other unchanged.
        /// </summary>
        internal static string Firmware_Download_Complete {
            get {
                return ResourceManager.GetString("Firmware_Download_Complete", resourceCulture);
            }
        }
        /// <summary>
        /// GetObject returns the stored object, or null when no resource set checked for the
        /// culture has an entry named Flag. Casting null to Bitmap succeeds, so a missing image
        /// reaches the caller as null rather than as an exception here.
        /// </summary>
        internal static global::System.Drawing.Bitmap Flag {
            get {
                object obj = ResourceManager.GetObject("Flag", resourceCulture);
                // The explicit cast throws InvalidCastException here when the stored entry is not
                // a Bitmap. The failure then shows up at this getter, not later in the caller's
                // drawing code.
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        /// <summary>
        /// Lower-case image keys such as focus_d_u have to be kept in exactly this case. Under the
        /// default case-sensitive lookup, "Focus_d_u" would miss, and this getter would return
        /// null.
        /// </summary>
        internal static global::System.Drawing.Bitmap focus_d_u {
            get {
                object obj = ResourceManager.GetObject("focus_d_u", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        /// <summary>
        /// This key differs from focus_d_u by a single character. The two are independent entries,
        /// and changing the literal of one cannot redirect the other.
        /// </summary>
        internal static global::System.Drawing.Bitmap focus_n_u {
            get {
                object obj = ResourceManager.GetObject("focus_n_u", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        /// <summary>
        /// Image getters also pass resourceCulture. A culture-specific resource set that holds its
        /// own focusfar entry therefore replaces the neutral image for that culture, and other
        /// cultures fall back to the neutral one.
        /// </summary>
        internal static global::System.Drawing.Bitmap focusfar {
            get {
                object obj = ResourceManager.GetObject("focusfar", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        /// <summary>
        /// Same pattern as focusfar. The returned object comes straight from GetObject and is only
        /// cast, never checked, so a null result must be handled by whoever draws it.
        /// </summary>
        internal static global::System.Drawing.Bitmap focusnear {
            get {
                object obj = ResourceManager.GetObject("focusnear", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        /// <summary>
        /// If Folder is absent from every set consulted, this returns null. A caller that assigns
        /// it to a control's image gets no picture instead of an exception from this getter.
        /// </summary>
        internal static global::System.Drawing.Bitmap Folder {
            get {
                object obj = ResourceManager.GetObject("Folder", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        /// <summary>
        /// An all-capitals key like FORCED_OPEN is looked up with exactly that casing. A
        /// lower-cased spelling of it does not name this entry unless IgnoreCase is enabled on the
        /// manager.
        /// </summary>
        internal static string FORCED_OPEN {
            get {
                return ResourceManager.GetString("FORCED_OPEN", resourceCulture);
            }
        }
        /// <summary>
        /// The text is returned as stored for the chosen culture. Anything that formats it with
        /// arguments depends on the placeholders present in every culture's copy of this entry.
        /// </summary>
        internal static string Format_FmtLength {
            get {
                return ResourceManager.GetString("Format_FmtLength", resourceCulture);
            }
        }
        /// <summary>
        /// Language-name strings are themselves localized through resourceCulture. With it-IT as
        /// the culture, French_France returns the it-IT text if that set defines it, else the it
        /// text, else the neutral text.
        /// </summary>
        internal static string French_France {
            get {
                return ResourceManager.GetString("French_France", resourceCulture);
            }
        }
        /// <summary>
        /// Full_Server, FullControl and FullControlWithChange are three distinct image keys. The
        /// underscore in Full_Server is part of the key, so "FullServer" would not find this entry.
        /// </summary>
        internal static global::System.Drawing.Bitmap Full_Server {
            get {
                object obj = ResourceManager.GetObject("Full_Server", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        /// <summary>
        /// Returns null when no set holds FullControl. A non-Bitmap entry under this name makes the
        /// cast throw InvalidCastException.
        /// </summary>
        internal static global::System.Drawing.Bitmap FullControl {
            get {
                object obj = ResourceManager.GetObject("FullControl", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        /// <summary>
        /// Separate from FullControl above even though the names share a prefix. Resource lookup
        /// matches whole keys, not prefixes.
        /// </summary>
        internal static global::System.Drawing.Bitmap FullControlWithChange {
            get {
                object obj = ResourceManager.GetObject("FullControlWithChange", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        /// <summary>
        /// Grid follows the same GetObject-then-cast pattern. Its result is null when the entry is
        /// missing and an InvalidCastException when the entry has another type.
        /// </summary>
        internal static global::System.Drawing.Bitmap Grid {
            get {
                object obj = ResourceManager.GetObject("Grid", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        /// <summary>
        /// Looked up by this whole literal. The view and event parts of the name are not parsed or
        /// combined by ResourceManager.
        /// </summary>
        internal static string GridView_Event_Acknowledge {
            get {
                return ResourceManager.GetString("GridView_Event_Acknowledge", resourceCulture);
            }
        }
        /// <summary>
        /// A missing entry yields null, so a caller that uses this as a window title shows an empty
        /// title rather than failing.
        /// </summary>
        internal static string GuardStationView_Title {
            get {
                return ResourceManager.GetString("GuardStationView_Title", resourceCulture);
            }
        }
        /// <summary>
        /// GUI_APP_TITLE and Gui_AutoCreate_Message differ in the casing of their prefix. Because
        /// each key is used exactly as written, the two casings do not have to agree.
        /// </summary>
        internal static string GUI_APP_TITLE {
            get {
                return ResourceManager.GetString("GUI_APP_TITLE", resourceCulture);
            }
        }
        /// <summary>
        /// Independent of GUI_APP_TITLE above. Adding or removing either entry from a culture's
        /// resources does not affect the other's lookup.
        /// </summary>
        internal static string Gui_AutoCreate_Message {
            get {
                return ResourceManager.GetString("Gui_AutoCreate_Message", resourceCulture);
            }
        }
        /// <summary>
        /// The prefixed string getters that start here all pass their property name as the key.
        /// They differ only in that literal, so each one can be changed on its own.
        /// </summary>
        internal static string Zenmezo_AgBlks {
            get {
                return ResourceManager.GetString("Zenmezo_AgBlks", resourceCulture);
            }
        }
        /// <summary>
        /// The Alert keys in this group are separate entries. A culture that defines only some of
        /// them returns its own text for those and the neutral text, or null, for the rest.
        /// </summary>
        internal static string Zenmezo_AlertALP {
            get {
                return ResourceManager.GetString("Zenmezo_AlertALP", resourceCulture);
            }
        }
        internal static string Zenmezo_AlertCat {
            get {
                return ResourceManager.GetString("Zenmezo_AlertCat", resourceCulture);
            }
        }
        /// <summary>
        /// Uses the same culture fallback as every other getter. A missing culture-specific copy
        /// quietly returns the neutral string, and nothing marks that a fallback took place.
        /// </summary>
        internal static string Zenmezo_AlertCrd {
            get {
                return ResourceManager.GetString("Zenmezo_AlertCrd", resourceCulture);
            }
        }
        internal static string Zenmezo_AlertDoor {
            get {
                return ResourceManager.GetString("Zenmezo_AlertDoor", resourceCulture);
            }
        }
        internal static string Zenmezo_AlertInp {
            get {
                return ResourceManager.GetString("Zenmezo_AlertInp", resourceCulture);
            }
        }
        internal static string Zenmezo_AlertLnk {
            get {
                return ResourceManager.GetString("Zenmezo_AlertLnk", resourceCulture);
            }
        }
        internal static string Zenmezo_AlertPnl {
            get {
                return ResourceManager.GetString("Zenmezo_AlertPnl", resourceCulture);
            }
        }
        internal static string Zenmezo_AlertRdr {
            get {
                return ResourceManager.GetString("Zenmezo_AlertRdr", resourceCulture);
            }
        }
        internal static string Zenmezo_AlertRel {
            get {
                return ResourceManager.GetString("Zenmezo_AlertRel", resourceCulture);
            }
        }
        internal static string Zenmezo_AlertSys {
            get {
                return ResourceManager.GetString("Zenmezo_AlertSys", resourceCulture);
            }
        }
        internal static string Zenmezo_Alp {
            get {
                return ResourceManager.GetString("Zenmezo_Alp", resourceCulture);
            }
        }
        /// <summary>
        /// AreaCountDwn and AreaCountUp are two entries. The abbreviation in Dwn is part of the key
        /// and has to be reproduced exactly for the lookup to match.
        /// </summary>
        internal static string Zenmezo_AreaCountDwn {
            get {
                return ResourceManager.GetString("Zenmezo_AreaCountDwn", resourceCulture);
            }
        }
        internal static string Zenmezo_AreaCountUp {
            get {
                return ResourceManager.GetString("Zenmezo_AreaCountUp", resourceCulture);
            }
        }
        /// <summary>
        /// This key and AreaUnlockByOperator below are looked up independently. Their
        /// near-identical names do not link their texts in any way.
        /// </summary>
        internal static string Zenmezo_AreaLockByOperator {
            get {
                return ResourceManager.GetString("Zenmezo_AreaLockByOperator", resourceCulture);
            }
        }
        internal static string Zenmezo_AreaOccupied {
            get {
                return ResourceManager.GetString("Zenmezo_AreaOccupied", resourceCulture);
            }
        }
        internal static string Zenmezo_AreaUnlockByOperator {
            get {
                return ResourceManager.GetString("Zenmezo_AreaUnlockByOperator", resourceCulture);
            }
        }
        internal static string Zenmezo_AreaVacant {
            get {
                return ResourceManager.GetString("Zenmezo_AreaVacant", resourceCulture);
            }
        }
        /// <summary>
        /// CardCnt is matched with its abbreviation as written. ResourceManager does no expansion
        /// or normalisation of keys.
        /// </summary>
        internal static string Zenmezo_CardCnt {
            get {
                return ResourceManager.GetString("Zenmezo_CardCnt", resourceCulture);
            }
        }
        internal static string Zenmezo_Cat {
            get {
                return ResourceManager.GetString("Zenmezo_Cat", resourceCulture);
            }
        }
        internal static string Zenmezo_CCTAG {
            get {
                return ResourceManager.GetString("Zenmezo_CCTAG", resourceCulture);
            }
        }
        /// <summary>
        /// This key uses an upper-case ZENMEZO_ prefix while its neighbours use Zenmezo_. With
        /// case-sensitive lookup the two spellings name different entries.
        /// </summary>
        internal static string ZENMEZO_Change_Security_Type_Require_ZENMEZO_Restart {
            get {
                return ResourceManager.GetString("ZENMEZO_Change_Security_Type_Require_ZENMEZO_Restart", resourceCulture);
            }
        }
        /// <summary>
        /// Returns whatever text the chosen culture holds under this exact key, and null if no set
        /// in the fallback chain defines it.
        /// </summary>
        internal static string Zenmezo_ComServer {
            get {
                return ResourceManager.GetString("Zenmezo_ComServer", resourceCulture);
            }
        }
        internal static string Zenmezo_DataDownload {
            get {
                return ResourceManager.GetString("Zenmezo_DataDownload", resourceCulture);
            }
        }
        /// <summary>
        /// The Err keys that follow are independent entries. Each getter is a separate lookup, so
        /// reading several of them in a row performs several lookups.
        /// </summary>
        internal static string Zenmezo_ErrAccGrp {
            get {
                return ResourceManager.GetString("Zenmezo_ErrAccGrp", resourceCulture);
            }
        }
        internal static string Zenmezo_ErrAG {
            get {
                return ResourceManager.GetString("Zenmezo_ErrAG", resourceCulture);
            }
        }
        internal static string Zenmezo_ErrALP {
            get {
                return ResourceManager.GetString("Zenmezo_ErrALP", resourceCulture);
            }
        }
        internal static string Zenmezo_ErrAlpCategory {
            get {
                return ResourceManager.GetString("Zenmezo_ErrAlpCategory", resourceCulture);
            }
        }
        /// <summary>
        /// ErrALPEvent and ErrAlpCategory use different casing for the same letters. Under
        /// case-sensitive lookup both spellings must match their stored keys exactly.
        /// </summary>
        internal static string Zenmezo_ErrALPEvent {
            get {
                return ResourceManager.GetString("Zenmezo_ErrALPEvent", resourceCulture);
            }
        }
        internal static string Zenmezo_ErrAlpReader {
            get {
                return ResourceManager.GetString("Zenmezo_ErrAlpReader", resourceCulture);
            }
        }
        internal static string Zenmezo_ErrBadge {
            get {
                return ResourceManager.GetString("Zenmezo_ErrBadge", resourceCulture);
            }
        }
        internal static string Zenmezo_ErrCategory {
            get {
                return ResourceManager.GetString("Zenmezo_ErrCategory", resourceCulture);
            }
        }
        internal static string Zenmezo_ErrElev {
            get {
                return ResourceManager.GetString("Zenmezo_ErrElev", resourceCulture);
            }
        }
        internal static string Zenmezo_ErrFac {
            get {
                return ResourceManager.GetString("Zenmezo_ErrFac", resourceCulture);
            }
        }
        internal static string Zenmezo_ErrFirmware {
            get {
                return ResourceManager.GetString("Zenmezo_ErrFirmware", resourceCulture);
            }
        }
        internal static string Zenmezo_ErrFmt {
            get {
                return ResourceManager.GetString("Zenmezo_ErrFmt", resourceCulture);
            }
        }
        internal static string Zenmezo_ErrHoliday {
            get {
                return ResourceManager.GetString("Zenmezo_ErrHoliday", resourceCulture);
            }
        }
        /// <summary>
        /// ErrINI keeps its upper-case suffix in the key. Lookup with a different case only
        /// succeeds if IgnoreCase is enabled on the manager.
        /// </summary>
        internal static string Zenmezo_ErrINI {
            get {
                return ResourceManager.GetString("Zenmezo_ErrINI", resourceCulture);
            }
        }
        internal static string Zenmezo_ErrInput {
            get {
                return ResourceManager.GetString("Zenmezo_ErrInput", resourceCulture);
            }
        }
        internal static string Zenmezo_ErrLink {
            get {
                return ResourceManager.GetString("Zenmezo_ErrLink", resourceCulture);
            }
        }
        internal static string Zenmezo_ErrPanel {
            get {
                return ResourceManager.GetString("Zenmezo_ErrPanel", resourceCulture);
            }
        }
        internal static string Zenmezo_ErrPhone {
            get {
                return ResourceManager.GetString("Zenmezo_ErrPhone", resourceCulture);
            }
        }
        internal static string Zenmezo_ErrReader {
            get {
                return ResourceManager.GetString("Zenmezo_ErrReader", resourceCulture);
            }
        }
        internal static string Zenmezo_ErrRelay {
            get {
                return ResourceManager.GetString("Zenmezo_ErrRelay", resourceCulture);
            }
        }
        internal static string Zenmezo_ErrSched {
            get {
                return ResourceManager.GetString("Zenmezo_ErrSched", resourceCulture);
            }
        }
        /// <summary>
        /// ExpIO and ExpMem are separate entries. Neither getter depends on the other or on any
        /// call order.
        /// </summary>
        internal static string Zenmezo_ExpIO {
            get {
                return ResourceManager.GetString("Zenmezo_ExpIO", resourceCulture);
            }
        }
        internal static string Zenmezo_ExpMem {
            get {
                return ResourceManager.GetString("Zenmezo_ExpMem", resourceCulture);
            }
        }
        internal static string Zenmezo_FirmwareDownload {
            get {
                return ResourceManager.GetString("Zenmezo_FirmwareDownload", resourceCulture);
            }
        }
        internal static string Zenmezo_Formats {
            get {
                return ResourceManager.GetString("Zenmezo_Formats", resourceCulture);
            }
        }
        internal static string Zenmezo_Holiday {
            get {
                return ResourceManager.GetString("Zenmezo_Holiday", resourceCulture);
            }
        }
        /// <summary>
        /// LockByOperator, LockBySchedule and UnLockBySchedule differ in wording and in capital
        /// letters. Each literal must match its stored key exactly for the lookup to return text.
        /// </summary>
        internal static string Zenmezo_LockByOperator {
            get {
                return ResourceManager.GetString("Zenmezo_LockByOperator", resourceCulture);
            }
        }
        internal static string Zenmezo_LockBySchedule {
            get {
                return ResourceManager.GetString("Zenmezo_LockBySchedule", resourceCulture);
            }
        }
        /// <summary>
        /// LogOff and LogON below use different casing for their suffixes. Each key is kept exactly
        /// as stored, so the pair need not share a pattern.
        /// </summary>
        internal static string Zenmezo_LogOff {
            get {
                return ResourceManager.GetString("Zenmezo_LogOff", resourceCulture);
            }
        }
        internal static string Zenmezo_LogON {
            get {
                return ResourceManager.GetString("Zenmezo_LogON", resourceCulture);
            }
        }
        /// <summary>
        /// The Max keys are separate entries. Each getter returns only the stored text and does no
        /// numeric work of its own.
        /// </summary>
        internal static string Zenmezo_MaxAg {
            get {
                return ResourceManager.GetString("Zenmezo_MaxAg", resourceCulture);
            }
        }
        internal static string Zenmezo_MaxAlp {
            get {
                return ResourceManager.GetString("Zenmezo_MaxAlp", resourceCulture);
            }
        }
        internal static string Zenmezo_MaxCards {
            get {
                return ResourceManager.GetString("Zenmezo_MaxCards", resourceCulture);
            }
        }
        internal static string Zenmezo_MaxXact {
            get {
                return ResourceManager.GetString("Zenmezo_MaxXact", resourceCulture);
            }
        }
        internal static string Zenmezo_Name {
            get {
                return ResourceManager.GetString("Zenmezo_Name", resourceCulture);
            }
        }
        /// <summary>
        /// Returns null, not an empty string, when the key is absent everywhere in the fallback
        /// chain. Callers must tell a missing entry apart from a blank one.
        /// </summary>
        internal static string Zenmezo_NoData {
            get {
                return ResourceManager.GetString("Zenmezo_NoData", resourceCulture);
            }
        }
        internal static string Zenmezo_NoResp {
            get {
                return ResourceManager.GetString("Zenmezo_NoResp", resourceCulture);
            }
        }
        internal static string Zenmezo_NotAssigned {
            get {
                return ResourceManager.GetString("Zenmezo_NotAssigned", resourceCulture);
            }
        }
        internal static string Zenmezo_NotConfigured {
            get {
                return ResourceManager.GetString("Zenmezo_NotConfigured", resourceCulture);
            }
        }
        internal static string Zenmezo_NotOpen {
            get {
                return ResourceManager.GetString("Zenmezo_NotOpen", resourceCulture);
            }
        }
        /// <summary>
        /// Uses the same culture handling as every other getter: a null resourceCulture means the
        /// current UI culture decides the result.
        /// </summary>
        internal static string Zenmezo_PPS {
            get {
                return ResourceManager.GetString("Zenmezo_PPS", resourceCulture);
            }
        }
        internal static string Zenmezo_Resp {
            get {
                return ResourceManager.GetString("Zenmezo_Resp", resourceCulture);
            }
        }
        /// <summary>
        /// Retires is used as the key exactly as written. Resource lookups for this entry must use
        /// that spelling for GetString to find it.
        /// </summary>
        internal static string Zenmezo_Retires {
            get {
                return ResourceManager.GetString("Zenmezo_Retires", resourceCulture);
            }
        }
        /// <summary>
        /// Retry_Fail and Retires are separate entries. The underscore here belongs to the key.
        /// </summary>
        internal static string Zenmezo_Retry_Fail {
            get {
                return ResourceManager.GetString("Zenmezo_Retry_Fail", resourceCulture);
            }
        }
        internal static string Zenmezo_Security {
            get {
                return ResourceManager.GetString("Zenmezo_Security", resourceCulture);
            }
        }
        /// <summary>
        /// ZENMEZO_Server is an image entry whose prefix casing differs from the Zenmezo_ strings. Its key
        /// must stay exactly as stored.
        /// </summary>
        internal static global::System.Drawing.Bitmap ZENMEZO_Server {
            get {
                object obj = ResourceManager.GetObject("ZENMEZO_Server", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        /// <summary>
        /// Each getter in this group is self-contained, so reading one never loads or depends on
        /// another property.
        /// </summary>
        internal static string Zenmezo_Startup {
            get {
                return ResourceManager.GetString("Zenmezo_Startup", resourceCulture);
            }
        }
        internal static string Zenmezo_State {
            get {
                return ResourceManager.GetString("Zenmezo_State", resourceCulture);
            }
        }
        internal static string Zenmezo_StillNoResp {
            get {
                return ResourceManager.GetString("Zenmezo_StillNoResp", resourceCulture);
            }
        }
        internal static string Zenmezo_ThreadCount {
            get {
                return ResourceManager.GetString("Zenmezo_ThreadCount", resourceCulture);
            }
        }
        /// <summary>
        /// ThreatLevelActivate and ThreatLevelDeactivate are two independent entries. A culture
        /// that lacks one of them falls back for that one only.
        /// </summary>
        internal static string Zenmezo_ThreatLevelActivate {
            get {
                return ResourceManager.GetString("Zenmezo_ThreatLevelActivate", resourceCulture);
            }
        }
        internal static string Zenmezo_ThreatLevelDeactivate {
            get {
                return ResourceManager.GetString("Zenmezo_ThreatLevelDeactivate", resourceCulture);
            }
        }
        /// <summary>
        /// The Unk keys are looked up by their abbreviated literals, exactly as written. Unknown
        /// below is a distinct entry and not a fallback for them.
        /// </summary>
        internal static string Zenmezo_UnkAlp {
            get {
                return ResourceManager.GetString("Zenmezo_UnkAlp", resourceCulture);
            }
        }
        internal static string Zenmezo_UnkInput {
            get {
                return ResourceManager.GetString("Zenmezo_UnkInput", resourceCulture);
            }
        }
        internal static string Zenmezo_UnkLink {
            get {
                return ResourceManager.GetString("Zenmezo_UnkLink", resourceCulture);
            }
        }
        internal static string Zenmezo_Unknown {
            get {
                return ResourceManager.GetString("Zenmezo_Unknown", resourceCulture);
            }
        }
        internal static string Zenmezo_UnkReader {
            get {
                return ResourceManager.GetString("Zenmezo_UnkReader", resourceCulture);
            }
        }
        internal static string Zenmezo_UnkRelay {
            get {
                return ResourceManager.GetString("Zenmezo_UnkRelay", resourceCulture);
            }
        }
        /// <summary>
        /// UnLockBySchedule has a capital L where LockBySchedule starts its word. That casing
        /// belongs to the key and must be matched exactly.
        /// </summary>
        internal static string Zenmezo_UnLockBySchedule {
            get {
                return ResourceManager.GetString("Zenmezo_UnLockBySchedule", resourceCulture);
            }
        }
        internal static string Zenmezo_UsedAg {
            get {
                return ResourceManager.GetString("Zenmezo_UsedAg", resourceCulture);
            }
        }
        internal static string Zenmezo_Warn {
            get {
                return ResourceManager.GetString("Zenmezo_Warn", resourceCulture);
            }
        }
        /// <summary>
        /// Last getter of the prefixed group. It follows the same pattern as the rest and does
        /// nothing else.
        /// </summary>
        internal static string Zenmezo_Xacts {
            get {
                return ResourceManager.GetString("Zenmezo_Xacts", resourceCulture);
            }
        }
        /// <summary>
        /// Image lookups outside the prefixed group follow the same GetObject-then-cast pattern.
        /// They give null when the entry is missing and InvalidCastException when it has another
        /// type.
        /// </summary>
        internal static global::System.Drawing.Bitmap Hidden {
            get {
                object obj = ResourceManager.GetObject("Hidden", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        /// <summary>
        /// The lower-case image key history and the string key HistoryView_EventsHistory are
        /// separate entries of different types. They do not share a lookup.
        /// </summary>
        internal static global::System.Drawing.Bitmap history {
            get {
                object obj = ResourceManager.GetObject("history", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static string HistoryView_EventsHistory {
            get {
                return ResourceManager.GetString("HistoryView_EventsHistory", resourceCulture);
            }
        }
        /// <summary>
        /// Holidays is an image key, while the Holidays_ and HolidaysView_ entries below are
        /// strings. The bare name and the prefixed names are different keys.
        /// </summary>
        internal static global::System.Drawing.Bitmap Holidays {
            get {
                object obj = ResourceManager.GetObject("Holidays", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        /// <summary>
        /// The Holidays_ and HolidaysView_ prefixes are part of each key. Text stored under one
        /// prefix is not found through the other.
        /// </summary>
        internal static string Holidays_Default {
            get {
                return ResourceManager.GetString("Holidays_Default", resourceCulture);
            }
        }
        internal static string Holidays_GridDate {
            get {
                return ResourceManager.GetString("Holidays_GridDate", resourceCulture);
            }
        }
        internal static string Holidays_GridTime {
            get {
                return ResourceManager.GetString("Holidays_GridTime", resourceCulture);
            }
        }
        internal static string Holidays_View {
            get {
                return ResourceManager.GetString("Holidays_View", resourceCulture);
            }
        }
        internal static string HolidaysView_AddHoliday {
            get {
                return ResourceManager.GetString("HolidaysView_AddHoliday", resourceCulture);
            }
        }
        internal static string HolidaysView_BlankName {
            get {
                return ResourceManager.GetString("HolidaysView_BlankName", resourceCulture);
            }
        }
        internal static string HolidaysView_CalendarNo {
            get {
                return ResourceManager.GetString("HolidaysView_CalendarNo", resourceCulture);
            }
        }
        internal static string HolidaysView_DeleteHoliday {
            get {
                return ResourceManager.GetString("HolidaysView_DeleteHoliday", resourceCulture);
            }
        }
        internal static string HolidaysView_End_Time {
            get {
                return ResourceManager.GetString("HolidaysView_End_Time", resourceCulture);
            }
        }
        internal static string HolidaysView_HolidayName {
            get {
                return ResourceManager.GetString("HolidaysView_HolidayName", resourceCulture);
            }
        }
        /// <summary>
        /// Home, Home1, Home2 and Home3 are cast to Icon, while Home2bmp, Home3bmp and Home4 are
        /// cast to Bitmap. If a stored entry's type is changed without changing the property's
        /// type, this getter throws InvalidCastException.
        /// </summary>
        internal static global::System.Drawing.Icon Home {
            get {
                object obj = ResourceManager.GetObject("Home", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon Home1 {
            get {
                object obj = ResourceManager.GetObject("Home1", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon Home2 {
            get {
                object obj = ResourceManager.GetObject("Home2", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        /// <summary>
        /// Home2bmp is a Bitmap entry kept separately from the Icon entry Home2. Callers that need
        /// a Bitmap use this property, because the Icon getter's result cannot be used as one.
        /// </summary>
        internal static global::System.Drawing.Bitmap Home2bmp {
            get {
                object obj = ResourceManager.GetObject("Home2bmp", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Icon Home3 {
            get {
                object obj = ResourceManager.GetObject("Home3", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap Home3bmp {
            get {
                object obj = ResourceManager.GetObject("Home3bmp", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        /// <summary>
        /// Home4 has no Icon counterpart here and is cast to Bitmap like the bmp-suffixed entries,
        /// despite its name matching the Icon entries.
        /// </summary>
        internal static global::System.Drawing.Bitmap Home4 {
            get {
                object obj = ResourceManager.GetObject("Home4", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        /// <summary>
        /// A member named Image sits inside this class, so the type names are written with global::
        /// to make each Bitmap and Icon reference bind to System.Drawing and not to a member of the
        /// same name.
        /// </summary>
        internal static global::System.Drawing.Bitmap Image {
            get {
                object obj = ResourceManager.GetObject("Image", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Image_Type_Configuration {
            get {
                return ResourceManager.GetString("Image_Type_Configuration", resourceCulture);
            }
        }
        /// <summary>
        /// The Info image follows the same null-on-missing behaviour. A culture-specific set may
        /// supply its own Info image that replaces the neutral one.
        /// </summary>
        internal static global::System.Drawing.Bitmap Info {
            get {
                object obj = ResourceManager.GetObject("Info", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Inlist_Contact {
            get {
                return ResourceManager.GetString("Inlist_Contact", resourceCulture);
            }
        }
        /// <summary>
        /// Inputs is an image entry. The InputView_ entries below are strings, so the similar names
        /// do not share a lookup.
        /// </summary>
        internal static global::System.Drawing.Bitmap Inputs {
            get {
                object obj = ResourceManager.GetObject("Inputs", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        /// <summary>
        /// Each InputView_ getter below is an independent string lookup keyed by its own name. The
        /// view does not need them read in any particular order.
        /// </summary>
        internal static string InputView_AbnormalCondition {
            get {
                return ResourceManager.GetString("InputView_AbnormalCondition", resourceCulture);
            }
        }
        internal static string InputView_ActivateConsole {
            get {
                return ResourceManager.GetString("InputView_ActivateConsole", resourceCulture);
            }
        }
        internal static string InputView_AlertResetTime {
            get {
                return ResourceManager.GetString("InputView_AlertResetTime", resourceCulture);
            }
        }
        internal static string InputView_CCTVCmdNameAbnormalRmtCond {
            get {
                return ResourceManager.GetString("InputView_CCTVCmdNameAbnormalRmtCond", resourceCulture);
            }
        }
        internal static string InputView_CCTVCommandName {
            get {
                return ResourceManager.GetString("InputView_CCTVCommandName", resourceCulture);
            }
        }
        internal static string InputView_CCTVCommandNameAbnormal {
            get {
                return ResourceManager.GetString("InputView_CCTVCommandNameAbnormal", resourceCulture);
            }
        }
        internal static string InputView_CCTVCommandNameNormal {
            get {
                return ResourceManager.GetString("InputView_CCTVCommandNameNormal", resourceCulture);
            }
        }
        internal static string InputView_CCTVCommandNormalCond {
            get {
                return ResourceManager.GetString("InputView_CCTVCommandNormalCond", resourceCulture);
            }
        }
        internal static string InputView_CCTVCommandRemotAbnormal {
            get {
                return ResourceManager.GetString("InputView_CCTVCommandRemotAbnormal", resourceCulture);
            }
        }
        internal static string InputView_CCTVSnpAbnormal {
            get {
                return ResourceManager.GetString("InputView_CCTVSnpAbnormal", resourceCulture);
            }
        }
        internal static string InputView_Console_Relay {
            get {
                return ResourceManager.GetString("InputView_Console_Relay", resourceCulture);
            }
        }
        /// <summary>
        /// Delay, Delayms, Delayms_Abnormal and Delayms_normal are four distinct keys. The
        /// lower-case n in Delayms_normal is part of the key and must match exactly.
        /// </summary>
        internal static string InputView_Delay {
            get {
                return ResourceManager.GetString("InputView_Delay", resourceCulture);
            }
        }
        internal static string InputView_Delayms {
            get {
                return ResourceManager.GetString("InputView_Delayms", resourceCulture);
            }
        }
        internal static string InputView_Delayms_Abnormal {
            get {
                return ResourceManager.GetString("InputView_Delayms_Abnormal", resourceCulture);
            }
        }
        internal static string InputView_Delayms_normal {
            get {
                return ResourceManager.GetString("InputView_Delayms_normal", resourceCulture);
            }
        }
        internal static string InputView_DelayWarning {
            get {
                return ResourceManager.GetString("InputView_DelayWarning", resourceCulture);
            }
        }
        internal static string InputView_DialuponAbnormal {
            get {
                return ResourceManager.GetString("InputView_DialuponAbnormal", resourceCulture);
            }
        }
        internal static string InputView_DialuponNormal {
            get {
                return ResourceManager.GetString("InputView_DialuponNormal", resourceCulture);
            }
        }
        internal static string InputView_Enable_Tz {
            get {
                return ResourceManager.GetString("InputView_Enable_Tz", resourceCulture);
            }
        }
        internal static string InputView_Enabled_Remote_Control {
            get {
                return ResourceManager.GetString("InputView_Enabled_Remote_Control", resourceCulture);
            }
        }
        internal static string InputView_FireCutout {
            get {
                return ResourceManager.GetString("InputView_FireCutout", resourceCulture);
            }
        }
        internal static string InputView_InputExists {
            get {
                return ResourceManager.GetString("InputView_InputExists", resourceCulture);
            }
        }
        internal static string InputView_InputNo {
            get {
                return ResourceManager.GetString("InputView_InputNo", resourceCulture);
            }
        }
        internal static string InputView_No_Xact {
            get {
                return ResourceManager.GetString("InputView_No_Xact", resourceCulture);
            }
        }
        internal static string InputView_NoAlertReporting {
            get {
                return ResourceManager.GetString("InputView_NoAlertReporting", resourceCulture);
            }
        }
        /// <summary>
        /// NormalOpen and NormOpen below are stored under different keys. Each can hold its own
        /// text per culture, and changing one leaves the other as it is.
        /// </summary>
        internal static string InputView_NormalOpen {
            get {
                return ResourceManager.GetString("InputView_NormalOpen", resourceCulture);
            }
        }
        internal static string InputView_NormOpen {
            get {
                return ResourceManager.GetString("InputView_NormOpen", resourceCulture);
            }
        }
        internal static string InputView_PanelFull {
            get {
                return ResourceManager.GetString("InputView_PanelFull", resourceCulture);
            }
        }
        internal static string InputView_PleaseNote {
            get {
                return ResourceManager.GetString("InputView_PleaseNote", resourceCulture);
            }
        }
        /// <summary>
        /// The three ReturnTo entries use different word orders in their keys. Each is matched as a
        /// whole string, so they are separate entries.
        /// </summary>
        internal static string InputView_ReturnToCCTVNormalCondition {
            get {
                return ResourceManager.GetString("InputView_ReturnToCCTVNormalCondition", resourceCulture);
            }
        }
        internal static string InputView_ReturnToNormalCondition {
            get {
                return ResourceManager.GetString("InputView_ReturnToNormalCondition", resourceCulture);
            }
        }
        internal static string InputView_ReturnToNormalConditionCCTV {
            get {
                return ResourceManager.GetString("InputView_ReturnToNormalConditionCCTV", resourceCulture);
            }
        }
        internal static string InputView_SetVideo {
            get {
                return ResourceManager.GetString("InputView_SetVideo", resourceCulture);
            }
        }
        /// <summary>
        /// SetVideo2 and SetVideo are different keys. The trailing digit is part of the name and
        /// does not index into the other entry.
        /// </summary>
        internal static string InputView_SetVideo2 {
            get {
                return ResourceManager.GetString("InputView_SetVideo2", resourceCulture);
            }
        }
        internal static string InputView_SmartViewWorkStation {
            get {
                return ResourceManager.GetString("InputView_SmartViewWorkStation", resourceCulture);
            }
        }
        internal static string InputView_TakeCCTVSnapshot {
            get {
                return ResourceManager.GetString("InputView_TakeCCTVSnapshot", resourceCulture);
            }
        }
        /// <summary>
        /// invalidate_password is a Bitmap, while InvalidatePassword below is a string. Their keys
        /// differ in casing and underscore, so both coexist in the resources.
        /// </summary>
        internal static global::System.Drawing.Bitmap invalidate_password {
            get {
                object obj = ResourceManager.GetObject("invalidate_password", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static string InvalidatePassword {
            get {
                return ResourceManager.GetString("InvalidatePassword", resourceCulture);
            }
        }
        internal static global::System.Drawing.Bitmap IrisClose {
            get {
                object obj = ResourceManager.GetObject("IrisClose", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap IrisOpen {
            get {
                object obj = ResourceManager.GetObject("IrisOpen", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Italian_Italy {
            get {
                return ResourceManager.GetString("Italian_Italy", resourceCulture);
            }
        }
        /// <summary>
        /// The image key is the lower-case word key. It is matched case-sensitively like every
        /// other key here.
        /// </summary>
        internal static global::System.Drawing.Bitmap key {
            get {
                object obj = ResourceManager.GetObject("key", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Keypad_Key_Stuck {
            get {
                return ResourceManager.GetString("Keypad_Key_Stuck", resourceCulture);
            }
        }
        /// <summary>
        /// Language is an image entry. LanguageForm_SelectLanguage below is a string held under its
        /// own key.
        /// </summary>
        internal static global::System.Drawing.Bitmap Language {
            get {
                object obj = ResourceManager.GetObject("Language", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static string LanguageForm_SelectLanguage {
            get {
                return ResourceManager.GetString("LanguageForm_SelectLanguage", resourceCulture);
            }
        }
        /// <summary>
        /// The LDAP_ keys are independent strings. When a culture does not define one, the neutral
        /// text is returned for it, or null if there is none.
        /// </summary>
        internal static string LDAP_blank {
            get {
                return ResourceManager.GetString("LDAP_blank", resourceCulture);
            }
        }
        internal static string LDAP_Cannot_verify {
            get {
                return ResourceManager.GetString("LDAP_Cannot_verify", resourceCulture);
            }
        }
        internal static string LDAP_connected {
            get {
                return ResourceManager.GetString("LDAP_connected", resourceCulture);
            }
        }
        /// <summary>
        /// The four led_ images are separate Bitmap entries. Each one returns null when missing and
        /// throws InvalidCastException on a non-Bitmap entry.
        /// </summary>
        internal static global::System.Drawing.Bitmap led_green {
            get {
                object obj = ResourceManager.GetObject("led_green", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap led_red {
            get {
                object obj = ResourceManager.GetObject("led_red", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap led_white {
            get {
                object obj = ResourceManager.GetObject("led_white", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap led_yellow {
            get {
                object obj = ResourceManager.GetObject("led_yellow", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        /// <summary>
        /// The Licensing_ keys below are separate entries that differ in the text between the
        /// prefix and CountExceeded. Each one must match its stored key exactly.
        /// </summary>
        internal static string Licensing_ZENMEZOCountExceeded {
            get {
                return ResourceManager.GetString("Licensing_ZENMEZOCountExceeded", resourceCulture);
            }
        }
        internal static string Licensing_TelratixWorkstationCountExceeded {
            get {
                return ResourceManager.GetString("Licensing_TelratixWorkstationCountExceeded", resourceCulture);
            }
        }
        internal static string Licensing_PanelCountExceeded {
            get {
                return ResourceManager.GetString("Licensing_PanelCountExceeded", resourceCulture);
            }
        }
        internal static string Licensing_ReaderCountExceeded {
            get {
                return ResourceManager.GetString("Licensing_ReaderCountExceeded", resourceCulture);
            }
        }
        internal static string Licensing_ScriptingServerCountExceeded {
            get {
                return ResourceManager.GetString("Licensing_ScriptingServerCountExceeded", resourceCulture);
            }
        }
        internal static global::System.Drawing.Bitmap light {
            get {
                object obj = ResourceManager.GetObject("light", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        /// <summary>
        /// The lower-case image key link is distinct from the Links_Track and LinkView_ string
        /// keys. Prefixes and plural forms do not merge entries.
        /// </summary>
        internal static global::System.Drawing.Bitmap link {
            get {
                object obj = ResourceManager.GetObject("link", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Links_Track {
            get {
                return ResourceManager.GetString("Links_Track", resourceCulture);
            }
        }
        /// <summary>
        /// Dial_on_Active and DialUpOnActivation are two separate keys with different spellings.
        /// Neither falls back to the other.
        /// </summary>
        internal static string LinkView_Dial_on_Active {
            get {
                return ResourceManager.GetString("LinkView_Dial_on_Active", resourceCulture);
            }
        }
        internal static string LinkView_DialUpOnActivation {
            get {
                return ResourceManager.GetString("LinkView_DialUpOnActivation", resourceCulture);
            }
        }
        internal static string LinkView_LinkAlertSettings {
            get {
                return ResourceManager.GetString("LinkView_LinkAlertSettings", resourceCulture);
            }
        }
        internal static string LinkView_LinkExists {
            get {
                return ResourceManager.GetString("LinkView_LinkExists", resourceCulture);
            }
        }
        internal static string LinkView_LinkNo {
            get {
                return ResourceManager.GetString("LinkView_LinkNo", resourceCulture);
            }
        }
        internal static string LinkView_LinkToRemoteLink {
            get {
                return ResourceManager.GetString("LinkView_LinkToRemoteLink", resourceCulture);
            }
        }
        /// <summary>
        /// Lnk_Panel and Lnk_Prog are looked up by their abbreviated literals exactly as written,
        /// with no expansion.
        /// </summary>
        internal static string LinkView_Lnk_Panel {
            get {
                return ResourceManager.GetString("LinkView_Lnk_Panel", resourceCulture);
            }
        }
        internal static string LinkView_Lnk_Prog {
            get {
                return ResourceManager.GetString("LinkView_Lnk_Prog", resourceCulture);
            }
        }
        internal static string LinkView_MapID {
            get {
                return ResourceManager.GetString("LinkView_MapID", resourceCulture);
            }
        }
        internal static string LinkView_Outputs {
            get {
                return ResourceManager.GetString("LinkView_Outputs", resourceCulture);
            }
        }
        /// <summary>
        /// Last getter in the class. Like the others it returns the culture-selected string, or
        /// null when no set in the fallback chain holds the key.
        /// </summary>
        internal static string LinkView_Panel_Prog {
            get {
                return ResourceManager.GetString("LinkView_Panel_Prog", resourceCulture);
            }
        }
    }
}
