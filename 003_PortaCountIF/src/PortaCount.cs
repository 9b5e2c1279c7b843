using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using System.Data;
using System.Xml;
using System.Threading;
using System.Diagnostics;
using System.Net.Sockets;
using System.Reflection;
using PortaCountModule;

namespace PortaCountIF
{
    /// <summary>
    /// Class PortaCount used to interface to the 803xx series PortaCounts.
    /// </summary>
    public class PortaCount : PortaCountIF.IPortaCount
    {
        const int maxNumberofExercises = 12;

        CultureInfo xmlCulture;

        static int fastFitMajorVersion = 3;

        /// <summary>
        /// Checks whether the given firmware version supports fast fit.
        /// </summary>
        /// <param name="version">The firmware version to check</param>
        /// <returns>true if the given firmware version can support fast fit</returns>
        public static bool versionSupportsFastFit(string version)
        {
            bool supportsFastFit = false;
            int major;
            // Only the text before the first dot is read as the major version, e.g. "3.1.2" gives
            // 3, which meets fastFitMajorVersion. A non-numeric major such as "" or "x" gives
            // false.
            string[] tokens = version.Split('.');

            if (tokens.Length > 0
                && int.TryParse(tokens[0], out major))
            {
                supportsFastFit = (major >= fastFitMajorVersion);
            }

            return supportsFastFit;
        }

        string m_sn;                    // S/N
        string m_build = "";            // Firmware build version
        string m_model = "";            // Product model
        string m_IP = "0";              // IP address
        bool m_isConnected;             // Indicates connection status
        private int unitNumber;         // Multi-Unit number (1 - 4)
        Mutex unitMutex = new Mutex();  // multi-thread protection
        private int activeAlgorithm;    // The currently active algorithm (0 = Portacount, 1 = Fast Fit)
        string m_lastCommandSent = string.Empty;

        // Contains command strings to set the active PortaCount
        static string[] SetSystem = {
                "<MAIN><SYSTEM><UNIT_NUMBER COMMAND=\"WRITE\">1</UNIT_NUMBER></SYSTEM></MAIN>\r\r",
                "<MAIN><SYSTEM><UNIT_NUMBER COMMAND=\"WRITE\">2</UNIT_NUMBER></SYSTEM></MAIN>\r\r",
                "<MAIN><SYSTEM><UNIT_NUMBER COMMAND=\"WRITE\">3</UNIT_NUMBER></SYSTEM></MAIN>\r\r",
                "<MAIN><SYSTEM><UNIT_NUMBER COMMAND=\"WRITE\">4</UNIT_NUMBER></SYSTEM></MAIN>\r\r"};

        // Value used to randomize returned concentration value to emulate fit test on a PortaCount
        Random fakeCount = new Random();

        public int UnitNumber
        {
            get 
            {
                return unitNumber; 
            }
            set
            {
                unitNumber = value;

                // Writing the unit number while disconnected only stores it; Connect sends it
                // later. The value indexes SetSystem, so it must be 0 to 3.
                if (IsConnected)
                {
                    CommandWrite(SetSystem[unitNumber]);
                }
            }
        }
        public string FirmwareVersion
        {
            get
            {
                return m_build;
            }
        }

        public PortaCount(int unitNumber)
        {
            xmlCulture = CultureInfo.InvariantCulture;

            // UnitNumber still holds its default of 0 at this point because unitNumber is assigned
            // last, so the initial status objects are tagged with unit 0.
            DCStatus = new DailyCheckStatus(UnitNumber, 0, 0);
            FTStatus = new FitTestStatus(UnitNumber, 0, 0);
            m_isConnected = false;
            m_sn = "";
            this.unitNumber = unitNumber;
        }

        /// <summary>
        /// Establishes and tests the connection to the given server.
        /// </summary>
        /// <param name="server"></param>
        /// <returns></returns>
        bool ConnectToHost(string server)
        {
            try
            {
                // Port 3603 carries the XML command channel; CheckRuntime uses 3602 on the same
                // address.
                Int32 port = 3603;   //PC Ethernet port
                // Prepare the connection to the server
                if (m_isConnected)
                    client.Close();                         // Disconnect from old server

                client = new TcpClient();                   // Create TCP connection
                client.Connect(server, port);
                stream = client.GetStream();                // network Data reference
                // Read and write timeouts bound each CommandWrite to about 6 seconds per direction
                // rather than blocking forever on a silent unit.
                stream.WriteTimeout = (6000);               // 6.0 seconds
                stream.ReadTimeout = (6000);                // 6.0 seconds
            }
            catch
            {
                m_isConnected = false;
                return false;
            }
            // m_IP is updated only after a successful TCP connect, so a failed attempt leaves the
            // last good address for status reports and CheckRuntime.
            m_IP = server;
            return true;
        }

        /// <summary>
        /// Connect to the respirator.
        /// </summary>
        /// <param name="server"></param>
        /// <returns></returns>
        public bool Connect(string server)
        {
            string returnString = "";

            m_isConnected = false;

            // Connect first opens the socket, then reads SYSTEM ALL; only a reply carrying
            // SERIAL_NUMBER marks the unit as connected. The protocol version and lock commands
            // below are still sent either way.
            if (string.IsNullOrEmpty(server) || !ConnectToHost(server))
            {
                return false;
            }

            // Try connection to the product at this address
            returnString = CommandWrite("<MAIN><SYSTEM><ALL/></SYSTEM></MAIN>\r\r");

            if (returnString.Contains("SERIAL_NUMBER"))
            {
                // Retrieve product id
                SetPortaCountID(returnString);

                // Connected
                m_isConnected = true;
            }
            else
                m_isConnected = false;

            // Set baseline version to legacy emulation
            returnString = CommandWrite("<MAIN><SYSTEM><FITPRO_STRING COMMAND=\"WRITE\">2.0.0.0</FITPRO_STRING></SYSTEM></MAIN>\r\r");

            // The lock is claimed as REMOTE only when the unit reports UNLOCK; a unit held LOCAL
            // is left as it is.
            returnString = CommandWrite("<MAIN><SYSTEM><LOCK COMMAND=\"READ\"></LOCK></SYSTEM></MAIN>\r\r");   // get current LOCK state
            if (returnString.Contains("UNLOCK"))
            {
                returnString = CommandWrite("<MAIN><SYSTEM><LOCK COMMAND=\"WRITE\">REMOTE</LOCK></SYSTEM></MAIN>\r\r");
            }

            // The unit number is pushed only after a confirmed identity. SetSystem is indexed
            // directly by unitNumber, so only values 0 to 3 are valid indexes here.
            if (m_isConnected)
                CommandWrite(SetSystem[unitNumber]);

            return m_isConnected;
        }

