/*
 * Turns instrument operations into the short text commands of cmdTable and checks the replies,
 * building on the serial exchange inherited from CommMgr. Most operations follow one pattern. They
 * note from portaCountParams whether automatic data transmission is on and switch it off with ZD
 * so data lines do not mix with the reply. Then they send the command, parse its reply, and send
 * ZE again if transmission was on before. Replies are checked by CheckResponse against a template,
 * and results such as status, serial number and control state are stored in portaCountParams,
 * which callers reach through PortaCountParams.
 */
using FTDriverModule_8020M;
using System;
using System.IO.Ports;
using System.Collections.Generic;

namespace FTDriverModule_8020M
{

    public class PC8020MCommandIF : CommMgr
    {
        #region Private data
        /// <summary>
        /// Shared record of instrument state. Besides readings it holds the auto-transmit and
        /// external-control flags, which decide which commands get sent here.
        /// </summary>
        private PC8020MProperties portaCountParams = new PC8020MProperties();
        #endregion private data
        #region utility functions and definitions
        //
        // enums specific to communications
        //
        public struct TY_COMMAND
        {
            /// <summary>
            /// Text written to the port. It is empty for entries that only describe lines of the S
            /// reply.
            /// </summary>
            public string cmdStr;
            /// <summary>
            /// Reply template, in which lowercase letters mark variable characters. CheckResponse
            /// uses only its first character and its length.
            /// </summary>
            public string resStr;
            public TY_COMMAND(string command, string response) { cmdStr = command; resStr = response; }
        };

        public enum CommandIndex : int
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
            SERIAL_NUMBER_NEW,
            PATI_SERIAL_NUMBER,
            PATI_FIRMWARE_VERSION
        };

