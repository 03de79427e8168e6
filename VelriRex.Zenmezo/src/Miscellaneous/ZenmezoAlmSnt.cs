namespace VelriRex.Zenmezo.Miscellaneous
{
    //-----------------------------------------------------
    //Type def for actions to be taken on an input if it is shunted or <b>not</b>
    // During an alarm shunted message:
    public enum ZenmezoAlmSnt : int { 
        //< alarm act else shunt  (only in AlrSys ArgInput)
        AlmSntAct = 0x00
        //< alarm shunt else alarm act  (only in AlrSys ArgInput)
        , AlmSntDeAct = 0x01
    };
}