        /// <summary>
        /// Send an command to the PortaCount.
        /// </summary>
        /// <param name="strCommand"></param>
        /// <returns></returns>
        public string CommandWrite(string strCommand)
        {
            // Before the first ConnectToHost there is no socket; returning an empty string makes
            // every "Contains" check by callers fail instead of throwing.
            if (client == null)
            {
                return string.Empty;
            }
            // All commands to the unit share one connection, so this mutex keeps a poller thread
            // and a caller thread from interleaving a request with another request's reply.
            // Waiting longer than 10 seconds throws instead of returning an empty reply.
            if (unitMutex.WaitOne(10000) == false)
            {
                throw new System.Exception("Communication thread error");
            }

            byte[] Buffer = new byte[65536];        // Clear out received data
            UTF8Encoding ascii = new UTF8Encoding();
            Byte[] writeBuffer = ascii.GetBytes(strCommand);

            // Write command byte array with character length (with an added 0x0d added on end).
            try
            {
                // Write and read errors are swallowed here so the mutex is always released below;
                // on failure the caller sees an all-zero buffer decoded as '\0' characters, which
                // contains none of the markers it checks for.
                client.GetStream().Write(writeBuffer, 0, writeBuffer.Length);  // Transmit Comand
                m_lastCommandSent = strCommand;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }

            // Read the response to the command
            try
            {
                // A single Read returns whatever has arrived, so a reply longer than one TCP
                // segment or one that arrives late is cut short. Callers only test for a marker
                // substring, and a short or empty reply simply fails that test.
                client.GetStream().Read(Buffer, 0, Buffer.Length);
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }

            // Convert from bytes to ascii text
            System.Text.Encoding enc = System.Text.Encoding.UTF8;
            // The reply is decoded from the whole 64 KB buffer, so the string carries trailing
            // '\0' characters after the data; callers that parse XML trim them first, while
            // Contains checks work around them.
            string strReceive = enc.GetString(Buffer);

            unitMutex.ReleaseMutex();
            return strReceive;
        }

        /// <summary>
        /// Read the database PROTOCOLID.  Confirms a local copy is correct.
        /// </summary>
        /// <returns></returns>
        string ReadProtocolID()
        {
            return CommandWrite("<MAIN><DATABASE><PROTOCOL COMMAND=\"READ\">1</PROTOCOL></DATABASE></MAIN>\\r\\r");
        }

        /// <summary>
        /// Clean the local setup database.
        /// </summary>
        public void DeleteDB()
        {
            CommandWrite("<MAIN><DATABASE><DELETE_DATABASE/></DATABASE></MAIN>\r\r");
        }