        /// <summary>
        /// Every CommandIndex value has an entry, so the indexer lookups below always find one. For
        /// example, REQUEST_BATPUL_STATUS sends R and expects three characters starting with R.
        /// </summary>
        private Dictionary<PC8020MCommandIF.CommandIndex, TY_COMMAND> cmdTable = new Dictionary<PC8020MCommandIF.CommandIndex, TY_COMMAND>
        {
            { PC8020MCommandIF.CommandIndex.INVOKE_EXTERNAL_CONTROL,       new TY_COMMAND("J"       , "OK"          ) },
            { PC8020MCommandIF.CommandIndex.RELEASE_FROM_EXTERNAL_CONTROL, new TY_COMMAND("G"       , "G"           ) },
            { PC8020MCommandIF.CommandIndex.SWITCH_VALVE_ON,               new TY_COMMAND("VN"      , "VN"          ) },
            { PC8020MCommandIF.CommandIndex.SWITCH_VALVE_OFF,              new TY_COMMAND("VF"      , "VF"          ) },
            { PC8020MCommandIF.CommandIndex.DISABLE_AUTO_DATA_XMIT,        new TY_COMMAND("ZD"      , "ZD"          ) },
            { PC8020MCommandIF.CommandIndex.ENABLE_AUTO_DATA_XMIT,         new TY_COMMAND("ZE"      , "ZE"          ) },
            { PC8020MCommandIF.CommandIndex.REQUEST_BATPUL_STATUS,         new TY_COMMAND("R"       , "Rxx"         ) },
            { PC8020MCommandIF.CommandIndex.REQUEST_SETTINGS,              new TY_COMMAND("S"       , "S"           ) },
            { PC8020MCommandIF.CommandIndex.AMBIENT_PURGE_TIME,            new TY_COMMAND("",             "STPA 000vv"    ) },
            { PC8020MCommandIF.CommandIndex.AMBIENT_SAMPLE_TIME,           new TY_COMMAND("",             "STA  000vv"    ) },
            { PC8020MCommandIF.CommandIndex.MASK_PURGE_TIME,               new TY_COMMAND("",             "STPM 000vv"    ) },
            { PC8020MCommandIF.CommandIndex.MASK_SAMPLE_TIME,              new TY_COMMAND("",             "STMxx000vv"    ) },
            { PC8020MCommandIF.CommandIndex.FIT_FACTOR_PASS_LEVELS,        new TY_COMMAND("",             "SP xxvvvvv"    ) },
            { PC8020MCommandIF.CommandIndex.SERIAL_NUMBER,                 new TY_COMMAND("",             "SS802vvvvv"    ) },
            { PC8020MCommandIF.CommandIndex.RUN_TIME_SINCE_LAST_SERVICED,  new TY_COMMAND("",             "SR   vvvvv"    ) },
            { PC8020MCommandIF.CommandIndex.DATE_LAST_SERVICED,            new TY_COMMAND("",             "SD   0mmyy"    ) },
            { PC8020MCommandIF.CommandIndex.TURN_POWER_OFF,                new TY_COMMAND("Y",            "Y"             ) },
            { PC8020MCommandIF.CommandIndex.SET_MASK_SAMPLE_TIME,          new TY_COMMAND("PTMxxvv",      "PTMxxvv"       ) },
            { PC8020MCommandIF.CommandIndex.SET_AMBIENT_SAMPLE_TIME,       new TY_COMMAND("PTA00vv",      "PTA00vv"       ) },
            { PC8020MCommandIF.CommandIndex.SET_MASK_PURGE_TIME,           new TY_COMMAND("PTPM0vv",      "PTPM0vv"       ) },
            { PC8020MCommandIF.CommandIndex.SET_AMBIENT_PURGE_TIME,        new TY_COMMAND("PTPA0vv",      "PTPA0vv"       ) },
            { PC8020MCommandIF.CommandIndex.SET_FIT_FACTOR_PASS_LEVEL,     new TY_COMMAND("PPxxvvvvv",    "PPxxvvvvv"     ) },
            { PC8020MCommandIF.CommandIndex.DISP_CONC_ON_PC,               new TY_COMMAND("Dxxxxxx.xx",   "Dxxxxxx.xx"    ) },
            { PC8020MCommandIF.CommandIndex.DISP_FF_PASS_LEVEL_ON_PC,      new TY_COMMAND("Lxxxxxx",      "Lxxxxxx"       ) },
            { PC8020MCommandIF.CommandIndex.DISP_FF_ON_PC,                 new TY_COMMAND("Fxxxxxx.x",    "Fxxxxxx.x"     ) },
            { PC8020MCommandIF.CommandIndex.DISP_OVERALL_FF_ON_PC,         new TY_COMMAND("Axxxxxx.x",    "Axxxxxx.x"     ) },
            { PC8020MCommandIF.CommandIndex.DISP_EXERCISE_NUM_ON_PC,       new TY_COMMAND("Nxx",          "Nxx"           ) },
            { PC8020MCommandIF.CommandIndex.DISP_INDICATOR_MESSAGE_ON_PC,  new TY_COMMAND("Ixxxxxxxx",    "Ixxxxxxxx"     ) },
            { PC8020MCommandIF.CommandIndex.CLEAR_DISPLAY_ON_PC,           new TY_COMMAND("K",            "K"             ) },
            { PC8020MCommandIF.CommandIndex.SOUND_BEEPER_ON_PC,            new TY_COMMAND("B05",          "Bxx"           ) },
            { PC8020MCommandIF.CommandIndex.N95_PRESENT,                   new TY_COMMAND("Q",            "Qx"            ) },
            // returned response to SERIAL_NUMBER_NEW differs from SERIAL_NUMBER.  The latter is unterminated.
            { PC8020MCommandIF.CommandIndex.SERIAL_NUMBER_NEW,             new TY_COMMAND("OS",              "SS802vvvvv" ) },
            { PC8020MCommandIF.CommandIndex.PATI_SERIAL_NUMBER,            new TY_COMMAND("RDSN",            "RDSN vvvvv" ) },
            { PC8020MCommandIF.CommandIndex.PATI_FIRMWARE_VERSION,         new TY_COMMAND("FWVER",           "FWVER x.xx.x" ) },
        };
        /// <summary>
        /// Holds the last result of CheckResponse; it is written only there and is also returned
        /// from it.
        /// </summary>
        private TY_MATCH status = TY_MATCH.RESPONSE_ERROR;
        /// <summary>
        /// A fixed culture, so that a concentration such as 1234.56 parses with a dot as the
        /// decimal separator whatever the machine culture is.
        /// </summary>
        private System.Globalization.CultureInfo ciEN = new System.Globalization.CultureInfo("en-US");
        #endregion utility functions and definitions
        #region device operations

        public PC8020MProperties PortaCountParams { get { return portaCountParams; } }

