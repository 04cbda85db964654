/*
 * Keeps the output side of the interface in step with the input tab pages. activeOutSerList holds
 * comma-separated entries for the services on the outputs: input tab key, sid, LCN, and a last
 * field whose value "0" leaves the entry out of numActiveSerDecr. lcnList holds "output,LCN"
 * pairs, and refreshSerList flags which output and CAM lists need reloading. Initialize must run
 * first, because nearly every handler walks outStatus or reads inputTabGroup. Each list change is
 * also sent, through reflection, to the UpdateInfoList method of the input page with the matching
 * tab key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrariLio.Configuration;
using BrariLio.Command;
using BrariLio.Debugging;
using BeltaDex.Panels;
using BeltaDex.Properties;
using BeltaDex.Common;
using BeltaDex.Utilities;
using MPPAdmin.Components;
using BeltaDex.Configuration;

namespace BeltaDex
{
    /// <summary>
    /// Class to manage all events in main interface
    /// </summary>
    class EventManager
    {
        private InServiceDetail serToBeAdded;   // INSERVICE AND OUTSERVICE MANAGEMENT
        private List<string> activeOutSerList;
        private List<string> lcnList;          // OUTSERVICE LISTS MANAGEMENT
        /// <summary>
        /// Counts the activeOutSerList entries whose last field is not "0". InitLists,
        /// AddedServiceHandler, OutListChangeHandler and OutListDecrChangeHandler keep it in step.
        /// </summary>
        private int numActiveSerDecr;
        private TabControl inputTabGroup;
        private OutStatus[] outStatus;
        private CamSetStatus[] camSetStatus;
        private byte totNumCam;
        private bool[] chEnable;
        /// <summary>
        /// Holds 22 flags: indices 0 to 17 follow the output list change bits and indices 18 to 21
        /// the CAM list change bits, as set in GlobalCmdListChange. The array is passed by ref to
        /// OutStatus.UpdateValues.
        /// </summary>
        public BitArray refreshSerList;        // INSERVICE MANAGEMENT - START

        public InServiceDetail SerToBeAdded
        {
            get { return serToBeAdded; }
            set { serToBeAdded = value; }
        }

        public List<string> LcnList
        {
            get { return lcnList; }
            set { lcnList = value; }
        }

        public int NumOutSer
        {
            get { return activeOutSerList.Count; }
        }

        public int NumOutSerDecr
        {
            get { return numActiveSerDecr; }
        }

        public EventManager()
        {
            refreshSerList = new BitArray(22);
            activeOutSerList = new List<string>();
            lcnList = new List<string>();
            numActiveSerDecr = 0;
        }

        /// <summary>
        /// Method to init global variables
        /// </summary>
        /// <param name="inputTabGrp"></param>
        /// <param name="outStat"></param>
        /// <param name="enableState"></param>
        /// <param name="camSet"></param>
        /// <param name="numCam"></param>
        public void Initialize(ref TabControl inputTabGrp, ref OutStatus[] outStat, 
            ref bool[] enableState, ref CamSetStatus[] camSet, byte numCam)
        {
            // The arrays and the tab control are stored as references, not copies, so writes such
            // as chEnable[i] in InitLists land in the caller's arrays.
            inputTabGroup = inputTabGrp;
            outStatus = outStat;
            camSetStatus = camSet;
            chEnable = enableState;
            totNumCam = numCam;
        }

        /// <summary>
        /// Method to init list (updated also after DelAllServices event)
        /// </summary>
        public void InitLists()
        {
            // The existing entries are first reported to the input pages with action 0. Then the
            // lists are cleared and rebuilt, and the rebuilt entries are reported with action 1.
            if(activeOutSerList.Count > 0)
                UpdateInList(activeOutSerList.ToArray(), 0);
            activeOutSerList.Clear();
            numActiveSerDecr = 0;
            lcnList.Clear();
            // Setting every flag makes each OutStatus reload its whole list in the loop below.
            refreshSerList.SetAll(true);
            for (int i = 0; i < outStatus.Length; i++)
            {
                outStatus[i].UpdateValues(ref refreshSerList);
                chEnable[i] = outStatus[i].Enabled;
                foreach (string s in outStatus[i].serList.IdList)
                {
                    // Entries containing "-1," still feed lcnList and the count below, but they
                    // are not kept in activeOutSerList.
                    if(!s.Contains("-1,"))
                        activeOutSerList.Add(s);
                    // Field 2 is the LCN. A value of "0" adds no pair, and neither does an output
                    // whose SrcOutType is 5. Example: entry "2,100,5,1" on output 3 adds "3,5" to
                    // lcnList and, since it does not end in ",0", raises numActiveSerDecr by one.
                    string lcn = s.Split(',')[2];
                    if (!lcn.Equals("0"))
                    {
                        if(!outStatus[i].SrcOutType.Equals((byte)5))
                            lcnList.Add(i + "," + lcn);
                    }
                    if (!s.EndsWith(",0"))
                    {
                        numActiveSerDecr++;
                    }
                }
            }
            UpdateInList(activeOutSerList.ToArray(), 1);
        }

        /// <summary>
        /// Method to manage drag event
        /// </summary>        
        public void DragServiceHandler(InServiceDetail s)
        {
            serToBeAdded = s;
        }

        /// <summary>
        /// Method to manage drop event
        /// </summary>
        public void DropServiceHandler(int outCh, byte outChType)
        {
            // An entry counts as a duplicate when it starts with the dragged service's source and
            // sid plus a comma; the trailing comma stops sid 10 from matching 100. A duplicate, or
            // an output with no free position, only shows a message. Otherwise the AddService
            // dialog opens and reports back through AddedServiceHandler.
            String serToCheck = serToBeAdded.Ch_source + "," + serToBeAdded.Sid + ",";
            if (!activeOutSerList.Any(x => x.StartsWith(serToCheck)))
            {                
                if (outStatus[outCh].AvailablePos > 0)
                {                    
                    AddService addSerWindow = new AddService(outCh, totNumCam, serToBeAdded,
                        lcnList, outChType, 
                        SwEnableActivateFeature.EnableParental, 
                        SwEnableActivateFeature.EnableCustomSerId, 
                        SwEnableActivateFeature.EnableProviderName);
                    addSerWindow.StartPosition = FormStartPosition.CenterParent;
                    addSerWindow.InServiceAdded += new Common.Common.NotifyInSerList(AddedServiceHandler);
                    addSerWindow.ShowDialog();
                    addSerWindow.Dispose();
                    return;
                }
                // An output of type 5 gets its own message when it is full.
                if (outChType.Equals((byte)5))
                    MessageBox.Show(Resources.AddServiceMaxStream, Resources.captionAttention, MessageBoxButtons.OK);
                else
                    MessageBox.Show(Resources.AddServiceNoPosition, Resources.captionAttention, MessageBoxButtons.OK);
                return;
            }
            MessageBox.Show(Resources.AddServiceAlreadyPresent, Resources.captionAttention, MessageBoxButtons.OK);
        }

        /// <summary>
        /// Method to manage added service event
        /// </summary>
        /// <param name="addedSer"></param>
        public void AddedServiceHandler(String addedSer, byte outChType)
        {
            
            // addedSer carries the output number first, followed by the four fields stored in
            // activeOutSerList. Example: "3,2,100,5,1" stores "2,100,5,1", adds "3,5" to lcnList
            // unless outChType is 5, and raises numActiveSerDecr because it does not end in ",0".
            String[] field = addedSer.Split(',');
            String serToAdd = String.Join(",",field[1], field[2], field[3], field[4]);
            UpdateInList(new[] { serToAdd }, 1);
            activeOutSerList.Add(serToAdd);
            if (!outChType.Equals((byte)5))
            {
                String outCh = field[0];
                String lcn = field[3];
                String outChLcnPair = outCh + "," + lcn;
                if (!lcn.Equals("0"))
                {
                    // Unlike InitLists, this does not add a pair that is already in the list.
                    if (!lcnList.Contains(outChLcnPair))
                        lcnList.Add(outChLcnPair);
                }
            }
            if (!serToAdd.EndsWith(",0"))
                numActiveSerDecr += 1;
        }

        /// <summary>
        /// Method to manage inservice change event
        /// </summary>
        /// <param name="s"></param>
        public void OutListChangeHandler(String[] s, byte action)
        {            
            // The input pages are told first. Then, for each entry without "-1,", the first active
            // entry with the same source and sid is dropped. The count falls only when the dropped
            // entry did not end in ",0", and this method never takes it below zero.
            UpdateInList(s, action);
            foreach (string item in s)
            {
                if (!item.Contains("-1,"))
                {
                    string[] field = item.Split(',');
                    String serChecked = String.Join(",", field[0], field[1]) + ",";
                    String serToRemove = activeOutSerList.FirstOrDefault(stringToCheck => stringToCheck.StartsWith(serChecked));
                    
                    if (serToRemove != null)
                    {
                        activeOutSerList.Remove(serToRemove);
                        if (!serToRemove.EndsWith(",0") && numActiveSerDecr > 0)
                            numActiveSerDecr -= 1;
                    }
                }                
            }
        }

        /// <summary>
        /// Method to manage outservice LCN change event
        /// </summary>
        /// <param name="s"></param>
        public void OutListLcnChangeHandler(String[] s, String outCh)
        {
            // The output's pairs are replaced as a whole: all are removed, then one is added for
            // each item whose field 2 is not "0". A null array just clears them. The comma after
            // outCh stops output 1 from removing the pairs of output 12.
            lcnList.RemoveAll(entry => entry.StartsWith(outCh+","));
            if (s != null)
            {
                foreach (string item in s)
                {
                    String lcn = item.Split(',')[2];
                    if (!lcn.Equals("0"))
                        lcnList.Add(outCh+","+lcn);
                }
            }
        }

        /// <summary>
        /// Method to update inservice list
        /// </summary>
        /// <param name="s"></param>
        public void UpdateInList(String[] s, byte action)
        {
            foreach (string item in s)
            {
                // Entries containing "-1," are not sent to any input page.
                if (!item.Contains("-1,"))
                {
                    String[] serToUpdate = item.Split(',');
                    // Field 0 is the tab key. IndexOfKey gives -1 when no page has that key, and
                    // indexing with -1 throws ArgumentOutOfRangeException. That exception is
                    // logged and the entry skipped, so the remaining entries are still sent.
                    int index = inputTabGroup.TabPages.IndexOfKey(serToUpdate[0]);
                    try
                    {
                        TabPage page = inputTabGroup.TabPages[index];
                        // The page's first control must expose a public method named
                        // UpdateInfoList that takes the split fields and the action byte, because
                        // GetMethod looks it up by name at run time.
                        page.Controls[0].GetType().GetMethod("UpdateInfoList").Invoke(page.Controls[0], new object[] { serToUpdate, action });
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        Debugger.ManageEvent("Unexpected input index in output list", 0, "UpdateInList", null);
                    }
                }
            }
        }

        /// <summary>
        /// Method to manage outseervice update adn to propagate change to each panel in the interface
        /// </summary>
        /// <param name="srcOut"></param>
        /// <param name="freqArray"></param>        
        public void OutSetChangeHandler(int srcOut, string[] freqArray)
        {
            // Every output gets the new channel reference, whatever its own source.
            for (int i = 0; i < outStatus.Length; i++)
            {
                outStatus[i].UpdateChannelRef(srcOut, freqArray);
            }
        }

        /// <summary>
        /// Event handler to manage high level code message
        /// </summary>
        /// <param name="outType"></param>
        public void OutChNumChangeHandler(byte outType)
        {
            // Type 5 rebuilds all lists through InitLists. Other types only reload each output's
            // values and enable flag, leaving the service and LCN lists unchanged.
            if (outType.Equals((byte)5))
            {
                InitLists();
                return;
            }
            for (int i = 0; i < outStatus.Length; i++)
            {
                outStatus[i].UpdateValues(ref refreshSerList);
                chEnable[i] = outStatus[i].Enabled;
            }
        }

        /// <summary>
        /// Event handler to manage a Cam module info event (for SEG code)
        /// </summary>
        /// <param name="info"></param>
        public void CamServiceClearHandler(String[] info)
        {
            // info[0] is the output index, and the whole array is passed to that output.
            outStatus[Convert.ToInt32(info[0])].ChangeServiceDecrypt(info);
        }

        /// <summary>
        /// Event handler to manage a Cam module info event (for SEG code)
        /// </summary>
        /// <param name="camNum"></param>
        public void CamAllServicesClearHandler(byte camNum)
        {
            // Update paints the popup before the loop blocks the UI thread. The 500 ms sleep keeps
            // it visible a little longer after the work ends.
            MPPAdmin.Components.PopupMessage popup = new MPPAdmin.Components.PopupMessage(true, null);
            popup.StartPosition = FormStartPosition.CenterScreen;
            popup.Show();
            popup.Update();
            for (int i = 0; i < outStatus.Length; i++)
            {
                outStatus[i].ChangeAllServicesDecrypt(camNum);
            }
            System.Threading.Thread.Sleep(500);
            popup.Close();
        }

        /// <summary>
        /// Event handler to manage a decr change event (for SEL code)
        /// </summary>
        /// <param name="serList"></param>
        /// <param name="outCh"></param>
        public void OutListDecrChangeHandler(String[] serList, String outCh)
        {
            // Each item replaces the first active entry that matches it except for the last
            // character and does not already start with it. Example: item "2,100,5,1" gives the
            // prefix "2,100,5,". Replacing "2,100,5,0" raises the count (condVal 2), an item
            // ending in ",0" lowers it (condVal 0), and two non-zero values leave it unchanged
            // (condVal 1).
            if (serList != null)
            {
                foreach (string item in serList)
                {
                    // The last field is expected to be a single character, so removing two
                    // characters leaves the prefix with its trailing comma.
                    String serChecked = item.Substring(0, item.Length - 2);
                    for (int j = 0; j < activeOutSerList.Count; j++)
                    {
                        if (activeOutSerList[j].StartsWith(serChecked) && !activeOutSerList[j].StartsWith(item))
                        {
                            int condVal;
                            if (item.EndsWith(",0"))
                                condVal = 0;
                            else
                            {
                                if (activeOutSerList[j].EndsWith(",0"))
                                    condVal = 2;
                                else
                                    condVal = 1;
                            }
                            activeOutSerList[j] = item;
                            if (condVal.Equals(0))
                            {
                                numActiveSerDecr -= 1;
                                break;
                            }
                            else if (condVal.Equals(2))
                            {
                                numActiveSerDecr += 1;
                                break;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Method to manage global command answer (inservice change)
        /// </summary>
        /// <param name="status"></param>
        public void GlobalCmdListChange(GetGlobalStatus status)
        {
            // OUT List change
            UInt32 listChange = Convert.ToUInt32(status.Output_list_change);
            // Bit i of Output_list_change marks output list i; for example 0x5 sets flags 0 and 2.
            // Flags are only set here, never cleared, so a change stays pending until something
            // else resets it.
            for (int i = 0; i < 18; i++)
            {
                bool changedEvent = Convert.ToBoolean((listChange >> i) & 0x01);
                if (changedEvent)
                    refreshSerList[i] = changedEvent;
            }

            // CAM List change
            listChange = Convert.ToByte(status.Cam_list_change);
            for (int i = 0; i < 4; i++)
            {
                bool changedEvent = Convert.ToBoolean((listChange >> i) & 0x01);
                if (changedEvent)
                    refreshSerList[18 + i] = changedEvent;
            }
        }

        /// <summary>
        /// Method to manage raw input list change (for high level code)
        /// </summary>
        /// <param name="status"></param>
        public void GlobalInputListChange(GetGlobalStatus status)
        {
            // Only outputs whose SrcOutType is 6 take the raw input list.
            for (int i = 0; i < outStatus.Length; i++)
            {
                if (outStatus[i].SrcOutType.Equals((byte)6))
                    outStatus[i].AsiRawListUpdate(status.Input_list_ready);
            }
        }

        /// <summary>
        /// Method to manage event from select button
        /// </summary>
        /// <param name="ser"></param>
        public void InServiceRequestHandler(String ser)
        {
            // ser has the form "input tab key,sid,output". The service is fetched through the
            // page's RetrieveService method by reflection, and a missing tab is logged. A missing
            // tab or service ends in a not-found popup instead of a call to CollectInServiceInfo.
            InServiceDetail inSer = null;
            String inCh = ser.Split(',')[0];
            String sid = ser.Split(',')[1];
            byte outCh = Convert.ToByte(ser.Split(',')[2]);
            int index = inputTabGroup.TabPages.IndexOfKey(inCh);
            try
            {
                TabPage page = inputTabGroup.TabPages[index];
                inSer = (InServiceDetail)page.Controls[0].GetType().GetMethod("RetrieveService").Invoke(page.Controls[0], new object[] { sid });
            }
            catch (ArgumentOutOfRangeException)
            {
                Debugger.ManageEvent("Unexpected input index in output list", 0, "InServiceRequestHandler", null);
            }
            if (inSer != null)
            {
                outStatus[outCh].CollectInServiceInfo(inSer);
            }                
            else
            {
                PopupMessage popup = new PopupMessage(Resources.msgInSerNotFound);
                popup.ShowDialog();
                popup.Dispose();
            }
            
        }

        /// <summary>
        /// Method to manage quick action event
        /// </summary>
        /// <param name="action"></param>
        public void QuickActionHandler(ConfigTable.QuickAction action)
        {
            // The popup is painted before the work starts. DelAllSer and DelAllLcns go to every
            // output, DelAllCam goes to every CAM set, and any other action only shows and closes
            // the popup.
            MPPAdmin.Components.PopupMessage popup = new MPPAdmin.Components.PopupMessage(true, null);
            popup.StartPosition = FormStartPosition.CenterScreen;
            popup.Show();
            popup.Update();
            switch (action)
            {
                case BeltaDex.Configuration.ConfigTable.QuickAction.DelAllSer:
                    for (int i = 0; i < outStatus.Length; i++)
                    {
                        outStatus[i].QuickActions(action);
                    }
                    Debugger.ManageEvent("User deleted all services through quick action", 2, "QuickActionHandler", null);
                    break;

                case BeltaDex.Configuration.ConfigTable.QuickAction.DelAllLcns:
                    for (int i = 0; i < outStatus.Length; i++)
                    {
                        outStatus[i].QuickActions(action);
                    }
                    Debugger.ManageEvent("User restored all LCNs through quick action", 2, "QuickActionHandler", null);
                    break;

                case BeltaDex.Configuration.ConfigTable.QuickAction.DelAllCam:
                    for (int i = 0; i < camSetStatus.Length; i++)
                    {
                        camSetStatus[i].QuickActions(action);
                    }
                    Debugger.ManageEvent("User restored all CAMs lists through quick action", 2, "QuickActionHandler", null);
                    break;
            }
            popup.Close();
        }
    }
}
