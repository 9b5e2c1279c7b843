/*
 * Builds named instrument operations on top of the inherited serial layer. Each operation looks up
 * its command text in cmdTable by CommandIndex, sends it with executeCommand, checks the reply
 * against the table's response template with CheckResponse, and stores what it learns in a
 * PC8020Properties object exposed through a read-only property. That object also holds two flags
 * the methods share: whether continuous data transmission is on and whether the instrument is
 * under external control. Most commands read the transmission flag, turn streaming off with ZD,
 * send their command, and turn it on again with ZE if it had been on. The base class must already
 * have an open connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace FTDriverModule_802x
{
    public class PC8020CommandIF : CommMgr
    {
        /// <summary>
        /// Pairs the text sent with the expected reply template; letters such as x, v, mm and yy
        /// are placeholders, since CheckResponse compares only the first character and the length.
        /// </summary>
        public struct TY_COMMAND
        {
            public string cmdStr;
            public string resStr;

            public TY_COMMAND(string command, string response)
            {
                cmdStr = command;
                resStr = response;
            }
        }

        /// <summary>
        /// Keys into cmdTable, numbered from 0.
        /// </summary>
        public enum CommandIndex
        {
            INVOKE_EXTERNAL_CONTROL = 0,
            RELEASE_FROM_EXTERNAL_CONTROL,
            SWITCH_VALVE_ON,
            SWITCH_VALVE_OFF,
            DISABLE_AUTO_DATA_XMIT,
            ENABLE_AUTO_DATA_XMIT,
            REQUEST_BATPUL_STATUS,
            REQUEST_SETTINGS,
            AMBIENT_PURGE_TIME,
            AMBIENT_SAMPLE_TIME,
            MASK_PURGE_TIME,
            MASK_SAMPLE_TIME,
            FIT_FACTOR_PASS_LEVELS,
            SERIAL_NUMBER,
            RUN_TIME_SINCE_LAST_SERVICED,
            DATE_LAST_SERVICED,
            TURN_POWER_OFF,
            SET_MASK_SAMPLE_TIME,
            SET_AMBIENT_SAMPLE_TIME,
            SET_MASK_PURGE_TIME,
            SET_AMBIENT_PURGE_TIME,
            SET_FIT_FACTOR_PASS_LEVEL,
            DISP_CONC_ON_PC,
            DISP_FF_PASS_LEVEL_ON_PC,
            DISP_FF_ON_PC,
            DISP_OVERALL_FF_ON_PC,
            DISP_EXERCISE_NUM_ON_PC,
            DISP_INDICATOR_MESSAGE_ON_PC,
            CLEAR_DISPLAY_ON_PC,

            SOUND_BEEPER_ON_PC,
            N95_PRESENT,
            SERIAL_NUMBER_NEW
        };

        /// <summary>
        /// Scratch copy of the transmission flag; each method reloads it from the properties object
        /// before its disable and re-enable steps.
        /// </summary>
        private bool m_autoDataXmitState;

        /// <summary>
        /// Holds results parsed from replies along with the transmission and control flags.
        /// </summary>
        private PC8020Properties portaCountParams = new PC8020Properties();
        /// <summary>
        /// Entries with empty command text are never sent; their templates line up with the
        /// settings-reply lines that ParseSettingsString reads by column.
        /// </summary>
        private Dictionary<CommandIndex, TY_COMMAND> cmdTable = new Dictionary<CommandIndex, TY_COMMAND>
        {
            //Program Commands - Commands sent from the PC to the 8020A.
            {CommandIndex.INVOKE_EXTERNAL_CONTROL, new TY_COMMAND ("J", "OK")},
            {CommandIndex.RELEASE_FROM_EXTERNAL_CONTROL, new TY_COMMAND ("G", "G")},
            {CommandIndex.SWITCH_VALVE_ON, new TY_COMMAND ("VN", "VN")},
            {CommandIndex.SWITCH_VALVE_OFF, new TY_COMMAND ("VF", "VF")},
            {CommandIndex.DISABLE_AUTO_DATA_XMIT, new TY_COMMAND ("ZD", "ZD")},
            {CommandIndex.ENABLE_AUTO_DATA_XMIT, new TY_COMMAND ("ZE", "ZE")},
            {CommandIndex.REQUEST_BATPUL_STATUS, new TY_COMMAND ("R", "Rxx")},
            {CommandIndex.REQUEST_SETTINGS, new TY_COMMAND ("S", "S")},
            {CommandIndex.AMBIENT_PURGE_TIME, new TY_COMMAND ("", "STPA 000vv")},
            {CommandIndex.AMBIENT_SAMPLE_TIME, new TY_COMMAND ("", "STA  000vv")},
            {CommandIndex.MASK_PURGE_TIME, new TY_COMMAND ("", "STPM 000vv")},
            {CommandIndex.MASK_SAMPLE_TIME, new TY_COMMAND ("", "STMxx000vv")},
            {CommandIndex.FIT_FACTOR_PASS_LEVELS, new TY_COMMAND ("", "SP xxvvvvv")},
            {CommandIndex.SERIAL_NUMBER, new TY_COMMAND ("", "SS802vvvvv")},
            {CommandIndex.RUN_TIME_SINCE_LAST_SERVICED, new TY_COMMAND ("", "SR   vvvvv")},
            {CommandIndex.DATE_LAST_SERVICED, new TY_COMMAND ("", "SD   0mmyy")},
            {CommandIndex.TURN_POWER_OFF, new TY_COMMAND ("Y", "Y")},
            {CommandIndex.SET_MASK_SAMPLE_TIME, new TY_COMMAND ("PTMxxvv", "PTMxxvv")},
            {CommandIndex.SET_AMBIENT_SAMPLE_TIME, new TY_COMMAND ("PTA00vv", "PTA00vv")},
            {CommandIndex.SET_MASK_PURGE_TIME, new TY_COMMAND ("PTPM0vv", "PTPM0vv")},
            {CommandIndex.SET_AMBIENT_PURGE_TIME, new TY_COMMAND ("PTPA0vv", "PTPA0vv")},
            {CommandIndex.SET_FIT_FACTOR_PASS_LEVEL, new TY_COMMAND ("PPxxvvvvv", "PPxxvvvvv")},
            {CommandIndex.DISP_CONC_ON_PC, new TY_COMMAND ("Dxxxxxx.xx", "Dxxxxxx.xx")},
            {CommandIndex.DISP_FF_PASS_LEVEL_ON_PC, new TY_COMMAND ("Lxxxxxx", "Lxxxxxx")},
            {CommandIndex.DISP_FF_ON_PC, new TY_COMMAND ("Fxxxxxx.x", "Fxxxxxx.x")},
            {CommandIndex.DISP_OVERALL_FF_ON_PC, new TY_COMMAND ("Axxxxxx.x", "Axxxxxx.x")},
            {CommandIndex.DISP_EXERCISE_NUM_ON_PC, new TY_COMMAND ("Nxx", "Nxx")},
            {CommandIndex.DISP_INDICATOR_MESSAGE_ON_PC, new TY_COMMAND ("Ixxxxxxxx", "Ixxxxxxxx")},
            {CommandIndex.CLEAR_DISPLAY_ON_PC, new TY_COMMAND ("K", "K")},

            //Utility Commands


            {CommandIndex.SOUND_BEEPER_ON_PC, new TY_COMMAND ("B05", "Bxx")},
            {CommandIndex.N95_PRESENT, new TY_COMMAND ("Q", "Qx")},
            {CommandIndex.SERIAL_NUMBER_NEW, new TY_COMMAND ("OS", "SS802vvvvv")}
        };

        private enum TY_MATCH
        {
            RESPONSE_MATCH = 0,       // The response was excatly as espected.
	        RESPONSE_ERROR,           // An error occured, the response was unknown.
	        RESPONSE_WRITE_PROTECTED, // A program command was sent while the state was EXTERNAL control.
	        RESPONSE_TOO_LONG,        // The response was longer than excpected.
	        RESPONSE_NO_MATCH,        // The start of the response did not match the expected.
	        RESPONSE_TOO_SHORT        // The response was shorter than expected.  
        }
        /// <summary>
        /// Result of the most recent CheckResponse, overwritten on every call.
        /// </summary>
        private TY_MATCH status = TY_MATCH.RESPONSE_ERROR;

        /// <summary>
        /// Fixed culture so numbers with a decimal point parse the same on any machine locale.
        /// </summary>
        private CultureInfo ciEN = new CultureInfo("en-US");

        public PC8020Properties PortaCountParams
        {
            get { return portaCountParams; }
        }

        /// <summary>
        /// Sends R and reads the template "Rxx": a G at index 1 sets battery status true, and a G
        /// at index 2 sets pulse status true. For the reply "RGB", battery is true and pulse is
        /// false. Returns false on a failed exchange or a reply of the wrong shape, with both
        /// statuses unchanged.
        /// </summary>
        public bool GetBatteryStatus()
        {
            CommandIndex command = CommandIndex.REQUEST_BATPUL_STATUS;
            string response = String.Empty;
            bool retVal = true;

            m_autoDataXmitState = false;
            m_autoDataXmitState = portaCountParams.GetAutoDataXmit();
            if (m_autoDataXmitState == true)
                DisableContinuousDataXmit();

            //We can't use the SendIndexedCommand here because the 8020 doesn't send a response terminated
            //  by 0d0a, which we remove.  So the check response thinks it was too short.
            if (executeCommand(cmdTable[command].cmdStr, ref response))
            {
                // CheckResponse trims CR and LF itself, so the raw reply can be passed in.
                if (CheckResponse(command, response) != TY_MATCH.RESPONSE_MATCH)
                    retVal = false;
                else
                {
                    // A match guarantees exactly three characters, so both Substring calls stay in
                    // range.
                    portaCountParams.SetBatteryStatus((response.Substring(1, 1) == "G") ? true : false);
                    portaCountParams.SetPulseStatus((response.Substring(2, 1) == "G") ? true : false);
                }
            }
            else
                retVal = false;

            // Streaming is turned back on only if it was on before this call.
            if (m_autoDataXmitState == true)
                EnableContinuousDataXmit();

            return retVal;

        }

        /// <summary>
        /// Sends Q; only the exact reply "QY" marks the attachment present, and any other reply
        /// such as "QN" marks it absent. When the exchange fails, the stored value is left alone
        /// and false is returned.
        /// </summary>
        public bool CheckN95CompStatus()
        {
            string strValue = string.Empty;
            bool retVal = true;
            CommandIndex cmndIdx = CommandIndex.N95_PRESENT;

            if (SendIndexedCommand(cmndIdx, out strValue))
                portaCountParams.SetN95CompAttached((strValue == "QY"));
            else
                retVal=false;

            return retVal;

        }

        /// <summary>
        /// Sends one table command inside the streaming bracket and trims trailing CR and LF from
        /// the reply. Returns true only if the send and read succeed and, when streaming was on,
        /// turning it back on also reports success.
        /// </summary>
        private bool SendIndexedCommand(CommandIndex command, out string response)
        {
            response = String.Empty;
            bool retVal = true;

            m_autoDataXmitState = false;
            m_autoDataXmitState = portaCountParams.GetAutoDataXmit();
            if ((m_autoDataXmitState == true) && (!DisableContinuousDataXmit()))
                return false;

            if (executeCommand(cmdTable[command].cmdStr, ref response))
                response = response.TrimEnd(new char[] { '\r', '\n' });
            else
                retVal = false;

            if (m_autoDataXmitState == true)
                retVal = retVal && EnableContinuousDataXmit();

            return retVal;
        }

        /// <summary>
        /// Checks in two stages: the reply's shape with CheckResponse, then exact equality with the
        /// template. "VN" passes for SWITCH_VALVE_ON, while "VX" has the right first letter and
        /// length but fails the equality test.
        /// </summary>
        private bool SendIndexedCommandCheckResponse(CommandIndex command)
        {
            string response = String.Empty;
            bool retVal = true;

            if (SendIndexedCommand(command, out response))
            {
                if (CheckResponse(command, response) != TY_MATCH.RESPONSE_MATCH)
                    retVal = false;
                else
                    retVal = (response == cmdTable[command].resStr);
            }
            else
                retVal = false;

            return retVal;
        }

        public bool SwitchValve_ON()
        {
            return SendIndexedCommandCheckResponse(CommandIndex.SWITCH_VALVE_ON);
        }

        public bool SwitchValve_OFF()
        {
            return SendIndexedCommandCheckResponse(CommandIndex.SWITCH_VALVE_OFF);
        }

        /// <summary>
        /// Turns streaming off unconditionally but turns it back on only if the stored flag said it
        /// was on. The settings come back as one 372-character block read with a 3000 ms timeout,
        /// which can take about 7 s in the worst case.
        /// </summary>
        public bool RequestSettings()
        {
            string strMasterString = string.Empty;

            m_autoDataXmitState = false;
            bool successful = true;

            m_autoDataXmitState = portaCountParams.GetAutoDataXmit();
            DisableContinuousDataXmit();

            //The instrument sends all settings in one block of 372 bytes
            if (executeCommand(cmdTable[CommandIndex.REQUEST_SETTINGS].cmdStr, ref strMasterString, 2, 372, 3000))
            {
                // Success here depends on every reply line having a recognized prefix.
                successful = ParseSettingsString(strMasterString);
            }
            else
                successful = false;

            if (m_autoDataXmitState == true)
                EnableContinuousDataXmit();

            return successful;
        }

        /// <summary>
        /// Flushes, sends ZD, then makes up to four more 50 ms reads until a reply starts with ZD.
        /// The flag is cleared and true is returned whatever the instrument answered.
        /// </summary>
        public bool DisableContinuousDataXmit()
        {
            string strResp = string.Empty;

            ClearAllPortData();
            executeCommand(cmdTable[CommandIndex.DISABLE_AUTO_DATA_XMIT].cmdStr, ref strResp);
            int i = 4;
            while (!strResp.StartsWith("ZD") && (i-- > 0))
            {
                GetDataAuto(ref strResp, 50);
            }
            portaCountParams.SetAutoDataXmit(false);

            return true;
        }

        /// <summary>
        /// Sends ZE without checking the reply, records streaming as on, and always returns true.
        /// </summary>
        public bool EnableContinuousDataXmit()
        {
            string strResp = string.Empty;

            executeCommand(cmdTable[CommandIndex.ENABLE_AUTO_DATA_XMIT].cmdStr, ref strResp);
            portaCountParams.SetAutoDataXmit(true);

            return true;
        }

        /// <summary>
        /// Beeps with a count n from 1 to 99 written as two digits, so 5 becomes "B05";
        /// out-of-range values send "B01". Streaming is paused around the command.
        /// </summary>
        public void SoundBeep(int n)
        {
            string str = "B01";
            string resp = string.Empty;

            if ((n >= 1) && (n <= 99))
                str = string.Format("B{0}", n.ToString("00."));

            m_autoDataXmitState = portaCountParams.GetAutoDataXmit();
            if (m_autoDataXmitState == true)
                DisableContinuousDataXmit();

            //We don't care if this executes correctly or not.
            executeCommand(str, ref resp);

            if (m_autoDataXmitState == true)
                EnableContinuousDataXmit();
        }

        /// <summary>
        /// Classifies a reply against the command's template after trimming trailing CR and LF. If
        /// the first letter matches, the length decides the result: with template "Rxx", "RG" is
        /// too short, "RGG" matches and "RGGG" is too long. If the first letter differs, a reply
        /// starting with E is an error, one starting with W is write-protected, and anything else,
        /// including an empty reply, is no match.
        /// </summary>
        private TY_MATCH CheckResponse(CommandIndex command, string strResp)
        {
            status = TY_MATCH.RESPONSE_NO_MATCH;
            string str;
            int len;

            //The response from the Respirator doesn't always send back the returns, so we eliminate
            //  the returns from the compare.
            strResp = strResp.TrimEnd(new char[] { '\r', '\n' });

            str = cmdTable[command].resStr;
            // Only the template's first character is compared; the rest of it just sets the
            // expected length.
            if (strResp.StartsWith(str.Substring(0, 1)))
            {
                status = TY_MATCH.RESPONSE_MATCH;
                len = strResp.Length;
                if (len != 0)
                {
                    if (strResp.Length < str.Length)
                        status = TY_MATCH.RESPONSE_TOO_SHORT;
                    else
                        if (strResp.Length > str.Length)
                            status = TY_MATCH.RESPONSE_TOO_LONG;
                }
            }
            else
            {
                status = TY_MATCH.RESPONSE_NO_MATCH;
                if (strResp.StartsWith("E"))
                {
                    status = TY_MATCH.RESPONSE_ERROR;
                }
                else
                    if (strResp.StartsWith("W"))
                    {
                        status = TY_MATCH.RESPONSE_WRITE_PROTECTED;
                    }

            }

            return status;

        }

        /// <summary>
        /// Does nothing and returns true if the control flag is already set. Otherwise it sends J,
        /// reads up to five more 1 s lines until one starts with OK or EJ, and sets the flag only
        /// when that line is exactly "OK" or "EJ", so "OK1" would fail.
        /// </summary>
        public bool InvokeExternalControl()
        {
            bool retVal = true;
            string strResp = string.Empty;

            if (!portaCountParams.GetControl())
            {
                if (executeCommand(cmdTable[CommandIndex.INVOKE_EXTERNAL_CONTROL].cmdStr, ref strResp))
                {
                    strResp = strResp.TrimEnd(new char[] { '\r', '\n' });
                    int i = 0;
                    while (!(strResp.StartsWith("OK") || strResp.StartsWith("EJ")) && (i++ <= 4))
                    {
                        GetDataAuto(ref strResp, 1000);
                    }
                    if ((strResp=="OK")||(strResp=="EJ"))
                    {
                        portaCountParams.SetControl(true);
                        retVal = true;
                    }
                    else
                    {
                        portaCountParams.SetControl(false);
                        retVal=false; 
                    }

                }
                else
                    retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Streaming is always turned off first. G is sent only if the control flag is set, its
        /// reply is not checked, and the flag ends up cleared whatever happens; false means only
        /// that G could not be exchanged.
        /// </summary>
        public bool ReleaseFromExternalControl()
        {
            string strCmd=string.Empty;
            string strResp=string.Empty;
            bool retVal=true;

            DisableContinuousDataXmit();

            //Don't release if we are not in external control
            if (portaCountParams.GetControl())
            {
                strCmd = cmdTable[CommandIndex.RELEASE_FROM_EXTERNAL_CONTROL].cmdStr;
                if (executeCommand(strCmd, ref strResp))
                {
                    portaCountParams.SetControl(false);
                }
                else
                    retVal = false;
            }

            portaCountParams.SetControl(false);

            return retVal;
        }

        /// <summary>
        /// Reads one streamed line with a 2 s timeout. value gets the trimmed text even when it is
        /// not numeric, and true is returned only if that text parses as a float, such as
        /// "1234.56". On a failed read, value is left unchanged.
        /// </summary>
        public bool GetParticleConcData(ref string value)
        {
            string strResp = String.Empty;
            bool goodRead = true;
            float fTmp;

            if (GetDataAuto(ref strResp, 2000))
            {
                value = strResp.TrimEnd(new char[] { '\r', '\n' });
                goodRead = float.TryParse(value, NumberStyles.Any, ciEN, out fTmp);
            }
            else
                goodRead = false;

            return goodRead;
        }

        /// <summary>
        /// Splits the reply on CRLF, dropping empty pieces, and routes each line by its prefix to
        /// fixed columns that line up with the table templates. An unknown prefix stops parsing and
        /// returns false, keeping values already stored; a line shorter than its columns makes
        /// Substring throw.
        /// </summary>
        private bool ParseSettingsString(string settings)
        {
            string[] delimitedStrings = { "\r\n" };
            string[] results;
            bool successful = true;

            results = settings.Split(delimitedStrings, StringSplitOptions.RemoveEmptyEntries);

            foreach (string str in results)
            {
                //STPA    52               <MA>                  // Ambient purge time in seconds
                if (str.StartsWith("STPA"))
                {
                    int n = 0;

                    // Columns 8 and 9 are the "vv" of the template "STPA 000vv"; a value that does
                    // not parse is stored as 0.
                    int.TryParse(str.Substring(8, 2), out n);
                    portaCountParams.SetAmbientPurgeTime((uint)n);
                }//STA     24               <MB>                  // Ambient sample time in seconds
                else if (str.StartsWith("STA"))
                {
                    int n = 0;

                    int.TryParse(str.Substring(8, 2), out n);
                    portaCountParams.SetAmbientSampleTime((uint)n);
                }//STPM    14               <MC>                  // 3 Masks purge time in seconds
                else if (str.StartsWith("STPM"))
                {
                    int n = 0;

                    int.TryParse(str.Substring(8, 2), out n);
                    portaCountParams.SetMaskPurgeTime((uint)n);
                }//STM1    24               <MD-MF>           //  Average sample time for Mask 1 test in seconds
                else if (str.StartsWith("STM"))
                {
                    int indexNum = 0, n = 0;

                    int.TryParse(str.Substring(3, 2), out indexNum);
                    int.TryParse(str.Substring(8, 2), out n);
                    // The two digits at columns 3 and 4 give the mask number, which is made
                    // zero-based: "01" becomes index 0.
                    portaCountParams.SetMaskSampleTime(indexNum - 1, (uint)n);
                }//SP 1 0001000    <MG-MN>           //  Pass Level of Fit Factor for exercise 1...5
                else if (str.StartsWith("SP"))
                {
                    int indexNum = 0, n = 0;

                    int.TryParse(str.Substring(3, 2), out indexNum);
                    // For "SP xxvvvvv", the exercise number comes from columns 3 and 4 and the
                    // five-digit level from columns 5 to 9.
                    int.TryParse(str.Substring(5, 5), out n);
                    portaCountParams.SetFitFactorPassLvls(indexNum - 1, (uint)n);
                }//SS 8020001      <MO-MS>             //  Serial number of instrument
                else if (str.StartsWith("SS"))
                {
                    string tmpStr;

                    // The serial number is rebuilt from the five digits at columns 5 to 9 with
                    // "802" in front: "SS80212345" gives "80212345".
                    tmpStr = string.Format("802{0}", str.Substring(5, 5));
                    portaCountParams.SetSerialNumber(tmpStr);
                }//SR   1234       <MT-MW>             //  Run time in hours since factory serviced
                else if (str.StartsWith("SR"))
                {
                    int n = 0;

                    int.TryParse(str.Substring(5, 5), out n);
                    portaCountParams.SetRunTimeSinceLastService(n);
                }//SD   1203       <MX-MY>          //  Date since last factory servicing
                else if (str.StartsWith("SD"))
                {
                    int mm = 0, yy = 0;

                    // For "SD   0mmyy", the month is read from columns 6 and 7 and the two-digit
                    // year from columns 8 and 9.
                    int.TryParse(str.Substring(6, 2), out mm);
                    int.TryParse(str.Substring(8, 2), out yy);
                    portaCountParams.SetDateLastServiced_month(mm);
                    portaCountParams.SetDateLastServiced_year(yy);
                }
                else
                {
                    successful = false;
                    break;
                }
            }

            return successful;
        }

    }
}