        /// <summary>
        /// Reads battery and alcohol status from the R reply. The second character is battery and
        /// the third is alcohol, and G means good for each. When the command fails the status
        /// setters are not called and false is returned.
        /// </summary>
        public bool GetInstrumentStatus()
        {
            string resp = string.Empty;
            bool ret = true;
            m_autoDataXmitState = false;

            // This saved copy decides at the end whether ZE is sent again, because
            // DisableContinuousDataXmit clears the stored flag.
            m_autoDataXmitState = portaCountParams.GetAutoDataXmit();
            // need to turn autotransmit off or the buffer will become clogged corrupting the responses
            // with DATA RESPONSES
            if (m_autoDataXmitState == true)
            {
                DisableContinuousDataXmit();
            }

            if (executeCommand(cmdTable[PC8020MCommandIF.CommandIndex.REQUEST_BATPUL_STATUS].cmdStr, ref resp, 1, 0, 1000))
            {
                if (CheckResponse(PC8020MCommandIF.CommandIndex.REQUEST_BATPUL_STATUS, resp) != PC8020MCommandIF.TY_MATCH.RESPONSE_MATCH)
                {
                    ret = false;
                }
                else
                {
                    // A match guarantees exactly three characters, so indexes 1 and 2 exist. For
                    // example, RGX gives battery true and alcohol false, since only G counts as
                    // good.
                    portaCountParams.SetBatteryStatus(resp.Substring(1, 1) == "G" ? true : false);
                    portaCountParams.SetAlcoholLevelStatus(resp.Substring(2, 1) == "G" ? true : false);
                }
            }
            else
            {
                ret = false;
            }

            if (m_autoDataXmitState == true)
            {
                EnableContinuousDataXmit();
            }

            return ret;
        }


        public bool CheckN95CompStatus()
        {

            return false;
        }

        /// <summary>
        /// Sends the table command for command with a one-line read and a 1 s timeout, and returns
        /// the reply without trailing CR/LF. Auto transmission is paused around the exchange and
        /// restored afterwards, and a failure to restore also makes the result false. The reply
        /// itself is not checked here.
        /// </summary>
        private bool SendIndexedCommand(PC8020MCommandIF.CommandIndex command, out string response)
        {
            response = string.Empty;
            bool ret = true;

            m_autoDataXmitState = false;

            m_autoDataXmitState = portaCountParams.GetAutoDataXmit();
            if (m_autoDataXmitState == true)
            {
                if (DisableContinuousDataXmit() != true)
                {
                    return false;
                }
            }

            if (executeCommand(cmdTable[command].cmdStr, ref response, 1, 0, 1000))
            {
                // Removes the "\r" left by ReadLine, so for example "VN\r" becomes "VN".
                response = response.TrimEnd('\r', '\n');
            }
            else
            {
                ret = false;
            }

            if (m_autoDataXmitState == true)
            {
                ret = ret && EnableContinuousDataXmit();
            }
            return ret;
        }

        /// <summary>
        /// Succeeds only when the reply passes CheckResponse and also equals the template exactly.
        /// Only commands whose template has no variable letters, such as VN and VF, can succeed
        /// here.
        /// </summary>
        private bool SendIndexedCommandCheckResponse(PC8020MCommandIF.CommandIndex command)
        {
            string resp = string.Empty;
            bool retVal = true;
            if (SendIndexedCommand(command, out resp))
            {
                if (CheckResponse(command, resp) != PC8020MCommandIF.TY_MATCH.RESPONSE_MATCH)
                {
                    retVal = false;
                }
                else
                {
                    retVal = resp == cmdTable[command].resStr;
                }
            }
            else
            {
                retVal = false;
            }
            return retVal;
        }

        public bool SwitchValveToAmbient()
        {
            // Sends VN and returns true only for an exact VN reply.
            return SendIndexedCommandCheckResponse(PC8020MCommandIF.CommandIndex.SWITCH_VALVE_ON);
        }

        public bool SwitchValveToMask()
        {
            // Sends VF and returns true only for an exact VF reply.
            return SendIndexedCommandCheckResponse(PC8020MCommandIF.CommandIndex.SWITCH_VALVE_OFF);
        }

        /// <summary>
        /// Pauses auto transmission even when it is already off, then sends RDSN through the
        /// fixed-count path of executeCommand. That path needs all 372 characters within about 6.8
        /// s: a 3 s wait plus up to nineteen 200 ms passes. The whole reply goes to SetSerialNumber
        /// and its result is returned; on failure an empty serial number is stored. ZE is resent
        /// only if transmission was on before.
        /// </summary>
        public bool RequestSettings()
        {
            string resp = string.Empty;
            m_autoDataXmitState = false;
            bool ret = true;

            m_autoDataXmitState = portaCountParams.GetAutoDataXmit();
            // need to disable autotransmit or the buffer will become clogged corrupting the responses
            // with DATA RESPONSES
            DisableContinuousDataXmit();


            if (executeCommand("RDSN", ref resp, 2, 372, 3000))
            {
                ret = portaCountParams.SetSerialNumber(resp);
            }
            else
            {

                portaCountParams.SetSerialNumber("");
                ret = false;
            }
               
            
            if (m_autoDataXmitState == true)
            {
                EnableContinuousDataXmit();
            }
            return ret;
        }

