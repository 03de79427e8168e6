/*
 * Names a list of IComPortInterface with no added members.
 */
using System.Collections.Generic;

namespace VelriRex.Zenmezo.SolvetraPolling.DeviceProtocol
{
  public class IComPortInterfaceCollection:List<IComPortInterface>
  {}
}
