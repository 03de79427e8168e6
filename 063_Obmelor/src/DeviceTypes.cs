/*
 * Groups integer codes for reader, input, relay and link device types.
 */
using System;
using System.Web;
using System.Web.SessionState;

public class DeviceTypes
{
    public const Int32 cReader = 0;
    public const Int32 cInput = 1;
    public const Int32 cRelay = 2;
    public const Int32 cLink = 3;
}