        public bool ReadSerialNumber(out string SerialNumber)
        {
            string resp;
            bool ret = false;

            if (SendIndexedCommand(PC8020MCommandIF.CommandIndex.PATI_SERIAL_NUMBER, out resp))
            {
                // The reply is split on single spaces and the second piece kept, so "RDSN 12345"
                // gives "12345", which is also stored in portaCountParams. A reply with no space
                // gives an empty string and false, and two spaces in a row leave an empty second
                // piece.
                string[] strs = resp.Split(' ');
                if (strs.Length > 1)
                {
                    SerialNumber = strs[1].Trim();
                    PortaCountParams.SetSerialNumber(SerialNumber);
                    ret = true;
                }
                else
                {
                    SerialNumber = string.Empty;
                    ret = false;
                }
            }
            else
            {
                SerialNumber = string.Empty;
                ret = false;
            }

            return ret;
        }

        public bool ReadFirmwareVersion(out string firmwareVersion)
        {
            string resp;
            bool ret = false;

            if (SendIndexedCommand(PC8020MCommandIF.CommandIndex.PATI_FIRMWARE_VERSION, out resp))
            {
                // Uses the same split as the serial number, so "FWVER x.xx.x" gives "x.xx.x". The
                // value is only returned and is not stored.
                string[] strs = resp.Split(' ');
                if (strs.Length > 1)
                {
                    firmwareVersion = strs[1].Trim();
                    ret = true;
                }
                else
                {
                    firmwareVersion = string.Empty;
                    ret = false;
                }
            }
            else
            {
                firmwareVersion = string.Empty;
                ret = false;
            }

            return ret;
        }

        public bool DisableContinuousDataXmit()
        {
            string resp = string.Empty;
            // Data already waiting is dropped before ZD, so the loop below only has to skip lines
            // that arrive afterwards.
            ClearAllPortData();

            executeCommand(cmdTable[PC8020MCommandIF.CommandIndex.DISABLE_AUTO_DATA_XMIT].cmdStr, ref resp, 1, 0, 1000);
            int tries = 4; // number of auto responses to try and flush

            // Up to four lines are read at 50 ms each until one starts with ZD. This skips data
            // lines sent before the instrument acted on ZD.
            while (resp.StartsWith("ZD") == false && tries-- > 0)
            {
                GetDataAuto(ref resp, 50);
            }
            // The flag is cleared and true is returned whether or not the ZD echo was seen.
            portaCountParams.SetAutoDataXmit(false);
            return true;
        }

        public bool EnableContinuousDataXmit()
        {
            string resp = string.Empty;
            // Only one reply line is read, and it is not checked; the flag is set to true
            // regardless.
            executeCommand(cmdTable[PC8020MCommandIF.CommandIndex.ENABLE_AUTO_DATA_XMIT].cmdStr, ref resp, 1, 0, 1000);

            portaCountParams.SetAutoDataXmit(true);

            return true;
        }

        public void SoundBeep(Int32 n)
        {
            string cmd = "B01";
            string resp = string.Empty;
            // Values from 1 to 99 become a two-digit command, so 5 gives B05. Anything else, such
            // as 0 or 100, keeps B01.
            if ((n >= 1) && (n <= 99))
            {
                cmd = string.Format("B{0}", n.ToString("00."));
            }

            m_autoDataXmitState = portaCountParams.GetAutoDataXmit();
            if (m_autoDataXmitState == true)
            {
                DisableContinuousDataXmit();
            }

            // The beep reply is not checked, and the method reports nothing.
            executeCommand(cmd, ref resp, 1, 0, 1000);

            if (m_autoDataXmitState == true)
            {
                EnableContinuousDataXmit();
            }

        }




        #endregion device operations
        #region private and protected functions

        /// <summary>
        /// Only CheckResponse produces these values, and callers test only for RESPONSE_MATCH.
        /// </summary>
        private enum TY_MATCH : int
        {
            // these enums are basically used for error indication
            RESPONSE_MATCH = 0,
            RESPONSE_ERROR,
            RESPONSE_WRITE_PROTECTED,
            RESPONSE_TOO_LONG,
            RESPONSE_NO_MATCH,
            RESPONSE_TOO_SHORT
        };