        /// <summary>
        /// Creates a new temporary database.  Required before writing any setup 
        /// parameters.  
        /// </summary>
        /// <returns>True if the command succeeds.</returns>
        bool CreateTempDB()
        {
            // Clear out local database
            string returnString = CommandWrite("<MAIN><DATABASE><NEW_TEMP_DATABASE/></DATABASE></MAIN>\r\r");
            if (returnString.Contains(">OK<"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Write the selected exercise protocol to the PortaCount.
        /// </summary>
        /// <param name="Protocol"></param>
        /// <returns></returns>
        public bool WriteProtocolID(FitTestData.ProtocolRecord protocol)
        {
            activeAlgorithm = 0;
            string algoString = "0";

            // Check if the ProtocolAlgorithm property exists, and use it if it does.
            Type protocolType = typeof(FitTestData.ProtocolRecord);
            // The algorithm field is read by reflection so this driver works whether or not the
            // ProtocolRecord type defines ProtocolAlgorithm; without it the standard algorithm, 0,
            // is sent.
            PropertyInfo prop = protocolType.GetProperty("ProtocolAlgorithm");

            if (prop != null)
            {
                // activeAlgorithm is kept for StartFitTest, which refuses algorithm 1 on firmware
                // without fast fit support.
                activeAlgorithm = (int)prop.GetValue(protocol, null);
                algoString = activeAlgorithm.ToString();
            }

            bool N95Enabled;
            string returnString, portaCountString;

            // The protocol model must match what this unit reports: an 8038 accepts both its N95
            // and N99 model strings, an 8030 only its own model. Any other combination, including
            // an empty model when the unit model is unknown, rejects the protocol.
            if (this.SupportsN95 && protocol.Model == N95ModelNumber)
            {
                N95Enabled = true;
            }
            else if (this.SupportsN95 && protocol.Model == N99ModelNumber)
            {
                N95Enabled = false;         
            }
            else if (!this.SupportsN95 && protocol.Model == N99ModelNumber)
            {
                N95Enabled = false;
            }
            else
            {
                return false;
            }

            // Build command string with protocol parameters
            portaCountString = "<MAIN><DATABASE><PROTOCOL Command=\"Write\">"
                + "<PROTOCOLID>1</PROTOCOLID>"
                + "<PROTOCOLNAME>" + xmlStringFilter.filterXmlValueString(protocol.Name) + "</PROTOCOLNAME>"
                + "<MODEL>" + xmlStringFilter.filterXmlValueString(m_model) + "</MODEL>"
                + "<N95ENABLE>" + N95Enabled.ToString(xmlCulture) + "</N95ENABLE>"
                + "<ALGORITHM>" + algoString + "</ALGORITHM>"
                + "<AMBIENTPURGE>" + protocol.AmbientPurgeTime.ToString() + "</AMBIENTPURGE>"
                + "<AMBIENTSAMPLE>" + protocol.AmbientSampleTime.ToString() + "</AMBIENTSAMPLE>"
                + "<MASKPURGE>" + protocol.MaskPurgeTime.ToString() + "</MASKPURGE>"
                + "<PERIOD>" + protocol.MonthsBetweenTests.ToString() + "</PERIOD>"
                + "<ENDONEXFFFAIL>" + protocol.EndOnExerciseFFFail.ToString(xmlCulture) + "</ENDONEXFFFAIL>"
                + "<EXERCISE1>" + xmlStringFilter.filterXmlValueString(protocol.Exercise[0].Name) + "</EXERCISE1>"
                + "<EXERCISE2>" + xmlStringFilter.filterXmlValueString(protocol.Exercise[1].Name) + "</EXERCISE2>"
                + "<EXERCISE3>" + xmlStringFilter.filterXmlValueString(protocol.Exercise[2].Name) + "</EXERCISE3>"
                + "<EXERCISE4>" + xmlStringFilter.filterXmlValueString(protocol.Exercise[3].Name) + "</EXERCISE4>"
                + "<EXERCISE5>" + xmlStringFilter.filterXmlValueString(protocol.Exercise[4].Name) + "</EXERCISE5>"
                + "<EXERCISE6>" + xmlStringFilter.filterXmlValueString(protocol.Exercise[5].Name) + "</EXERCISE6>"
                + "<EXERCISE7>" + xmlStringFilter.filterXmlValueString(protocol.Exercise[6].Name) + "</EXERCISE7>"
                + "<EXERCISE8>" + xmlStringFilter.filterXmlValueString(protocol.Exercise[7].Name) + "</EXERCISE8>"
                + "<EXERCISE9>" + xmlStringFilter.filterXmlValueString(protocol.Exercise[8].Name) + "</EXERCISE9>"
                + "<EXERCISE10>" + xmlStringFilter.filterXmlValueString(protocol.Exercise[9].Name) + "</EXERCISE10>"
                + "<EXERCISE11>" + xmlStringFilter.filterXmlValueString(protocol.Exercise[10].Name) + "</EXERCISE11>"
                + "<EXERCISE12>" + xmlStringFilter.filterXmlValueString(protocol.Exercise[11].Name) + "</EXERCISE12>"
                + "<EXCLUDE1>" + protocol.Exercise[0].Exclude.ToString(xmlCulture) + "</EXCLUDE1>"
                + "<EXCLUDE2>" + protocol.Exercise[1].Exclude.ToString(xmlCulture) + "</EXCLUDE2>"
                + "<EXCLUDE3>" + protocol.Exercise[2].Exclude.ToString(xmlCulture) + "</EXCLUDE3>"
                + "<EXCLUDE4>" + protocol.Exercise[3].Exclude.ToString(xmlCulture) + "</EXCLUDE4>"
                + "<EXCLUDE5>" + protocol.Exercise[4].Exclude.ToString(xmlCulture) + "</EXCLUDE5>"
                + "<EXCLUDE6>" + protocol.Exercise[5].Exclude.ToString(xmlCulture) + "</EXCLUDE6>"
                + "<EXCLUDE7>" + protocol.Exercise[6].Exclude.ToString(xmlCulture) + "</EXCLUDE7>"
                + "<EXCLUDE8>" + protocol.Exercise[7].Exclude.ToString(xmlCulture) + "</EXCLUDE8>"
                + "<EXCLUDE9>" + protocol.Exercise[8].Exclude.ToString(xmlCulture) + "</EXCLUDE9>"
                + "<EXCLUDE10>" + protocol.Exercise[9].Exclude.ToString(xmlCulture) + "</EXCLUDE10>"
                + "<EXCLUDE11>" + protocol.Exercise[10].Exclude.ToString(xmlCulture) + "</EXCLUDE11>"
                + "<EXCLUDE12>" + protocol.Exercise[11].Exclude.ToString(xmlCulture) + "</EXCLUDE12>"
                + "<MASKSAMPLE1>" + protocol.Exercise[0].MaskSampleTime.ToString() + "</MASKSAMPLE1>"
                + "<MASKSAMPLE2>" + protocol.Exercise[1].MaskSampleTime.ToString() + "</MASKSAMPLE2>"
                + "<MASKSAMPLE3>" + protocol.Exercise[2].MaskSampleTime.ToString() + "</MASKSAMPLE3>"
                + "<MASKSAMPLE4>" + protocol.Exercise[3].MaskSampleTime.ToString() + "</MASKSAMPLE4>"
                + "<MASKSAMPLE5>" + protocol.Exercise[4].MaskSampleTime.ToString() + "</MASKSAMPLE5>"
                + "<MASKSAMPLE6>" + protocol.Exercise[5].MaskSampleTime.ToString() + "</MASKSAMPLE6>"
                + "<MASKSAMPLE7>" + protocol.Exercise[6].MaskSampleTime.ToString() + "</MASKSAMPLE7>"
                + "<MASKSAMPLE8>" + protocol.Exercise[7].MaskSampleTime.ToString() + "</MASKSAMPLE8>"
                + "<MASKSAMPLE9>" + protocol.Exercise[8].MaskSampleTime.ToString() + "</MASKSAMPLE9>"
                + "<MASKSAMPLE10>" + protocol.Exercise[9].MaskSampleTime.ToString() + "</MASKSAMPLE10>"
                + "<MASKSAMPLE11>" + protocol.Exercise[10].MaskSampleTime.ToString() + "</MASKSAMPLE11>"
                + "<MASKSAMPLE12>" + protocol.Exercise[11].MaskSampleTime.ToString() + "</MASKSAMPLE12>"
                + "<CHANGEDATE></CHANGEDATE>"
                + "<ROWREVISION></ROWREVISION>"
                + "</PROTOCOL></DATABASE></MAIN>\r\r";

            // Get response to command
            returnString = CommandWrite(portaCountString);
            // Success is judged by the echoed record id, which is always 1: each test uses a fresh
            // temp database holding a single protocol, person and mask.
            if (returnString.Contains("<PROTOCOLID>1</PROTOCOLID>"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Write the FitTest personnel data record to the PortaCount.
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool WriteFittestPeopleID(FitTestData.FitTestDataRecord ID)
        {
            string returnString, portaCountString;

            // Build command string with people parameters
            portaCountString = "<MAIN><DATABASE><PEOPLE Command=\"WRITE\">"
                + "<PEOPLEID>1</PEOPLEID>"
                + "<LASTNAME>" + xmlStringFilter.filterXmlValueString(ID.Person.LastName) + "</LASTNAME>"
                + "<FIRSTNAME>" + xmlStringFilter.filterXmlValueString(ID.Person.FirstName) + "</FIRSTNAME>"
                + "<IDNUMBER>" + xmlStringFilter.filterXmlValueString(ID.Person.IdNumber) + "</IDNUMBER>"
                + "<COMPANY>Unknown</COMPANY>"
                + "<LOCATION>Unknown</LOCATION>"
                + "<PEOPLENOTE>No information</PEOPLENOTE>"
                + "<CUSTOM1LABEL></CUSTOM1LABEL>"
                + "<CUSTOM2LABEL></CUSTOM2LABEL>"
                + "<CUSTOM3LABEL></CUSTOM3LABEL>"
                + "<CUSTOM4LABEL></CUSTOM4LABEL>"
                + "<CUSTOM1DATA></CUSTOM1DATA>"
                + "<CUSTOM2DATA></CUSTOM2DATA>"
                + "<CUSTOM3DATA></CUSTOM3DATA>"
                + "<CUSTOM4DATA></CUSTOM4DATA>"
                + "</PEOPLE></DATABASE></MAIN>\r\r";

            // Get response to command
            returnString = CommandWrite(portaCountString);
            if (returnString.Contains("<PEOPLEID>1</PEOPLEID>"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Write the FitTest mask data record to the PortaCount.
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool WriteFittestMask(FitTestData.FitTestDataRecord ID)
        {
            string returnString, portaCountString;

            // Build command string with mask parameters
            portaCountString = "<MAIN><DATABASE><RESPIRATOR Command=\"WRITE\">"
                + "<RESPIRATORID>1</RESPIRATORID>"
                + "<MANUFACTURER>blank</MANUFACTURER>"
                + "<MASKMODEL>" + xmlStringFilter.filterXmlValueString(ID.Mask.Model) + "</MASKMODEL>"
                + "<MASKSTYLE>Not stored</MASKSTYLE>" 
                + "<APPROVAL>Not stored</APPROVAL>"
                + "<FFPASSLEVEL>" + ID.Mask.PassLevel + "</FFPASSLEVEL>" 
                + "<DESCRIPTION>Not stored</DESCRIPTION>"
                + "<AUTODESC>Not Stored</AUTODESC>"
                + "<N95ENABLE>" + ID.Mask.N95Class.ToString(xmlCulture) + "</N95ENABLE>"
                + "</RESPIRATOR></DATABASE></MAIN>\r\r";

            // Get response to command
            returnString = CommandWrite(portaCountString);
            if (returnString.Contains("<RESPIRATORID>1</RESPIRATORID>"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Write the FitTest personnel data record and start the test.
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool WriteFittestDataBaseID_Start(FitTestData.FitTestDataRecord ID, bool EndOnFitFactorUnachievable)
        {
            string returnString, portaCountString;

            // Build command string with people parameters
            portaCountString = "<MAIN><FITTEST><PEOPLEID Command=\"WRITE\">1</PEOPLEID>"
                + "<PROTOCOLID Command=\"WRITE\">1</PROTOCOLID>" 
                + "<RESPIRATORID Command=\"WRITE\">1</RESPIRATORID>"
                + "<MASKSIZE Command=\"WRITE\">" + xmlStringFilter.filterXmlValueString(ID.MaskSize) + "</MASKSIZE>"
                + "<OPERATOR Command=\"WRITE\">blank</OPERATOR>"
                + "<OVERALL_FF_UNACHIEVABLE_ENABLE Command=\"WRITE\">" + EndOnFitFactorUnachievable.ToString(xmlCulture) + "</OVERALL_FF_UNACHIEVABLE_ENABLE>"
                + "<START/></FITTEST></MAIN>\r\r";

            // Get response to command
             returnString = CommandWrite(portaCountString);
            // Any reply containing "OK" counts as success, which includes error texts that happen
            // to contain those letters.
            if (returnString.Contains("OK"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Update daily check protocols.
        /// </summary>
        /// <param name="rtnString"></param>
        /// <returns></returns>
        bool LoadDailyCheckStatus(string rtnString)
        {
            StringBuilder status = new StringBuilder("");

            if (DCStatus == null)
                return false;

            if (rtnString.Contains("DAILYCHECK"))
            {
                DCStatus.m_Status = GetFFValue(rtnString, "<STATUS>");
                DCStatus.m_Done = GetFFValue(rtnString, "<DONE>");
                DCStatus.m_ParticlePass = GetFFValue(rtnString, "<PARTICLE_PASS>");
                DCStatus.m_ZeroPass = GetFFValue(rtnString, "<ZERO_PASS>");
                DCStatus.m_MAXFFPass = GetFFValue(rtnString, "<MAXFF_PASS>");
                DCStatus.m_Seconds = GetFFValue(rtnString, "<SECONDS>");
                DCStatus.m_TotalSeconds = GetFFValue(rtnString, "<TOTAL_SECONDS>");
                DCStatus.LowAlcoholWarning = GetFFValue(rtnString, "<LOW_ALCOHOL_WARNING>");
                DCStatus.m_ParticleCount = GetFFValue(rtnString, "<PARTICLE_COUNT>");
                DCStatus.m_ZeroCount = GetFFValue(rtnString, "<ZERO_COUNT>");
                DCStatus.m_MaxFitFactor = GetFFValue(rtnString, "<MAX_FITFACTOR>");
                DCStatus.m_AmbientConcentration = GetFFValue(rtnString, "<AMB_CONC>");
                DCStatus.m_MaskConcentration = GetFFValue(rtnString, "<MASK_CONC>");
                DCStatus.m_ClassifierPass = GetFFValue(rtnString, "<CLASSIFIER_PASS>");
                DCStatus.m_ClassifierRatio = GetFFValue(rtnString, "<CLASSIFIER_RATIO>");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Process exercise protocol values.
        /// </summary>
        /// <param name="rtnString"></param>
        /// <param name="IndexNumber"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        public string GetFFExValue(string rtnString, string IndexNumber, string Value)
        {
            StringBuilder status = new StringBuilder("");
            // IndexNumber locates one exercise block, and the field is then searched from that
            // point, so the first matching tag after the index is used. If Value is absent after
            // the index, "Error" is returned.
            int x = 0, i = rtnString.IndexOf(IndexNumber, 0);

            if (i < 0)
                return ("Error");
            else
            {
                if (Value.Length <= 0)
                    return ("Error");

                x = rtnString.IndexOf(Value, i);
                if (x < 0)
                    return ("Error");
                x = rtnString.IndexOf(">", x) + 1;

                if (x > 0)
                {
                    // The value runs up to the next '<'; a reply with no following '<' throws
                    // IndexOutOfRangeException.
                    while (rtnString[x] != '<')			    		//Search within a value until the marker is 
                    {									//reached the next '<'
                        status.Append(rtnString[x++]);
                    }
                    return (status.ToString());
                }
                return ("Error");
            }
        }

        /// <summary>
        /// Process exercise protocol values.
        /// </summary>
        /// <param name="rtnString"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        public string GetFFValue(string rtnString, string Value)
        {
            StringBuilder status = new StringBuilder("");
            // A tag at position 0 is treated as missing, which is harmless because replies start
            // with <MAIN>. A missing tag yields the string "Error", which callers store as the
            // value.
            int x = 0, i = rtnString.IndexOf(Value, 0);

            if (Value.Length <= 0)
                return ("Error");
            // Callers pass the opening tag with brackets, e.g. "<AMB_CONC>", so
            // "<AMB_CONC_STATUS>" does not match it; only tags whose names share a longer
            // bracketed prefix could collide.
            if (i <= 0)
                return ("Error");

            if (i > 0)
            {
                x = rtnString.IndexOf(">", i) + 1;

                while (rtnString[x] != '<')							//Search within a value until the marker is 
                {													//reached the next '<'
                    status.Append(rtnString[x++]);
                }
                return (status.ToString());
            }
            return ("Error");
        }

        /// <summary>
        /// Update fit test status values.
        /// </summary>
        /// <param name="rtnString"></param>
        /// <returns></returns>
        bool LoadFittestStatus(string rtnString)
        {
            if (FTStatus == null)
            {
                return false;
            }
            if (!rtnString.Contains("FITTEST"))
            {
                return false;
            }

            FTStatus.newData = GetFFValue(rtnString, "<NEWDATA>");
            FTStatus.fitTestName = GetFFValue(rtnString, "<MSG_MAIN>");
            FTStatus.fitTestOverallStatus = GetFFValue(rtnString, "<FF_OVERALL_STATUS>");
            FTStatus.fitTestOverallFitFactor = GetFFValue(rtnString, "<FF_OVERALL>");
            FTStatus.fitTestAmbConcStatus = GetFFValue(rtnString, "<AMB_CONC_STATUS>");
            FTStatus.fitTestAmbConc = GetFFValue(rtnString, "<AMB_CONC>");
            FTStatus.fitTestMaskConc = GetFFValue(rtnString, "<MASK_CONC>");
            FTStatus.fitTestMaskConc_Status = GetFFValue(rtnString, "<MASK_CONC_STATUS>");
            FTStatus.fitTestStatus = GetFFValue(rtnString, "<STATUS>");
            FTStatus.fitTestProgressPercent = GetFFValue(rtnString, "<PROGRESS_PERCENT>");
            FTStatus.fitTestFFPassLevel = GetFFValue(rtnString, "<FF_PASSLEVEL>");
            // Exercise numbers outside 0 to 11 or unparsable text keep the previous value, falling
            // back to "0" only when none was set, so a bad frame does not move the displayed
            // exercise.
            int fitTestExersizeNumber;
            string extractedExerciseNumber = GetFFValue(rtnString, "<EXERCISE_NUMBER>");
            if (int.TryParse(extractedExerciseNumber, out fitTestExersizeNumber))
            {
                if (0 <= fitTestExersizeNumber && fitTestExersizeNumber < maxNumberofExercises)
                {
                    FTStatus.fitTestExersizeNumber = fitTestExersizeNumber.ToString();
                }
                else
                {
                    if ("" == FTStatus.fitTestExersizeNumber)
                    {
                        FTStatus.fitTestExersizeNumber = "0";
                    }
                }
            }
            else
            {
                if ("" == FTStatus.fitTestExersizeNumber)
                {
                    FTStatus.fitTestExersizeNumber = "0";
                }
            }
            FTStatus.fitTestSeconds = GetFFValue(rtnString, "<SECONDS>");
            FTStatus.fitTestTotalSeconds = GetFFValue(rtnString, "<TOTAL_SECONDS>");
            // A missing flag parses "Error", which TryParse turns into false.
            bool.TryParse(GetFFValue(rtnString, "<DONE>"), out FTStatus.fitTestDoneFlag);
            bool.TryParse(GetFFValue(rtnString, "<LOW_ALCOHOL_WARNING>"), out FTStatus.lowAlcoholWarning);
            bool.TryParse(GetFFValue(rtnString, "<LOW_PARTICLE_WARNING>"), out FTStatus.lowParticleWarning);
            FTStatus.fitTestError = GetFFValue(rtnString, "<ERROR>");
            // The unit reports early termination through the ERROR text; these two flags expose
            // the two cases the caller cares about.
            FTStatus.terminateOverallFF = ("ERROR_OVERALL_FF_UNACHIEVABLE" == FTStatus.fitTestError);
            FTStatus.terminateExerciseFail = ("ERROR_EXERCISE_FAIL" == FTStatus.fitTestError);

            // Exercise blocks are matched by "<INDEX>n</INDEX>" for n 0 to 11; an absent block
            // gives "Error" in each field.
            for (int i = 0; i < maxNumberofExercises; ++i)
            {
                string index = String.Format("<INDEX>{0}</INDEX>", i);
                FTStatus.ExerciseStatus[i].Name = GetFFExValue(rtnString, index, "NAME");
                FTStatus.ExerciseStatus[i].FitFactor = GetFFExValue(rtnString, index, "FITFACTOR");
                FTStatus.ExerciseStatus[i].Status = GetFFExValue(rtnString, index, "STATUS");
                FTStatus.ExerciseStatus[i].Exclude = GetFFExValue(rtnString, index, "EXCLUDE");
            }
            return true;
        }

        /// <summary>
        /// Set Product ID.
        /// </summary>
        /// <param name="rtnString"></param>
        void SetPortaCountID(string rtnString)
        {
            StringBuilder status = new StringBuilder("");
            int i = 0;

            // Replies of 30 characters or fewer are ignored and the previous identity is kept.
            if (rtnString.Length > 30)
            {
                // S/N
                i = rtnString.IndexOf("<SERIAL_NUMBER>", 0);
                if (i > 0)
                {
                    i = rtnString.IndexOf(">", i) + 1;
                    // Each value runs to the next '<'; a truncated reply without one throws out of
                    // Connect.
                    while (rtnString[i] != '<')			//Search within a value until the marker is 
                    {									//reached the next '<'
                        status.Append(rtnString[i++]);
                    }
                    m_sn = status.ToString();
                }
                // Model
                i = rtnString.IndexOf("<MODEL_NUMBER>", 0);
                status.Remove(0, status.Length);
                if (i > 0)
                {
                    i = rtnString.IndexOf(">", i) + 1;

                    while (rtnString[i] != '<')			//Search within a value until the marker is 
                    {									//reached the next '<'
                        status.Append(rtnString[i++]);
                    }
                    m_model = status.ToString();
                }
                // Build
                i = rtnString.IndexOf("<BUILD_STRING>", 0);
                status.Remove(0, status.Length);
                if (i > 0)
                {
                    i = rtnString.IndexOf(">", i) + 1;

                    while (rtnString[i] != '<')			//Search within a value until the marker is 
                    {									//reached the next '<'
                        status.Append(rtnString[i++]);
                    }
                    m_build = status.ToString();
                }
            }
        }

        public bool IsConnected
        {
            get { return m_isConnected; }
        }
        public string SN
        {
            get { return m_sn; }
        }
        public string Model
        { get { return m_model; } }

        public bool SupportsN95
        {
            get { return (m_model == "8038"); }
        }

        public bool SupportsN99
        {
            get { return true; }
        }

        public string N95ModelNumber
        {
            get
            {
                if (m_model == "8038")
                {
                    return "8038_N95";
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string N99ModelNumber
        {
            get
            {
                if (m_model == "8038")
                {
                    return "8038_N99";
                }
                else if (m_model == "8030")
                {
                    return m_model;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public bool TestIsRunning
        {
            get { return (testThread != null) ? true : false; }
        }

        public bool m_abortRequested;   // Used to init exit daily check.
        public bool m_retryRequested;   // Used to update one second exercise data.
        public bool m_continueRequested;// Used to resume daily check.
        public bool m_paused;           // Used to pause daily check.

        public NetworkStream stream;    //network stream identifier
        public TcpClient client = null; //network client identifier

        Thread testThread;              // Used to control fit test daily monitoring state
        Thread keepAliveThread;         // Used to control lock state daily monitoring state
        public DailyCheckStatus DCStatus;  // Daily check data object
        public event EventHandler<FitTestStatusEventArgs> ftStatusChanged;              // Event to forward fit test status changed events
        public event EventHandler<DailyCheckStatusChangedEventArgs> dcStatusChanged;    // Event to forward daily check status changed events

        public FitTestStatus FTStatus; // Fit test data object

        public bool InitiateFitTest(FitTestData.ProtocolRecord protocol, FitTestData.FitTestDataRecord ID)
        {
            // StopFitTest sends STOP to the unit but does not end the polling thread; the temp
            // database is then rebuilt in the order the start command expects: database, person,
            // mask, protocol.
            m_abortRequested = false;

            StopFitTest();

            if (!CreateTempDB())
                return false;

            if (!WriteFittestPeopleID(ID))
                return false;

            if (!WriteFittestMask(ID))
                return false;

            if (!WriteProtocolID(protocol))
                return false;

            return true;
        }

        public bool StartFitTest(FitTestData.FitTestDataRecord ID, bool EndOnFitFactorUnachievable)
        {
            // Reset the status object
            FTStatus = new FitTestStatus(UnitNumber, 0, 0);

            // Check if the protocol would end the test immediately due to an old version of PC firmware,
            // and call the callback with the appropriate status
            if (activeAlgorithm == 1
                && !versionSupportsFastFit(this.FirmwareVersion))
            {
                FTStatus.fitTestStatus = "MODULE_SPECIFIC_ERROR";
                FTStatus.fitTestError = "803x_FAST_FIT_FIRMWARE_ERROR";
                ftStatusChanged(this, new FitTestStatusEventArgs(FTStatus));
            }
            else
            {
                if (!WriteFittestDataBaseID_Start(ID, EndOnFitFactorUnachievable))
                    return false;

                StartFitTestThread();
            }

            return true;
        }

        bool StopTestThread()
        {
            // Dump the old test thread
            if (testThread != null)
            {
                m_abortRequested = true;
                testThread.Interrupt();
                Thread.Sleep(500);
            }
            return (testThread==null);
        }

        public bool ReadFittestStatus()
        {
            return LoadFittestStatus(CommandWrite("<MAIN><FITTEST><ALL/></FITTEST></MAIN>\r\r"));
        }

        public void StopFitTest()
        {
            StopFitTest(false);
        }


        public void StopFitTest(bool setAbortFlag) 
        {
            //Stop the PortaCount
            CommandWrite("<MAIN><FITTEST><STOP/></FITTEST></MAIN>\r\r");

            if (setAbortFlag)
                m_abortRequested = true;
        }

        public void KillFitTest()
        {
            if( testThread != null )
            {
                testThread.Interrupt();
                testThread.Abort();
            }
            testThread = null;
        }

        private void StartFitTestThread()
        {
            if (testThread == null)
            {
                m_abortRequested = false;
                testThread = new Thread(FitTest);
                testThread.IsBackground = true;
                testThread.Start();
            }
        }

        /// <summary>
        /// This is a work thread that is used to dump fit test results.
        /// </summary>
        private void FitTest()
        {
            // Check to see if the event handler is set, if not the application is closing so exit
            if (ftStatusChanged == null)
            {
                testThread = null;
                return;
            }

            bool exitFitTest = false;
            int retryCount = 0;

            while (!m_abortRequested && exitFitTest == false)
            {
                try
                {
                    // Polls about three times a second.
                    Thread.Sleep(333);

                    // Update status object basic information
                    FTStatus.UnitNumber = this.UnitNumber;
                    FTStatus.serialNumber = m_sn;
                    FTStatus.ipAddress = m_IP;

                    bool readSuccess = ReadFittestStatus();
                    if (!readSuccess)
                    {
                        // Failed reads are counted over the whole test and never reset, so the
                        // twelfth failure ends polling with DATA_ERROR.
                        if (retryCount++ > 10)
                        {
                            exitFitTest = true; //too many errors - exit
                            FTStatus.fitTestStatus = "DATA_ERROR";
                            if (ftStatusChanged != null)
                            {
                                ftStatusChanged(this, new FitTestStatusEventArgs(FTStatus)); //Send the results
                            }
                            continue;
                        }
                    }

                    // Check if the test has finished
                    if (FTStatus.fitTestDoneFlag || ("IDLE" == FTStatus.fitTestStatus))
                    {
                        exitFitTest = true; //Finished testing
                    }

                    // check for subscribers before invoking the event 
                    // because invoking the event would raise an exception
                    if (ftStatusChanged != null)
                    {
                        ftStatusChanged(this, new FitTestStatusEventArgs(FTStatus)); //Send the results
                    }
                }
                catch (ThreadInterruptedException)
                {
                    exitFitTest = true; //End thread
                }


            }
            // Clearing testThread lets StartFitTestThread and StartDailyCheckThread create a new
            // worker; fit test and daily check share this one slot, so only one can run at a time.
            testThread = null; // Dump self
        }


        /// <summary>
        /// Transmit daily check parameters.
        /// </summary>
        /// <param name="n95Enable"></param>
        /// <param name="valveCheckEnable"></param>
        /// <param name="particleLimit"></param>
        /// <param name="zeroLimit"></param>
        /// <param name="maxFFLimit"></param>
        /// <param name="minFFLowLimit"></param>
        /// <param name="minFFHighLimit"></param>
        /// <param name="classifierLimit"></param>
        /// <returns></returns>
        public bool WriteDailyCheckDefaults(bool n95Enable, 
                                            bool valveCheckEnable, 
                                            int particleLimit,
                                            int zeroLimit, 
                                            int maxFFLimit,
                                            decimal minFFLowLimit,
                                            decimal minFFHighLimit,
                                            decimal classifierLimit)
        {
            string returnString, portaCountString;

            // Build command string with daily check parameters
            portaCountString = "<MAIN><DAILYCHECK><N95_ENABLE COMMAND=\"WRITE\">"
                + n95Enable.ToString(xmlCulture)
                + "</N95_ENABLE><VALVECHECK_ENABLE COMMAND=\"WRITE\">"
                + valveCheckEnable.ToString(xmlCulture)
                + "</VALVECHECK_ENABLE><PARTICLE_LIMIT COMMAND=\"WRITE\">"
                + particleLimit
                + "</PARTICLE_LIMIT><ZERO_LIMIT COMMAND=\"WRITE\">"
                + zeroLimit
                + "</ZERO_LIMIT><MAXFF_LIMIT COMMAND=\"WRITE\">"
                + maxFFLimit
                + "</MAXFF_LIMIT><MINFF_LOWLIMIT COMMAND=\"WRITE\">"
                + minFFLowLimit.ToString(xmlCulture)
                + "</MINFF_LOWLIMIT><MINFF_HIGHLIMIT COMMAND=\"WRITE\">"
                + minFFHighLimit.ToString(xmlCulture)
                + "</MINFF_HIGHLIMIT><CLASSIFIER_LIMIT COMMAND=\"WRITE\">"
                + classifierLimit.ToString(xmlCulture)
                + "</CLASSIFIER_LIMIT><START/></DAILYCHECK></MAIN>\r\r";

            // Get response to command
            returnString = CommandWrite(portaCountString);
            if (returnString.Contains("ERROR"))
                return (false);
            else
                return (true);
        }

        public bool ReadDailyCheckStatus()
        {
            return LoadDailyCheckStatus(CommandWrite("<MAIN><DAILYCHECK><ALL/></DAILYCHECK></MAIN>\r\r"));
        }

        /// <summary>
        /// Retry the current daily check exercise.
        /// </summary>
        public void RetryDailyCheck()
        {
            m_retryRequested = true;
        }
        /// <summary>
        /// Resume pause daily check.
        /// </summary>
        public void ContinueDailyCheck()
        {
            m_continueRequested = true;
        }
        /// <summary>
        /// Set pause flag for daily check.
        /// </summary>
        /// <param name="flag"></param>
        public void PauseDailyCheck(bool flag)
        {
            m_paused = flag;
        }

        /// <summary>
        /// Start the daily check.
        /// </summary>
        /// <param name="n95Enable"></param>
        /// <param name="valveCheckEnable"></param>
        /// <param name="particleLimit"></param>
        /// <param name="zeroLimit"></param>
        /// <param name="maxFFLimit"></param>
        /// <param name="minFFLowLimit"></param>
        /// <param name="minFFHighLimit"></param>
        /// <param name="classifierLimit"></param>
        public bool StartDailyCheck(bool n95Enable, 
                                    bool valveCheckEnable, 
                                    int particleLimit,
                                    int zeroLimit, 
                                    int maxFFLimit,
                                    decimal minFFLowLimit,
                                    decimal minFFHighLimit, 
                                    decimal classifierLimit)
        {
            m_abortRequested = false;
            // The one second pauses give the unit time to act on STOP, the new limits and CONTINUE
            // before the next command, in that order.
            CommandWrite("<MAIN><DAILYCHECK><STOP/></DAILYCHECK></MAIN>\r\r");    // Stop previously running test
            Thread.Sleep(1000);

            WriteDailyCheckDefaults(n95Enable, valveCheckEnable, particleLimit, zeroLimit, maxFFLimit, minFFLowLimit, minFFHighLimit, classifierLimit);
            Thread.Sleep(1000);

            CommandWrite("<MAIN><DAILYCHECK><CONTINUE/></DAILYCHECK></MAIN>\r\r");// Clear stop flag
            Thread.Sleep(1000);

            // Load initial status to force hardware to update out of idle state
            ReadDailyCheckStatus();
            Thread.Sleep(1000);

            StartDailyCheckThread();

            return true;
        }

        public void StopDailyCheck()
        {
            // Set flags to stop monitoring and running scripts
            m_abortRequested = true;

            //Stop the PortaCount
            CommandWrite("<MAIN><DAILYCHECK><STOP/></DAILYCHECK></MAIN>\r\r");   // Stop currently running test
            Thread.Sleep(1000);          
        }

        public void KillDailyCheck()
        {
            if (testThread != null)
            {
                testThread.Interrupt();
                testThread.Abort();
            }
            testThread = null;
        }

        void StartDailyCheckThread()
        {
            if (testThread == null)
            {
                m_abortRequested = false;
                m_retryRequested = false;
                testThread = new Thread(DailyCheck);
                // Unlike the fit test thread this is a foreground thread, so a running daily check
                // keeps the process alive until it ends.
                testThread.Start();
            }
        }

        /// <summary>
        /// Autotest thread.  Used to halt and restart state machine.  
        /// </summary>
        void DailyCheck()
        {
            // Check to see if the event handler is set, if not the application is closing so exit
            if (dcStatusChanged == null)
            {
                testThread = null;
                return;
            }

            bool exitDailyCheck = false;
            int retryCount = 0;

            while (false == m_abortRequested && false == exitDailyCheck)
            {
                // Retry and continue requests are handled before any status poll, one per loop
                // pass, with a longer pause so the unit can act on them.
                if (m_retryRequested)
                {
                    //retry the exercise - maybe there was no 4k data because the mask wasn't on the fit tester.
                    CommandWrite("<MAIN><DAILYCHECK><RETRY/></DAILYCHECK></MAIN>\r\r");
                    m_retryRequested = false;
                    Thread.Sleep(667);
                }
                else if (m_continueRequested)
                {
                    // Set the continue flag so the module starts running the test again
                    CommandWrite("<MAIN><DAILYCHECK><CONTINUE/></DAILYCHECK></MAIN>\r\r");
                    m_continueRequested = false;
                    m_paused = false;   // Resume processing of daily check responses
                    Thread.Sleep(667);
                }
                else
                {
                    Thread.Sleep(333);

                    // Update status object basic information
                    DCStatus.UnitNumber = this.UnitNumber;
                    DCStatus.m_SN = m_sn;
                    DCStatus.m_IP = m_IP;

                    bool readSuccess = ReadDailyCheckStatus();
                    if (!readSuccess)
                    {
                        // As with the fit test, read failures accumulate without reset and the
                        // twelfth one ends the check with DATA_ERROR.
                        if (retryCount++ > 10)
                        {
                            DCStatus.m_Status = "DATA_ERROR";
                            dcStatusChanged(this, new DailyCheckStatusChangedEventArgs(DCStatus)); //Send the results
                            exitDailyCheck = true; //too many errors - exit
                            continue;
                        }
                    }

                    if (readSuccess)
                    {
                        try
                        {
                            // When paused, test status is indeterminate so don't do any status monitoring
                            if (!m_paused)
                            {
                                dcStatusChanged(this, new DailyCheckStatusChangedEventArgs(DCStatus)); //Send the results
                            }
                        }
                        catch (ThreadInterruptedException)
                        {
                            exitDailyCheck = true; //End thread
                        }
                    }
                }
            }
            // After the loop a final status is always read and sent, also after an abort, so
            // subscribers see the end result.
            Thread.Sleep(333);

            // Update status one more time to show end result
            ReadDailyCheckStatus();
            dcStatusChanged(this, new DailyCheckStatusChangedEventArgs(DCStatus)); //Send the results
            testThread = null; // Dump self
        }

        void DailyCheckEmulator()
        {
            // Check to see if the event handler is set, if not the application is closing so exit
            if (dcStatusChanged == null)
            {
                testThread = null;
                return;
            }

            // Emits three exercises of progress in steps of 10 from 0 to 100, then an exercise of
            // -1 to signal the end.
            for (int exercise = 0; exercise < 3; ++exercise)
            {
                for (int i = 0; i <= 100; i += 10)
                {
                    dcStatusChanged(this, new DailyCheckStatusChangedEventArgs(new DailyCheckStatus(UnitNumber, exercise, i)));
                    if (m_abortRequested == true)
                        break;
                    Thread.Sleep(333);
                }
                if (m_abortRequested == true)
                    break;
            }
            // Shutdown dailycheck daemon
            dcStatusChanged(this, new DailyCheckStatusChangedEventArgs(new DailyCheckStatus(UnitNumber, -1, 0)));
            testThread = null;
        }
        public bool StartRealtimeCount(bool N95Enabled, bool CountMode)
        {
            string response;
            string request;

            // N95 mode, count mode and START are sent in that order, and each must be acknowledged
            // with "OK" before the next is sent.
            request = N95Enabled ? "<MAIN><REALTIME><N95_ENABLE Command=\"WRITE\">true</N95_ENABLE></REALTIME></MAIN>\r\r" : "<MAIN><REALTIME><N95_ENABLE Command=\"WRITE\">false</N95_ENABLE></REALTIME></MAIN>\r\r";
            response = CommandWrite(request);
            if (!response.Contains("OK"))
                return false;

            request = CountMode ? "<MAIN><REALTIME><COUNT_MODE COMMAND=\"WRITE\">true</COUNT_MODE></REALTIME></MAIN>\r\r" : "<MAIN><REALTIME><COUNT_MODE COMMAND=\"WRITE\">false</COUNT_MODE></REALTIME></MAIN>\r\r";
            response = CommandWrite(request);
            if (!response.Contains("OK"))
                return false;

            request = "<MAIN><REALTIME><START/></REALTIME></MAIN>\r\r";
            response = CommandWrite(request);
            if (!response.Contains("OK"))
                return false;

            Thread.Sleep(100);
            return true;
        }

        public void StopRealtimeCount()
        {
            string response;
            string request = "<MAIN><REALTIME><STOP/></REALTIME></MAIN>\r\r";
            response = CommandWrite(request);
            Thread.Sleep(100);
        }

        public int ReadAmbientConcentration()
        {
            int concentration = -1;
            string s1, s2;
            String[] tokens;
            string response;

            response = CommandWrite("<MAIN><REALTIME><ALL/></REALTIME></MAIN>\r\r");

            // Both tags become '|', so tokens[1] is the text between them; a missing tag leaves
            // one token and the index error returns -1. Fractions are truncated, e.g. "1234.7"
            // gives 1234.
            s1 = response.Replace("<AMB_CONC>", "|");
            s2 = s1.Replace("</AMB_CONC>", "|");

            tokens = s2.Split('|');
            try
            {
                concentration = (int)float.Parse(tokens[1], xmlCulture);
            }
            catch (System.Exception)
            {
                concentration = -1;
            }

            return concentration;
        }

        public int ReadRealtimeAmbientConcentration()
        {
            int concentration = -1;
            string s1, s2;
            String[] tokens;
            string response;

            response = CommandWrite("<MAIN><REALTIME><ALL/></REALTIME></MAIN>\r\r");

            s1 = response.Replace("<AMB_CONC>", "|");
            s2 = s1.Replace("</AMB_CONC>", "|");

            tokens = s2.Split('|');
            try
            {
                concentration = (int)float.Parse(tokens[1], xmlCulture);
            }
            catch (System.Exception)
            {
                concentration = -1;
            }

            return concentration;
        }

        public RTStatus ReadRealtimeStatus()
        {
            var response = CommandWrite("<MAIN><REALTIME><ALL/></REALTIME></MAIN>\r\r");
            // The padded '\0' characters from the read buffer must be removed or LoadXml rejects
            // the document.
            var xmlResponseString = response.TrimEnd('\0');
            var realtimeStatus = new RTStatus();

            var xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            NumberStyles decimalNumberFlags = NumberStyles.Number;
            try
            {
                xmlDoc.LoadXml(xmlResponseString);

                // Message
                XmlNodeList messageNodes = xmlDoc.GetElementsByTagName("MESSAGE");
                if (0 < messageNodes.Count)
                {
                    realtimeStatus.Message = messageNodes[0].InnerText;
                }

                // FitFactor(Double), Convert value to double
                XmlNodeList ffValues = xmlDoc.GetElementsByTagName("FITFACTOR");
                if (0 < ffValues.Count)
                {
                    double.TryParse(ffValues.Item(0).InnerText, decimalNumberFlags, xmlCulture, out realtimeStatus.FitFactor);
                }

                // Status
                XmlNodeList statusNodes = xmlDoc.GetElementsByTagName("STATUS");
                // STATUS is written into Message after MESSAGE, so when both are present Message
                // holds the status.
                if (0 < statusNodes.Count)
                {
                    realtimeStatus.Message = statusNodes[0].InnerText;
                }

                // Ambient Concentration, Convert value to double
                XmlNodeList ambientConcs = xmlDoc.GetElementsByTagName("AMB_CONC");
                if (0 < ambientConcs.Count)
                {
                    double.TryParse(ambientConcs.Item(0).InnerText, decimalNumberFlags, xmlCulture, out realtimeStatus.AmbientConcentration);
                }

                // Mask Concentration, Convert value to double
                XmlNodeList maskConcs = xmlDoc.GetElementsByTagName("MASK_CONC");
                if (0 < maskConcs.Count)
                {
                    double.TryParse(maskConcs.Item(0).InnerText, decimalNumberFlags, xmlCulture, out realtimeStatus.MaskConcentration);
                }

                // N95Enable flag
                XmlNodeList n95EnabledFlag = xmlDoc.GetElementsByTagName("N95_ENABLE");
                if (0 < n95EnabledFlag.Count)
                {
                    bool.TryParse(n95EnabledFlag.Item(0).InnerText, out realtimeStatus.N95Enable);
                }

                // Low Alcohol Level Warning
                XmlNodeList lowAlcoholLevelWarning = xmlDoc.GetElementsByTagName("LOW_ALCOHOL_WARNING");
                if (0 < lowAlcoholLevelWarning.Count)
                {
                    bool.TryParse(lowAlcoholLevelWarning.Item(0).InnerText, out realtimeStatus.LowAlcoholWarning);
                }

                // Count Mode Flag
                XmlNodeList countMode = xmlDoc.GetElementsByTagName("COUNT_MODE");
                if (0 < countMode.Count)
                {
                    bool.TryParse(countMode.Item(0).InnerText, out realtimeStatus.CountMode);
                }
            }
            catch (XmlException e)
            {
                realtimeStatus.Message = e.Message;
            }

            return realtimeStatus;
        }

        /// <summary>
        /// Read the PortaCount hardware notification port to control event based instead of polled.
        /// </summary>
        /// <returns></returns>
        public int CheckRuntime()
        {
            if (!m_isConnected)
                return -1;

            int RealTimeResponsePort = 3602;
            TcpClient myclient = new TcpClient();
            int runtime = -1;

            try
            {
                myclient.Connect(m_IP, RealTimeResponsePort);   // Create TCP connection

                // This query goes to a separate connection on port 3602 and expects a bare
                // integer. The padded buffer with trailing '\0' characters makes int.Parse fail,
                // which leaves -1.
                string strCommand = "RSRTLSVC\r\n";	// Get RAW count
                Byte[] Buffer = new Byte[65536];            // Clear out received data
                UTF8Encoding ascii = new UTF8Encoding();
                Byte[] writeBuffer = ascii.GetBytes(strCommand);

                // Write command byte array with character length (with an added 0x0d added on end).
                try
                {
                    myclient.GetStream().Write(writeBuffer, 0, writeBuffer.Length);  // Transmit Comand
                }
                catch (Exception ex)
                {
                    string msg = ex.Message;
                }
                // Read the response to the command
                string strResponse = string.Empty;
                try
                {
                    myclient.GetStream().Read(Buffer, 0, Buffer.Length);
                }
                catch (Exception ex)
                {
                    string msg = ex.Message;
                }
                System.Text.Encoding enc = System.Text.Encoding.UTF8;   // Convert from bytes to ascii text
                string strReceive = enc.GetString(Buffer);

                try
                {
                    runtime = int.Parse(strReceive);
                }
                catch
                {
                }
            }
            catch
            {
                return -1;
            }
            finally
            {
                myclient.Close();
            }

            return runtime;
        }
        public bool CPC_PumpEnable(bool enablePump)
        {
            return true;
        }

        /// <summary>
        /// Returns the lock state of the module if it is connected.
        /// If the module is not connected, the state will be UNSET.
        /// </summary>
        /// <returns>UNSET, UNLOCK, LOCAL, or REMOTE</returns>
        public string GetLockState() 
        {
            string lockState = "UNSET";

            if (IsConnected)
            {
                XmlDocument xmlData = new XmlDocument();
                xmlData.XmlResolver = null;

                try
                {
                    // Any failure, including a reply without a LOCK element, leaves the state
                    // UNSET.
                    xmlData.LoadXml(CommandWrite("<MAIN><SYSTEM><LOCK COMMAND=\"READ\"></LOCK></SYSTEM></MAIN>\r\r").TrimEnd('\0'));
                    lockState = xmlData.GetElementsByTagName("LOCK")[0].InnerText;
                }
                catch (Exception)
                {
                    // Some communication errors can result in an exception happening.
                    // Do nothing, the state will remain as UNSET
                }
            }

            return lockState;
        }

        /// <summary>
        /// Sets the PortaCount software lock state.
        /// </summary>
        /// <param name="lockUnit"></param>
        /// <returns>True if the unit can be locked, false otherwise</returns>
        public bool LockUnit(bool lockUnit)
        {
            bool portaCountAccessible = true;   // Default is assume success if the PC is not connected

            if (IsConnected)
            {
                string commandData;
                string state = GetLockState();

                // If another site has locked the Portacount, return false indicating we didnt get the lock.
                if (state == "LOCAL")
                {
                    portaCountAccessible = false;
                }
                else
                {
                    // Generate lock request - there is no testing of the results from the PortaCount.
                    // There is locking code in the FitPRO and the State of the unit being "REMOTE" indicates we have control over the unit.
                    commandData = lockUnit ? "<MAIN><SYSTEM><LOCK COMMAND=\"WRITE\">REMOTE</LOCK></SYSTEM></MAIN>\r\r" : "<MAIN><SYSTEM><LOCK COMMAND=\"WRITE\">UNLOCK</LOCK></SYSTEM></MAIN>\r\r";
                    CommandWrite(commandData);
                }
           
            }

            return portaCountAccessible;
        }

        void EnableKeepAlive(Boolean enable)
        {
            if (keepAliveThread == null)
            {
                keepAliveThread = new Thread(FitTest);
                keepAliveThread.IsBackground = true;
                keepAliveThread.Start();
            }
        }

        void keepAlive()
        {
            string lockState = GetLockState();
            // While the unit stays REMOTE a KEEPALIVE is sent every 5 seconds; the loop ends once
            // another state, or UNSET on a read failure, is seen.
            while (lockState == "REMOTE")
            {
                System.Threading.Thread.Sleep(5000);
                CommandWrite("<MAIN><SYSTEM><LOCK COMMAND=\"WRITE\">KEEPALIVE</LOCK></SYSTEM></MAIN>\r\r");
                lockState = GetLockState();
            }
        }
    }
}
