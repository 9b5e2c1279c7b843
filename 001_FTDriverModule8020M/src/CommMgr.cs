/*
 * Drives a serial link to an instrument that takes text commands ended by a carriage return and
 * answers with lines. Connect either scans every port the system reports or tries one named port.
 * Each try goes through findInstrument, which opens the port through OpenPort and
 * CreatePortIfNeeded and then looks for an OK or EJ reply to J. All exchanges share the single
 * _serialPort, so executeCommand and GetDataAuto need an open port, and each call resets the
 * port's timeouts. Derived classes build instrument operations on executeCommand, GetDataAuto and
 * ClearAllPortData.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Collections.Generic;

namespace FTDriverModule_8020M
{
    public class CommMgr
    {
        /// <summary>
        /// The one port object is reused for every port tried. It is created once, and afterwards
        /// only its PortName and settings change. It stays null if construction fails.
        /// </summary>
        private SerialPort _serialPort;

        /// <summary>
        /// This is appended only to written commands. ReadLine stops at the port's own NewLine,
        /// which is left at its default of "\n", so a reply ending in "\r\n" arrives with the "\r"
        /// still attached and callers trim it.
        /// </summary>
        private const string NewLine = "\r";
        private string[] serialPortNames;
        private const string NoResponse = "No response";
        private const int StandardTimeout = 1000;
        /// <summary>
        /// Reading this property rescans the system ports each time, so a value given to the setter
        /// is replaced on the next read or on Connect.
        /// </summary>
        public string[] SerialPortNames
        {
            get
            {
                getAvailableSerialPorts();
                return serialPortNames;
            }
            set
            {
                serialPortNames = value;
            }

        }

        private string lastPortError = string.Empty;
        public string PortName
        {
            get
            {
                if (_serialPort == null) { return "None"; }
                return _serialPort.PortName;
            }
        }

        public CommMgr()
        {
            // Only the object and its settings are made here; no port is opened until Connect.
            CreatePortIfNeeded();
        }
        /// <summary>
        /// Closes the port when the object is finalized, if a port object was ever created.
        /// </summary>
        ~CommMgr()
        {
            if (_serialPort != null)
            {
                _serialPort.Close();
            }
        }

        public bool Connect()
        {
            bool connected = false;
            // A port that is already open counts as connected without talking to the instrument
            // again.
            if (_serialPort != null && _serialPort.IsOpen == true)
            {
                return true;
            }
            getAvailableSerialPorts();
            // Ports are tried in the order GetPortNames returns them, and the first one whose
            // instrument answers stays open. findInstrument closes each port that fails, so when
            // no instrument is found the port is left closed, and an empty port list returns
            // false.
            for (int i = 0; i < serialPortNames.Length; ++i)
            {
                if (findInstrument(serialPortNames[i]) == true)
                {
                    connected = true;
                    break;
                }
            }
            return connected;
        }

        public bool Connect( string strPort )
        {
            // Unlike the scanning overload, this always probes strPort, though OpenPort skips
            // reopening when that same port is already open.
            return findInstrument(strPort);
        }

        private void Serial_ErrorReceived(Object sender, SerialErrorReceivedEventArgs e)
        {
        }

        private bool CreatePortIfNeeded()
        {
            // Returns true when a port object exists afterwards, including when it already existed
            // before the call.
            bool ret = true;


            if (_serialPort == null)
            {
                try
                {
                    _serialPort = new SerialPort();
                    _serialPort.BaudRate = 115200;
                    _serialPort.Parity = Parity.None;
                    _serialPort.DataBits = 8;
                    _serialPort.StopBits = StopBits.One;
                    // The defaults are 115200 baud, 8 data bits, no parity and one stop bit, with
                    // RTS/CTS flow control. ConfigurePort can replace them later.
                    _serialPort.Handshake = Handshake.RequestToSend;
                    _serialPort.RtsEnable = true;
                    _serialPort.DtrEnable = true;  //USB has to have Dtr to run some instruments
                    _serialPort.ErrorReceived += new SerialErrorReceivedEventHandler(Serial_ErrorReceived);
                }
                catch (System.IO.IOException)
                {
                    _serialPort = null;
                    ret = false;
                }
                catch (Exception)
                {
                    _serialPort = null;
                    ret = false;
                }
            }
            return ret;
        }

        public bool ConfigurePort(int baud, Parity parity = Parity.None, int dataBits = 8, StopBits stopbits = StopBits.One, Handshake handshake = Handshake.RequestToSend)
        {
            // Set true once the port is reopened, either directly or on the access-denied retry.
            bool ret = false;

            if (_serialPort != null)
            {
                try
                {
                    // Only an already open port is reconfigured. A closed or missing port returns
                    // false and keeps its old settings. The settings are applied while the port is
                    // closed, then it is reopened with the standard read timeout.
                    if (_serialPort.IsOpen == true)
                    {
                        _serialPort.Close();
                        Thread.Sleep(100);
                        _serialPort.BaudRate = baud;
                        _serialPort.Parity = parity;
                        _serialPort.DataBits = dataBits;
                        _serialPort.StopBits = stopbits;
                        _serialPort.Handshake = handshake;
                        _serialPort.RtsEnable = true;
                        _serialPort.DtrEnable = true;  //USB has to have Dtr to run some instruments
                        _serialPort.ReadTimeout = StandardTimeout;
                        _serialPort.Open();
                        ret = true;
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    // The retry repeats only Open, once, with the settings already assigned above.
                    System.Threading.Thread.Sleep(500);
                    try
                    {
                        _serialPort.Open();
                        ret = true;
                    }
                    catch (UnauthorizedAccessException) { ret = false; }
                    catch (System.Exception) { ret = false; }
                }
                catch (System.Exception) { ret = false; }
            }
            return ret;
        }

        private void getAvailableSerialPorts()
        {
            serialPortNames = SerialPort.GetPortNames();
        }

        protected void ClearAllPortData()
        {
            // Both discards run only when input bytes are waiting, so with an empty input buffer
            // the output buffer is left as it is. Exceptions from the discards are swallowed.
            if (_serialPort != null && _serialPort.IsOpen == true)
            {
                if (_serialPort.BytesToRead > 0)
                {
                    try
                    {
                        _serialPort.DiscardInBuffer();
                        _serialPort.DiscardOutBuffer();
                    }
                    catch (InvalidOperationException)
                    {
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
        }


        private bool OpenPort( string strPort )
        {
            bool ret = true;

            // When the same port is already open it is reused without reopening.
            if (_serialPort != null && _serialPort.PortName == strPort && _serialPort.IsOpen == true)
            {
                ret = true;
            }
            else
            {
                if (CreatePortIfNeeded())
                {
                    try
                    {
                        // PortName can be changed only on a closed port, so the port is closed
                        // first even when the new name differs. The 100 ms pause separates the
                        // close from the reopen.
                        _serialPort.Close();
                        _serialPort.PortName = strPort;
                        System.Threading.Thread.Sleep(100);
                        _serialPort.Open();
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // Open throws this when access to the port is denied. After a one second
                        // wait Open is tried once more; any other failure gives false.
                        System.Threading.Thread.Sleep(500);
                        System.Threading.Thread.Sleep(500);
                        try
                        {
                            _serialPort.Open();
                            ret = true;
                        }
                        catch (UnauthorizedAccessException) { ret = false; }
                        catch (System.Exception) { ret = false; }
                    }
                    catch (System.Exception) { ret = false; }
                }
                else
                {
                    ret = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Sends strCmd plus a carriage return and waits for the reply. With nRespLines of 1 it
        /// reads one line; any other value reads exactly BytesToGet characters. Returns false on a
        /// write failure, a read timeout or too few characters. strResp is replaced on success, and
        /// it is set to "No response" on a timeout or InvalidOperationException; otherwise it keeps
        /// its old value.
        /// </summary>
        public bool executeCommand(string strCmd, ref string strResp, int nRespLines = 1, int BytesToGet = 0, int Timeout = StandardTimeout)
        {
            // Needs a port object. A closed port returns false at once without changing strResp.
            if (_serialPort.IsOpen == false) { return false; }

            bool ret = true;

            _serialPort.ReadTimeout = Timeout;
            _serialPort.WriteTimeout = Timeout;

            try { _serialPort.Write(strCmd + NewLine); }
            catch (TimeoutException)
            {
                Console.WriteLine("** executeCommand: write Timeout");
                ret = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("** executeCommand: "+ex.Message);
                ret = false;
            }

            if ( ret == true)
            {
                if (nRespLines == 1)
                {
                    try
                    {
                        strResp = _serialPort.ReadLine();
                        Thread.Sleep(1); // Yield so our thread can run?
                    }
                    catch ( TimeoutException )
                    {
                        Console.WriteLine("** executeCommand: read response Timeout");
                        strResp = NoResponse;
                        ret = false;
                    }
                    catch (System.InvalidOperationException exc) { 
                        Console.WriteLine("** executeCommand: ReadLine InvalidOperationException - "+exc.Message);
                        strResp = NoResponse;
                        ret = false;
                    }
                    catch (System.Exception) { ret = false; }
                }
                else
                {
                    char[] strRespBuf = new char[BytesToGet];

                    Int32 iBytesRead = 0;
                    // Worked numbers: Timeout 1000 gives iRetry 8, so after the first 1000 ms
                    // sleep the loop runs up to 9 passes of 200 ms, about 2.8 s in all. Timeout
                    // 3000 gives 18, so up to 19 passes and about 6.8 s.
                    Int32 iRetry = 3 + (Timeout / 200);  // Retry every 200msec for the standard timeout period.
                    // This 10 ms read timeout stays on the port after return until the next
                    // executeCommand or GetDataAuto sets its own.
                    _serialPort.ReadTimeout = 10;  // short timeout because we'll be retrying.
                    this.SleepEx(Timeout);  // First, wait at least as long as the timeout.
                    do
                    {
                        //  We tried sleeping up to Timeout*0.9 here, but it was not enough for some datagram responses.
                        // Hence waiting longer, and using short timeouts and retries.
                        SleepEx(200);  // Allow for a few retries
                        try
                        {
                            // Each read appends at iBytesRead and asks only for the characters
                            // still missing, so partial arrivals add up across passes. A timeout
                            // in one pass is logged and the loop goes on.
                            iBytesRead += _serialPort.Read(strRespBuf, iBytesRead, BytesToGet-iBytesRead);
                        }
                        catch (TimeoutException)
                        {
                            Console.WriteLine("** executeCommand: read buffer Timeout");
                        }
                        catch (Exception exc)
                        {
                            Console.WriteLine("** executeCommand: read buffer Exception - "+exc.Message);
                        }
                        if (iBytesRead >= BytesToGet) { break;  }
                    } while (iRetry-- > 0);

                    // A short read leaves strResp untouched and returns false.
                    ret = (iBytesRead >= BytesToGet);
                    if (ret == true)
                    {
                        strResp = new string(strRespBuf);
                    }
                    else
                    {
                        Console.WriteLine("** executeCommand: read buffer failed to get expected byte count.");
                    }
                }
            }
            return ret;
        }

        private bool SleepEx( int ms )
        {
            Thread.Sleep(ms);
            return true;
        }


        public void Disconnect()
        {
            if (_serialPort != null)
            {
                // Before closing, B01 is sent with a 10 ms timeout, and G is sent only if B01 got
                // a reply. Neither reply is checked.
                if (_serialPort.IsOpen == true)
                {
                    string strResp = "";
                    // release from remote / reset unit
                    if (executeCommand("B01", ref strResp, 1, 0, 10))
                    {
                        executeCommand("G", ref strResp, 1, 0, 10);
                    }
                }
            }
            _serialPort.Close();
        }

        /// <summary>
        /// Reads one unsolicited line, such as auto-transmitted data, within Timeout ms without
        /// sending anything. A timeout sets strResp to "No response" and returns false; other
        /// errors return false and leave strResp unchanged.
        /// </summary>
        public bool GetDataAuto(ref string strResp, Int32 Timeout)
        {
            bool ret = true;
            _serialPort.ReadTimeout = Timeout;
            try { strResp = _serialPort.ReadLine(); }
            catch (TimeoutException) {
                Console.WriteLine("GetDataAuto timeout");
                strResp = NoResponse;
                ret = false;
            }
            catch (System.InvalidOperationException icx) { 
                Console.WriteLine(icx.Message);
                strResp = NoResponse; 
                ret = false;
            }
            catch (System.Exception) { ret = false; }

            return ret;
        }

        /// <summary>
        /// Identifies the instrument on strPort. The first J and ZD are sent with their replies
        /// ignored, and the input is discarded, so leftover data and stray echoes do not reach the
        /// second J, which is the real test. On success ZD and B01 are sent and the buffers
        /// cleared, leaving the port open. On any failure the port is closed.
        /// </summary>
        private bool findInstrument(string strPort)
        {
            bool ret = false;
            string strResp = string.Empty;


            if (OpenPort(strPort) == true)
            {
                _serialPort.DiscardInBuffer();
                _serialPort.DiscardOutBuffer();
                // J ensures instrument is not in PC control and the ZD turns-off the data auto transfer
                executeCommand("J", ref strResp, 1, 0, StandardTimeout);
                executeCommand("ZD", ref strResp, 1, 0, StandardTimeout);
                _serialPort.DiscardInBuffer();

                if (executeCommand("J", ref strResp, 1, 0, StandardTimeout) == true)
                {
                    int retryCount = 0;
                    // retryCount passes the check at 0 through 4, so at most five GetDataAuto
                    // calls of one second each are made.
                    while ((strResp.StartsWith("OK") == false) &&
                           (strResp.StartsWith("EJ") == false) &&
                           (retryCount++ <= 4))
                    {
                        GetDataAuto(ref strResp, StandardTimeout);
                    }
                    if ((strResp.StartsWith("OK") == true) || (strResp.StartsWith("EJ") == true))
                    {
                        executeCommand("ZD", ref strResp, 1, 0, StandardTimeout);  // To ensure disabled
                        executeCommand("B01", ref strResp, 1, 0, StandardTimeout);
                        ClearAllPortData();
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                }
            }
            if (ret != true)
            {
                if (_serialPort != null)
                {
                    _serialPort.Close();
                }
            }
            return ret;
        }
        /// <summary>
        /// Sends S and gathers its reply lines: the first comes from executeCommand and the rest
        /// from GetDataAuto with 500 ms timeouts. It stops at a blank line or the first read
        /// failure. Lines keep any trailing "\r", and a failed S gives an empty array.
        /// </summary>
        public string[] GetSettingsTest()
        {
            List<string> sr = new List<string>();
            string strResp = string.Empty;
            if (executeCommand("S", ref strResp, 1, 0, StandardTimeout))
            {
                while (strResp.Trim() != string.Empty)
                {
                    sr.Add(strResp);
                    strResp = string.Empty;
                    bool ret = GetDataAuto(ref strResp, 500);
                    if (ret == false)
                        break;
                }
            }
            return sr.ToArray(); ;
        }

        /// <summary>
        /// Requires a port object. It shows only whether the port is open, not whether the
        /// instrument answered.
        /// </summary>
        public bool IsConnected { get { return _serialPort.IsOpen; } }
    }
}