        /// <summary>
        /// Scratch copy of the auto-transmit flag. It is taken at the start of each wrapped
        /// operation and used at its end to decide whether to send ZE again.
        /// </summary>
        private bool m_autoDataXmitState;

        /// <summary>
        /// Classifies a reply. If its first character matches the template's, the length decides
        /// between match, too short and too long. Otherwise a reply starting with E is an error,
        /// one starting with W is write-protected, and anything else is no match. Example for the
        /// Rxx template: RGG matches, RG is too short, E1 is an error, and an empty reply is no
        /// match.
        /// </summary>
        private TY_MATCH CheckResponse(PC8020MCommandIF.CommandIndex command, string strResp)
        {

            status = TY_MATCH.RESPONSE_NO_MATCH;

            // Trimming first keeps the "\r" left by ReadLine from making a correct reply look one
            // character too long.
            strResp = strResp.TrimEnd('\r', '\n');

            string cmp = cmdTable[command].resStr;

            if (strResp.StartsWith(cmp.Substring(0, 1)))
            {
                status = TY_MATCH.RESPONSE_MATCH;
                int len = strResp.Length;
                if (len != 0)
                {
                    if (strResp.Length < cmp.Length)
                    {
                        status = TY_MATCH.RESPONSE_TOO_SHORT;

                    }
                    else if (strResp.Length > cmp.Length)
                    {
                        status = TY_MATCH.RESPONSE_TOO_LONG;

                    }
                }

            }
            else
            {
                status = TY_MATCH.RESPONSE_NO_MATCH;
                if (strResp.StartsWith("E"))
                {
                    status = TY_MATCH.RESPONSE_ERROR;
                }
                else if (strResp.StartsWith("W"))
                {
                    status = TY_MATCH.RESPONSE_WRITE_PROTECTED;
                }

            }
            return status;
        }

        /// <summary>
        /// When the control flag is already set, nothing is sent and true is returned. Otherwise J
        /// is sent, and up to five more lines are read at 1 s each until one starts with OK or EJ.
        /// The flag is set only when the final line is exactly OK or EJ with nothing after it. A
        /// failed send returns false without touching the flag.
        /// </summary>
        public bool InvokeExternalControl()
        {
            bool rtn = true;
            string strResp = string.Empty;
            // execute the external control only if external control has not been made (sets a flag)
            if ((portaCountParams.GetControl() != true) && executeCommand(cmdTable[PC8020MCommandIF.CommandIndex.INVOKE_EXTERNAL_CONTROL].cmdStr, ref strResp, 1, 0, 1000))
            {
                // add the below to handle response that are not just 1 line  
                strResp = strResp.TrimEnd('\r', '\n');  // To remove trailing CRLF 
                int retryCount = 0;
                while ((strResp.StartsWith("OK") != true) &&
                        (strResp.StartsWith("EJ") != true) &&
                        (retryCount++ <= 4))
                {
                    GetDataAuto(ref strResp, 1000);
                }
                if ((strResp == "OK") || (strResp == "EJ"))
                {
                    // set external hardware control to true
                    portaCountParams.SetControl(true);
                    rtn = true;
                }
                else
                {
                    portaCountParams.SetControl(false);
                    rtn = false;
                }
            }
            else if (portaCountParams.GetControl() != true)
            {
                rtn = false;
            }
            return rtn; // returning true although control not changed as the flag in code set
        }

        public bool ReleaseFromExternalControl()
        {
            string resp = "";
            string strResp = string.Empty;
            bool ret = true;

            // Auto transmission is always stopped first, even when control was never taken, so the
            // G echo is not mixed with data lines. It is not turned back on here.
            DisableContinuousDataXmit();

            // Check to ensure that the machine has been put into external control
            if (portaCountParams.GetControl() == true)
            {
                resp = cmdTable[PC8020MCommandIF.CommandIndex.RELEASE_FROM_EXTERNAL_CONTROL].cmdStr;
                if (executeCommand(resp, ref strResp, 1, 0, 1000))
                {
                    // for RELEASE command the instrument responds with the same string 
                    // so no point comparing again
                    portaCountParams.SetControl(false);
                }
                else
                {
                    ret = false;
                }
            }

            portaCountParams.SetControl(false); // always cleared to ensure release
            return ret;
        }

