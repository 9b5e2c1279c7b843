/*
 * Opens and drives one serial link to an instrument that uses carriage-return-terminated text
 * commands. Connect either tries each port name the system reports or one given port; for each,
 * findInstrument opens it through OpenPort at 1200 baud, 8 data bits, no parity, one stop bit,
 * sends J and ZD, and keeps the port only if a further J is answered with OK or EJ. After that,
 * executeCommand sends a command and reads either one line or a fixed number of characters, and
 * GetDataAuto reads one line the instrument sends without being asked. Every member works on the
 * single m_Serial object, which the constructor creates but does not open, so a successful Connect
 * must come before executeCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Threading;

namespace FTDriverModule_802x
{
    public class CommMgr
    {
        /// <summary>
        /// Refilled from the system's port list on every read of SerialPortNames and on every
        /// probing Connect, so a value given to the setter lasts only until the next read.
        /// </summary>
        private string[] serialPortNames;
        private string lastPortError = string.Empty;

        public string[] SerialPortNames
        {
            get
            {
                // Queries the system again on each read, so the array returned reflects ports
                // present right now.
                getAvailableSerialPorts();
                return serialPortNames;
            }

            set { serialPortNames = value; }
        }

        public CommMgr()
        {
            // The port object is created and configured here but stays closed until Connect opens
            // it.
            CreatePortIfNeeded();
        }

        public string PortName
        {
            get
            {
                // Reports "None" only when no port object exists; otherwise it gives the
                // configured name whether or not the port is open.
                return (m_Serial == null) ? "None" : m_Serial.PortName;
            }
        }

        ~CommMgr()
        {
            if (m_Serial != null)
                m_Serial.Close();
        }

        public bool Connect()
        {
            bool found = false;

            // An already open port counts as connected and is not probed again, so the first port
            // that answered stays in use.
            if ((m_Serial != null) && (m_Serial.IsOpen))
                return true;

            getAvailableSerialPorts();
            // Ports are tried in the order GetPortNames returns them and the loop stops at the
            // first that answers. If COM1 is silent and COM3 replies OK, COM1 is closed by
            // findInstrument and the link is left open on COM3.
            for (int i = 0; i < serialPortNames.Length; i++)
            {
                if (findInstrument(serialPortNames[i]))
                {
                    found = true;
                    break;
                }
            }

            return found;
        }

        public bool Connect(string strPort)
        {
            // Probes only the named port; OpenPort closes whatever port was open before and
            // reassigns the name.
            return findInstrument(strPort);
        }
        void m_Serial_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
        }

        /// <summary>
        /// Builds and configures the port object once; later calls leave an existing object and its
        /// settings alone and return true.
        /// </summary>
        private bool CreatePortIfNeeded()
        {
            bool retVal = true;

            if (m_Serial == null)
            {
                try
                {
                    m_Serial = new SerialPort();
                    // Line settings: 1200 baud, 8 data bits, no parity, one stop bit, no flow
                    // control, with RTS and DTR asserted.
                    m_Serial.BaudRate = 1200;
                    m_Serial.Parity = Parity.None;
                    m_Serial.DataBits = 8;
                    m_Serial.StopBits = StopBits.One;
                    m_Serial.Handshake = Handshake.None;
                    m_Serial.RtsEnable = true;
                    m_Serial.DtrEnable = true;
                    // With NewLine set to a lone CR, ReadLine returns the text before each CR, and
                    // any LF after it stays in the buffer for the next read.
                    m_Serial.NewLine = NewLine;
                    m_Serial.ErrorReceived += new SerialErrorReceivedEventHandler(m_Serial_ErrorReceived);
                }
                catch (System.IO.IOException)   //Passing invalid path, such as "COM16"
                {
                    // Clearing the field lets the next call try to create the object again.
                    m_Serial = null;
                    retVal = false;
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                    retVal = false;
                }
            }

            return retVal;
        }

        private void getAvailableSerialPorts()
        {
            serialPortNames = SerialPort.GetPortNames();
        }

        private bool OpenPort(string strPort)
        {
            bool retVal = true;

            // Reopening is skipped only when the same port name is already open.
            if ((m_Serial != null) && (m_Serial.PortName == strPort) && (m_Serial.IsOpen))
                return true;

            if (!CreatePortIfNeeded())
                retVal = false;
            else
            {
                try
                {
                    // SerialPort will not accept a new PortName while open, so the port is closed
                    // first, then given a 100 ms pause before opening.
                    m_Serial.Close();
                    m_Serial.PortName = strPort;
                    Thread.Sleep(100);
                    m_Serial.Open();
                }
                catch (UnauthorizedAccessException)
                {
                    // Open fails with this exception when another handle holds the port; one retry
                    // is made after 500 ms before giving up.
                    Thread.Sleep(500);
                    try
                    {
                        m_Serial.Open();
                        retVal = true;
                    }
                    catch (UnauthorizedAccessException)  //Thrown if the port is already open
                    {
                        retVal = false;
                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine(ex.Message);       
                        retVal = false;
                    }
                }
                catch (System.Exception)
                {
                    // Any other failure to open, such as a name that does not exist, returns false
                    // with the port closed.
                    retVal = false;
                }
            }

            return retVal;
        }

        protected void ClearAllPortData()
        {
            // Both buffers are discarded only when input is waiting; with nothing to read, pending
            // output is kept as well.
            if ((m_Serial != null) && (m_Serial.IsOpen) && (m_Serial.BytesToRead > 0))
            {
                try
                {
                    m_Serial.DiscardInBuffer();
                    m_Serial.DiscardOutBuffer();
                }
                catch (InvalidOperationException)   //Thrown when port closed in another thread
                {
                    //Do nothing
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                }
            }
        }

        private const string NewLine = "\r";
        private const string NoResponse = "No response";
        /// <summary>
        /// Default read and write timeout for executeCommand and for the reads that find the
        /// instrument.
        /// </summary>
        private const int StandardTimeout = 1000;   //in ms

        /// <summary>
        /// Sends strCmd and reads the reply in one of two modes: when nRespLines is 1 one
        /// CR-terminated line is read, and any other value reads exactly BytesToGet characters.
        /// Returns true only when both the write and the read succeed; if the write fails, strResp
        /// is left as it was.
        /// </summary>
        public bool executeCommand(string strCmd, ref string strResp, int nRespLines = 1, int BytesToGet = 0, int Timeout = StandardTimeout)
        {
            if (!m_Serial.IsOpen)
                return false;

            bool SendCmdSuccessful;
            bool ReadRespSuccessful;

            // Set on every call because GetDataAuto and the block-read mode change ReadTimeout.
            m_Serial.ReadTimeout = Timeout;
            m_Serial.WriteTimeout = Timeout;

            //Send command to instrument
            SendCmdSuccessful = true;
            try
            {
                // The terminator is added here, so callers pass bare commands: "J" goes out as
                // "J\r".
                m_Serial.Write(strCmd + NewLine);
            }
            catch (TimeoutException)
            {
                System.Console.WriteLine("** executeCommand: write Timeout");
                SendCmdSuccessful = false;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("** executeCommand: " + ex.Message);
                SendCmdSuccessful = false;
            }

            //Get response from instrument
            ReadRespSuccessful = SendCmdSuccessful;
            if (SendCmdSuccessful)
            {
                if (nRespLines == 1)
                {
                    try
                    {
                        // ReadLine drops the CR; the short sleep comes after each reply line.
                        strResp = m_Serial.ReadLine();
                        Thread.Sleep(1);
                    }
                    catch (TimeoutException)
                    {
                        System.Console.WriteLine("** executeCommand: read response Timeout");
                        strResp = NoResponse;
                        ReadRespSuccessful = false;
                    }
                    catch (InvalidOperationException ex)
                    {
                        System.Console.WriteLine("** executeCommand: ReadLine InvalidOperationException - " + ex.Message);
                        strResp = NoResponse;
                        ReadRespSuccessful = false;
                    }
                    catch (Exception ex)
                    {
                        // Other exceptions return false but leave strResp unchanged, not "No
                        // response".
                        System.Console.WriteLine(ex.Message);
                        ReadRespSuccessful = false;
                    }
                }
                else
                {
                    // Block mode collects into a buffer of BytesToGet characters; with BytesToGet
                    // of 0 the first pass already meets the count and the result is an empty
                    // string.
                    char[] ch = new char[BytesToGet];
                    int cnt;
                    int i;

                    cnt = 0;
                    // Worked case: Timeout 3000 gives i = 3 + 15 = 18, so the loop runs up to 19
                    // passes of 200 ms each after the initial 3000 ms wait, about 7 s in the worst
                    // case.
                    i = 3 + (Timeout / 200);       //enough tries to allow for the total timeout
                    // A 10 ms read timeout makes each Read return quickly with what has arrived;
                    // timeouts just lead to the next pass.
                    m_Serial.ReadTimeout = 10;
                    // The full timeout is slept first so the instrument has time to fill the
                    // buffer before reading begins.
                    SleepEx(Timeout);
                    do
                    {
                        SleepEx(200);
                        try
                        {
                            // Reads into offset cnt and asks only for the characters still
                            // missing, so partial reads add up without going past the buffer.
                            cnt += m_Serial.Read(ch, cnt, BytesToGet - cnt);
                        }
                        catch (TimeoutException)
                        {
                            System.Console.WriteLine("** executeCommand: read buffer Timeout");
                        }
                        catch (Exception ex)
                        {
                            System.Console.WriteLine("** executeCommand: read buffer Exception - " + ex.Message);
                        }
                        if (cnt >= BytesToGet)
                            break;
                    } while (i-- > 0);

                    if (cnt >= BytesToGet)
                        ReadRespSuccessful = true;
                    else
                    {
                        System.Console.WriteLine("** executeCommand: read buffer failed to get expected byte count.");
                        ReadRespSuccessful = false;
                    }


                    // On a short count strResp is not changed and the partial characters are
                    // dropped.
                    if (ReadRespSuccessful)
                        strResp = new string(ch);
                }
            }

            return ReadRespSuccessful;
        }

        private bool SleepEx(int ms)
        {
            Thread.Sleep(ms);
            return true;
        }

        /// <summary>
        /// If the port is open, sends B01 with a 10 ms timeout, and sends G only if B01 got a
        /// reply; the port is then closed.
        /// </summary>
        public void Disconnect()
        {
            if ((m_Serial != null) && (m_Serial.IsOpen))
            {
                string strResp = "";

                if (executeCommand("B01", ref strResp, 1, 0, 10))
                    executeCommand("G", ref strResp, 1, 0, 10);
            }

            m_Serial.Close();
        }

        /// <summary>
        /// Reads one line with no command sent, for data the instrument sends on its own or for
        /// further lines of a reply. The ReadTimeout set here stays on the port until
        /// executeCommand sets it again.
        /// </summary>
        public bool GetDataAuto(ref string strResp, int Timeout)
        {
            bool success = true;

            m_Serial.ReadTimeout = Timeout;

            try
            {
                strResp = m_Serial.ReadLine();
            }
            catch (TimeoutException)
            {
                System.Console.WriteLine("GetDataAuto timeout");
                strResp = NoResponse;
                success = false;
            }
            catch (InvalidOperationException ex)
            {
                System.Console.WriteLine(ex.Message);
                strResp = NoResponse;
                success = false;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Probe sequence: open, flush, send J and ZD, flush again, then send J and look for an OK
        /// or EJ reply.
        /// </summary>
        private bool findInstrument(string strPort)
        {
            bool foundInstrument = false;
            string strResp = String.Empty;


            if (OpenPort(strPort))
            {
                // Clears stale bytes so old traffic cannot be read as the reply to the handshake.
                m_Serial.DiscardInBuffer();
                m_Serial.DiscardOutBuffer();

                //Tell 8020 to stop continuous transmit for at least 1 sec
                executeCommand("J", ref strResp);
                //Backup
                executeCommand("ZD", ref strResp);

                //Get a stream that currently may be coming from 8020
                m_Serial.DiscardInBuffer();

                //Send Cmd to stop the Continuous Xmit
                if (executeCommand("J", ref strResp))
                {
                    int i = 0;
                    // If J's reply was other traffic, up to five more lines are read at 1 s each;
                    // a timed-out read sets "No response", which keeps the loop going.
                    while (!(strResp.StartsWith("OK") || strResp.StartsWith("EJ")) && (i++ <= 4))
                    {
                        GetDataAuto(ref strResp, StandardTimeout);
                    }

                    //Check for correct response to 'J' cmd
                    if (strResp.StartsWith("OK") || strResp.StartsWith("EJ"))
                    {
                        //Shouldn't need to do this, but just in case we're in a continuous transmit state, we want to
                        //  make sure we turn it off, because the first executeCommand request will get the response"ZD",
                        //  which would make it look like we're connected, when we're not.
                        executeCommand("ZD", ref strResp);

                        //Shutoff sound
                        executeCommand("B01", ref strResp);
                        // Flushes whatever the set-up commands left in the buffers before the port
                        // is reported as found.
                        ClearAllPortData();

                        foundInstrument = true;
                    }
                    else
                    {
                        foundInstrument = false;
                    }
                }
            }

            // A failed probe closes the port but keeps the object, so the next port name starts
            // closed.
            if (!foundInstrument && m_Serial != null)
                m_Serial.Close();

            return foundInstrument;
        }

        /// <summary>
        /// Sends S and gathers reply lines until a blank line or until no line arrives within 500
        /// ms; returns an empty array if S itself fails or its first reply is blank.
        /// </summary>
        public string[] GetSettingsTest()
        {
            List<string> LineList = new List<string>();
            string strResp = String.Empty;

            if (executeCommand("S", ref strResp, 1))
            {
                while (strResp.Trim() != String.Empty)
                {
                    LineList.Add(strResp);
                    strResp = String.Empty;

                    if (!GetDataAuto(ref strResp, 500))
                        break;
                }
            }

            return LineList.ToArray();
        }

        /// <summary>
        /// The one port object shared by every member here and by derived classes.
        /// </summary>
        private SerialPort m_Serial = null;

        public bool IsConnected
        {
            // Reports only whether the port is open, not whether the instrument still answers.
            get { return m_Serial.IsOpen; }
        }
    }
}
