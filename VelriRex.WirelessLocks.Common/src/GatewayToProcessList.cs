using VelriRex.WirelessLocks.Core.ThreadSafe;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace VelriRex.WirelessLocks.Common
{
    /// <summary>
    /// Queue having all the commands to be executed on each gateway thread
    /// </summary>
    public class GatewayToProcessList
    {
        /// <summary>
        /// One entry per gateway batch; a gateway may appear more than once, since only an entry
        /// not yet in a thread queue takes new commands.
        /// </summary>
        private List<GatewayToProcess> gatewayCommandQueue;

        private readonly object lockObj = new object();
        /// <summary>
        /// Cap on commands per gateway entry; once reached, further adds for that entry are dropped
        /// without notice.
        /// </summary>
        private int maxCommandsInMem;
        /// <summary>
        /// Always true here, so a gateway with no busy gateway on the same first three address
        /// octets may run even when channel spacing fails.
        /// </summary>
        private bool avoidSubnetForRFCheck = true;

        public GatewayToProcessList(int maxCmds)
        {
            if (gatewayCommandQueue == null)
            {
                gatewayCommandQueue = new List<GatewayToProcess>();
                maxCommandsInMem = maxCmds;
            }
        }


        public void AddCmdToGatewayQueue(WirelessChangeEventArgs e, ThreadSafeGateway gateway)
        {
            lock (lockObj)
            {
                if (gateway != null)
                {
                    // An entry already handed to a thread is never appended to; a fresh entry is
                    // started for the same gateway instead.
                    GatewayToProcess gw = gatewayCommandQueue.Find(w => w.gateway == gateway && !w.InThreadQueue);
                    if (gw == null)
                    {
                        gw = new GatewayToProcess(gateway);
                        gatewayCommandQueue.Add(gw);
                    }

                    if (gw.commandQueue.Count >= maxCommandsInMem)
                    {
                        return; //skip adding and continue
                    }

                    gw.commandQueue.Add(new CommandToProcess(e, gateway));
                }
            }
        }

        /// <summary>
        /// Add command to the gateway queue
        /// </summary>
        public void AddCmdToGatewayQueue(WirelessCommunEventArgs e, ThreadSafeLock lck, Object values = null)
        {
            lock (lockObj)
            {
                if (lck != null && lck.Gateway != null)
                {
                    GatewayToProcess gw = gatewayCommandQueue.Find(w => w.gateway == lck.Gateway && !w.InThreadQueue);
                    if (gw == null)
                    {
                        gw = new GatewayToProcess(lck.Gateway);
                        gw.IsCommuneThread = true;
                        gatewayCommandQueue.Add(gw);
                    }

                    if (gw.commandQueue.Count >= maxCommandsInMem)
                    {
                        return; //skip adding and continue
                    }

                    // A commune command is only queued when the entry holds no change commands, so
                    // mixing the two kinds in one entry is avoided and the command is otherwise
                    // dropped.
                    if (gw.commandQueue.FindAll(p => p.ChangeEventArgs != null).Count == 0)
                    {
                        //Prioritize if there is any application download pending
                        int priority = gw.GetCommandPriority(e.Cmd, e.Val1);
                        gw.commandQueue.Add(new CommandToProcess(e, lck, values, priority));
                        // 99 means not a download; any other value marks the entry as download
                        // work and sorts it ahead.
                        if (priority != 99)
                        {
                            gw.HasDownload = true;
                            gw.ReOrderByPriority();
                        }
                        else
                        {
                            // This reorder keeps download commands ahead of the rest, and any
                            // command without a lock makes it throw, which the catch swallows,
                            // leaving the order unchanged.
                            gw.ReOrderByExpanderAddress();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add command to the gateway queue
        /// </summary>
        public void AddCmdToGatewayQueue(WirelessChangeEventArgs e, ThreadSafeLock lck, Object values = null)
        {
            lock (lockObj)
            {
                if (lck != null && lck.Gateway != null)
                {
                    GatewayToProcess gw = gatewayCommandQueue.Find(w => w.gateway == lck.Gateway && !w.InThreadQueue);
                    if (gw == null)
                    {
                        gw = new GatewayToProcess(lck.Gateway);
                        gatewayCommandQueue.Add(gw);
                    }

                    if (gw.commandQueue.Count >= maxCommandsInMem)
                    {
                        return; //skip adding and continue
                    }

                    int Priority = gw.GetCommandPriority((int)e.ChangeType, (int)e.Val1);
                    gw.commandQueue.Add(new CommandToProcess(e, lck, values, Priority));

                    if (Priority != 99)
                    {
                        gw.HasDownload = true;
                        gw.ReOrderByPriority();
                    }
                    else
                    {
                        gw.ReOrderByExpanderAddress();
                    }
                }
            }
        }


        /// <summary>
        /// Get all the gateways in the command queue, high priority downloads first
        /// </summary>
        public List<GatewayToProcess> GetAllCommands()
        {
            lock (lockObj)
            {
                // Download gateways come first; IndexOf then stops them being listed twice.
                List<GatewayToProcess> pendingCmds = HighPriorityDownloadPendingGateways();
                foreach (GatewayToProcess gw in gatewayCommandQueue)
                {
                    if (pendingCmds.IndexOf(gw) < 0)
                    {
                        pendingCmds.Add(gw);
                    }
                }

                return pendingCmds;
            }
        }

        /// <summary>
        /// Get the total gateway count in the thread queue
        /// </summary>
        public int GetInThreadCount()
        {
            lock (lockObj)
            {
                return (gatewayCommandQueue.FindAll(p => p.InThreadQueue)).Count;
            }
        }

        /// <summary>
        /// Check if any high priority download is pending .. , if true merge all the existing commands and use that missed command in GetCommands()
        /// </summary>
        public bool CheckForPriorityDownload(GatewayToProcess gwtpdata)
        {
            lock (lockObj)
            {
                // Matching is by MAC address, so a separate pending entry for the same gateway
                // hands over its download commands to the one being processed.
                GatewayToProcess pending = (gatewayCommandQueue.Where(p => p.gateway.MACAddress == gwtpdata.gateway.MACAddress && !p.InThreadQueue && p.HasDownload && !p.IsCommuneThread)).FirstOrDefault();
                if (pending != null)
                {
                    List<CommandToProcess> commands = pending.commandQueue.FindAll(p => p.ChangeEventArgs != null && p.Priority != 99);
                    foreach (CommandToProcess cmd in commands)
                    {
                        gwtpdata.commandQueue.Add(cmd);
                    }

                    // Removing from the source after copying keeps each download command in
                    // exactly one entry.
                    pending.commandQueue.RemoveAll(p => p.ChangeEventArgs != null && p.Priority != 99);
                    pending.HasDownload = false;
                    // Lower number runs first, for example priority 1 time zone download before
                    // priority 6.
                    gwtpdata.commandQueue = gwtpdata.commandQueue.OrderBy(w => w.Priority).ToList();
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// High priority download command list gw
        /// </summary>
        public List<GatewayToProcess> HighPriorityDownloadPendingGateways()
        {
            lock (lockObj)
            {
                return gatewayCommandQueue.FindAll(p => p.HasDownload && !p.IsCommuneThread);
            }
        }

        /// <summary>
        /// Get the total gateway count not in each thread queue
        /// </summary>
        public int GetNotInThreadCount()
        {
            lock (lockObj)
            {
                return (gatewayCommandQueue.FindAll(p => !p.InThreadQueue)).Count;
            }
        }

        /// <summary>
        /// Get the total commune count in each command queue
        /// </summary>
        public int GetCommuneThreadCount()
        {
            lock (lockObj)
            {
                return (gatewayCommandQueue.FindAll(p => p.IsCommuneThread && p.InThreadQueue)).Count;
            }
        }


        /// <summary>
        /// Is RF channel Active?
        /// </summary>
        public bool IsChannelInProcess(short rfChannel)
        {
            lock (lockObj)
            {
                if ((gatewayCommandQueue.FindAll(p => p.gateway.RFChannel == rfChannel && p.InThreadQueue)).Count > 0)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Delete the Pending Commands from the List
        /// </summary>
        public void CleanUpCommands(int number)
        {
            lock (lockObj)
            {
                foreach (GatewayToProcess gw in gatewayCommandQueue)
                {
                    // Types 50 and 40 are removed for the panel in Val4; commune commands are
                    // matched on PnlNo instead.
                    gw.commandQueue.RemoveAll(p => (p.ChangeEventArgs != null && p.ChangeEventArgs.Val4 == number && (p.ChangeEventArgs.ChangeType == 50 || p.ChangeEventArgs.ChangeType == 40)));
                    gw.commandQueue.RemoveAll(p => (p.ChangeCommunEventArgs != null && p.ChangeCommunEventArgs.PnlNo == number && (p.ChangeCommunEventArgs.Cmd == 50 || p.ChangeCommunEventArgs.Cmd == 40)));
                }
            }
        }

        public bool IsCommandInQueue(int svrId)
        {
            lock (lockObj)
            {
                foreach (GatewayToProcess gw in gatewayCommandQueue)
                {
                    if (gw.commandQueue.Exists(w => w.ChangeEventArgs != null && w.ChangeEventArgs.SvrId == svrId))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public bool IsCommuneThreadExsist()
        {
            lock (lockObj)
            {
                return gatewayCommandQueue.Exists(p => p.IsCommuneThread);
            }
        }
        public void RemoveAllCommuneCommands()
        {
            lock (lockObj)
            {
                gatewayCommandQueue.RemoveAll(w => w.IsCommuneThread);
            }
        }

        /// <summary>
        /// Delete the Pending Commands from the List
        /// </summary>
        public void CleanUpCommandsOptimze(int pnlNo)
        {
            lock (lockObj)
            {
                foreach (GatewayToProcess gw in gatewayCommandQueue)
                {
                    // Same as CleanUpCommands but leaves commune commands in place.
                    gw.commandQueue.RemoveAll(w => (w.ChangeEventArgs != null && ((w.ChangeEventArgs.ChangeType == 50 || w.ChangeEventArgs.ChangeType == 40) && w.ChangeEventArgs.Val4 == pnlNo)));
                }
            }
        }

        /// <summary>
        /// Delete the item of dictionary if there's no any command after deletion of commands
        /// </summary>
        public void RemoveIfNoCommands()
        {
            lock (lockObj)
            {
                if (gatewayCommandQueue.Count > 0)
                {
                    gatewayCommandQueue.RemoveAll(w => w.commandQueue.Count == 0);
                }
            }
        }

        /// <summary>
        /// Only a change command with the given server id that is still at Executed 0 blocks
        /// deletion; executing or completed ones do not.
        /// </summary>
        public bool CanDeleteCommand(int commandId)
        {
            lock (lockObj)
            {
                //Remove the command only if it has executed or the command is pending and not in queue

                foreach (GatewayToProcess gw in gatewayCommandQueue)
                {
                    if ((gw.commandQueue.FindAll(w => w.ChangeEventArgs != null && w.ChangeEventArgs.SvrId == commandId && w.Executed == 0)).Count > 0)
                    {
                        return false; //command is in queue
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Removes all the executed commands from list
        /// </summary>
        public void RemoveExecutedCommands(GatewayToProcess gwtpdata)
        {
            lock (lockObj)
            {
                gwtpdata.commandQueue.RemoveAll(w => w.Executed == 2); //completed
            }
        }

        /// <summary>
        /// Check if the arm and disarm commands can be sent to the thread list
        /// </summary>
        public bool AllowChannelToProcess(GatewayToProcess gwcommand, int channelSeparation)
        {
            lock (lockObj)
            {
                if (gwcommand.gateway == null)
                {
                    return true;
                }

                bool canProcess = false;
                try
                {
                    // Only gateways already in a thread take part; Sort orders them by RF channel
                    // through CompareTo.
                    List<GatewayToProcess> sortedCommands = (gatewayCommandQueue.GetRange(0, gatewayCommandQueue.Count)).Where(p => p.InThreadQueue).ToList();
                    sortedCommands.Sort();

                    short prevRFc = 0;
                    short currentRFc = (short)gwcommand.gateway.RFChannel;

                    bool sameSubnetFound = false;

                    if (sortedCommands.Count == 0)
                    {
                        canProcess = true;
                        return canProcess;
                    }

                    foreach (GatewayToProcess busy in sortedCommands)
                    {
                        short diffRFc = (short)busy.gateway.RFChannel;
                        // Fits in the gap above the previous busy channel and below this one, with
                        // at least channelSeparation on both sides; e.g. separation 5, busy 10 and
                        // 20, candidate 15 passes.
                        if (diffRFc > currentRFc && (diffRFc - currentRFc >= channelSeparation && currentRFc - prevRFc >= channelSeparation))
                        {
                            canProcess = true;
                            break;
                        }
                        else
                        {
                            prevRFc = diffRFc;
                            // Compares the first three dotted octets; an address with fewer than
                            // three dots throws, and the catch then returns false.
                            if (avoidSubnetForRFCheck && busy.gateway.IPAddress.Split('.')[0] == gwcommand.gateway.IPAddress.Split('.')[0] && busy.gateway.IPAddress.Split('.')[1] == gwcommand.gateway.IPAddress.Split('.')[1] && busy.gateway.IPAddress.Split('.')[2] == gwcommand.gateway.IPAddress.Split('.')[2])
                            {
                                sameSubnetFound = true;
                            }
                        }
                    }

                    // After the loop prevRFc is the highest busy channel, so this admits a channel
                    // far enough above all of them.
                    if (currentRFc > prevRFc && currentRFc - prevRFc >= channelSeparation)
                    {
                        canProcess = true;
                    }

                    // Admits a channel far enough below the lowest busy one.
                    if (currentRFc < sortedCommands[0].gateway.RFChannel && (sortedCommands[0].gateway.RFChannel - currentRFc) >= channelSeparation)
                    {
                        canProcess = true;
                    }
                    if (avoidSubnetForRFCheck && !canProcess && !sameSubnetFound)
                    {
                        canProcess = true;
                    }

                }
                catch (System.Exception)
                {

                }

                return canProcess;
            }
        }

        /// <summary>
        /// Mark the command as completed so that no more thread will not execute this particular lock
        /// </summary>
        public System.Collections.Generic.List<CommandToProcess> MarkToSkip(string failedlckId)
        {
            lock (lockObj)
            {
                List<CommandToProcess> willskip = new List<CommandToProcess>();
                foreach (GatewayToProcess gw in gatewayCommandQueue)
                {
                    foreach (CommandToProcess cmd in gw.commandQueue)
                    {
                        if (cmd.lck != null && cmd.lck.LockId == failedlckId)
                        {
                            // Setting InThreadQueue on the command is what other threads check to
                            // skip it; the commands are returned so the caller can report them.
                            cmd.InThreadQueue = true;
                            willskip.Add(cmd);
                        }
                    }
                }
                return willskip;
            }
        }
    }

    /// <summary>
    /// Model class - each object holds a list of commands to be sent to a gateway says a queue, and also the thread index..
    /// </summary>
    public class GatewayToProcess : IComparable<GatewayToProcess>
    {
        public List<CommandToProcess> commandQueue;
        public int ThreadIndex;
        public bool InThreadQueue;
        public bool HasDownload;
        public ThreadSafeGateway gateway { get; set; }
        public string ConnectionStaus = "Not Connected.";
        public bool IsCommuneThread;

        public GatewayToProcess(ThreadSafeGateway gateway)
        {
            this.gateway = gateway;
            commandQueue = new List<CommandToProcess>();
        }

        /// <summary>
        /// Orders by RF channel; a null gateway sorts before any other, and two null gateways are
        /// equal.
        /// </summary>
        public int CompareTo(GatewayToProcess obj)
        {
            if (obj == null || obj.gateway == null)
            {
                return gateway == null && obj != null ? 0 : 1;
            }

            if (gateway != null)
            {
                return ((short)gateway.RFChannel).CompareTo((short)obj.gateway.RFChannel);
            }
            else
            {
                return -1;
            }
        }

        public void ReOrderByPriority()
        {
            if (commandQueue != null)
            {
                commandQueue = (commandQueue.OrderBy(x => x.Priority)).ToList();
            }
        }

        public void ReOrderByExpanderAddress()
        {
            try
            {
                if (commandQueue != null)
                {
                    commandQueue = (commandQueue.OrderBy(x => x.Priority).ThenBy(x => x.lck.RepeaterAddress)).ToList();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps a command, and for command 1 its subcommand, to download priority 1 to 6;
        /// everything else is 99.
        /// </summary>
        public int GetCommandPriority(int command, int subcommand)
        {
            int Priority = 99; //Not a download command
            if (command == 29)
            {
                Priority = 1; //High Download Alert - Time zone Download
            }
            else if (command == 2)
            {
                Priority = 2; //High Download Alert - 1st level request.
            }
            else if (command == 3)
            {
                Priority = 3; //High Download Alert - 2nd level request
            }
            else if (command == 36)
            {
                Priority = 4; //High Download Alert - holiday date download
            }
            else if (command == 1 && subcommand == 1)
            {
                Priority = 5; //High Download Alert - BoldTable
            }
            else if (command == 1 && subcommand == 15)
            {
                Priority = 6; //High Download Alert - Extended Access Group download
            }

            return Priority;
        }
    }
}