        /// <summary>
        /// Reads one auto-transmitted line with a 2 s timeout, without sending a command. value
        /// receives the trimmed text even when it fails to parse. The result is true only if the
        /// text parses as a number in en-US form under NumberStyles.Any. On a read failure value is
        /// left unchanged.
        /// </summary>
        public bool GetParticleConcData(ref string value)
        {
            string strResp = string.Empty;
            bool ret = true;


            if (GetDataAuto(ref strResp, 2000))
            {
                value = strResp.TrimEnd('\r', '\n');  // To remove trailing CRLF
                float fValue;
                ret = float.TryParse(value, System.Globalization.NumberStyles.Any,
                    ciEN, out fValue);
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        // parse the response to 'S' command
        private bool ParseSettingsString(string settings)
        {
            string[] seps = { "\r\n" };
            bool retVal = true;
            // Splits the S reply into lines on CRLF and dispatches on each line's prefix. A line
            // matching no prefix stops the loop and returns false, keeping the values already
            // stored. The Substring offsets assume the fixed-width templates in cmdTable, so a
            // shorter line throws ArgumentOutOfRangeException, and a field that fails to parse is
            // stored as 0.
            string[] strX = settings.Split(seps, StringSplitOptions.RemoveEmptyEntries);

            foreach (string str in strX)
            {
                if (str.StartsWith("STPA"))
                {
                    Int32 resp = 0;
                    // Characters 8 and 9 hold the value, so "STPA 00012" gives 12. The same
                    // offsets serve the STA and STPM lines.
                    Int32.TryParse(str.Substring(8, 2), out resp);
                    portaCountParams.SetAmbientPurgeTime((UInt32)resp);
                }
                else if (str.StartsWith("STA"))
                {
                    Int32 resp = 0;
                    Int32.TryParse(str.Substring(8, 2), out resp);
                    portaCountParams.SetAmbientSampleTime((UInt32)resp);
                }
                else if (str.StartsWith("STPM"))
                {
                    Int32 resp = 0;
                    Int32.TryParse(str.Substring(8, 2), out resp);
                    portaCountParams.SetMaskPurgeTime((UInt32)resp);
                }
                else if (str.StartsWith("STM")) // STMxx000vv
                {
                    Int32 resp = 0;
                    Int32 index = 0;
                    // In the STMxx000vv layout, xx sits at 3 and 4 and vv at 8 and 9. "STM0300045"
                    // gives resp 3 and index 45, so SetMaskSampleTime(2, 45) is called. The first
                    // argument is one less than the two-digit number, and a failed parse passes
                    // -1.
                    Int32.TryParse(str.Substring(3, 2), out resp);
                    Int32.TryParse(str.Substring(8, 2), out index);
                    portaCountParams.SetMaskSampleTime(resp - 1, (UInt32)index);
                }
                else if (str.StartsWith("SP"))
                {
                    Int32 resp = 0;
                    Int32 inst = 0;
                    // In the SP xxvvvvv layout, xx is at 3 and 4 and the five digits start at 5.
                    // "SP 0110000" calls SetFitFactorPassLvls(0, 10000).
                    Int32.TryParse(str.Substring(3, 2), out inst);
                    Int32.TryParse(str.Substring(5, 5), out resp);
                    
                        portaCountParams.SetFitFactorPassLvls(inst - 1, (UInt32)resp);
                }
                else if (str.StartsWith("SS"))
                {
                   
                    // The five characters after SS802 are kept and 802 is put back in front, so
                    // "SS80212345" stores "80212345".
                    string sn = string.Format("802{0}", str.Substring(5, 5));
                    portaCountParams.SetSerialNumber(sn);
                   
                }
                else if (str.StartsWith("SR"))
                {
                    Int32 resp = 0;
                    // The value is the five characters from position 5, so "SR   00123" gives 123.
                    Int32.TryParse(str.Substring(5, 5), out resp);
                    portaCountParams.SetRunTimeSinceLastService(resp);
                }
                else if (str.StartsWith("SD"))
                {
                    Int32 resp1 = 0;
                    Int32 resp2 = 0;
                    // In the SD   0mmyy layout, the mm field is at 6 and 7 and the yy field at 8
                    // and 9, each parsed as a two-digit number.
                    Int32.TryParse(str.Substring(6, 2), out resp1);
                    Int32.TryParse(str.Substring(8, 2), out resp2);
                    portaCountParams.SetDateLastServiced_month(resp1);
                    portaCountParams.SetDateLastServiced_year(resp2);
                }
                else
                {
                    // exit							
                    retVal = false;
                    break;

                }
            }
            return retVal;
        }
        #endregion private and protected functions
    }
}
