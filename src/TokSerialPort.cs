using System;
using System.Timers;
using System.Collections;
using System.Threading;
using System.IO.Ports;
using System.Diagnostics;


/// <summary>
/// Base serial driver: opens the port, runs a polling thread that appends incoming bytes to
/// m_bufRead, and leaves parsing and framed writes to subclasses.
/// </summary>
public class TokSerialPort
{
    public SerialPort SerialPort;
    public enum LoopUpdateMethod {
        Threading
    };
    public LoopUpdateMethod UpdateMethod;
    Thread serialThread;
    public bool OpenPortOnStart;
    private bool isRunning;
    private string portStatus = "";
    ArrayList baudRates = new ArrayList { 300, 600, 1200, 2400, 4800, 9600, 14400, 19200, 28800, 38400, 57600, 115200 };
    ArrayList comPorts = new ArrayList();
    public string ComPort = "COM5";
    public int BaudRate = 19200;
    /// <summary>
    /// Read and write timeouts are in milliseconds; with 10 ms, a poll with no data raises a
    /// TimeoutException that the loop ignores.
    /// </summary>
    public int ReadTimeout = 10;
    public int WriteTimeout = 10;

    /// <summary>
    /// Both the read and write buffers have this fixed size; a poll reads no more than the room
    /// left, so a subclass must consume data before it fills up.
    /// </summary>
    protected const int BUFFER_SIZE = 4096;
    protected int m_iSizeRead = 0;
    protected int m_iSizeWrite = 0;

    private string rawData = "Ready";
  
    protected object writeLock = new object();

    protected byte[] m_bufRead = new byte[BUFFER_SIZE];
    protected byte[] m_bufWrite = new byte[BUFFER_SIZE];
 
     public string PortStatus
    {
        get
        {
            return portStatus;
        }
        set
        {
            portStatus = value;
        }
    }

    public bool IsOpen
    {
        get
        {
            if (this.SerialPort != null && this.SerialPort.IsOpen)
                return true;
            else
                return false;
        }
    }
    public bool IsRunning
    {
        get
        {
            return isRunning;
        }
        set
        {
            isRunning = value;
        }
    }
    public string RawData
    {
        get
        {
            return rawData;
        }
        set
        {
            rawData = value;
        }
    }

    /// <summary>
    /// Constructor -- creates serial port object and passes params to it
    /// </summary>
    public TokSerialPort()
    {
        this.PopulateComPorts();

        // Field initialisers run before this, but OpenPortOnStart is still false here unless a
        // derived initialiser has set it.
        if (OpenPortOnStart)
            this.OpenSerialPort();
    }

    /// <summary>
    /// Destructor -- stops serial thread if it's running/exists
    /// </summary>
    ~TokSerialPort()
    {
        // The port is closed before the thread is stopped, so a read in progress fails and is
        // caught rather than blocking shutdown.
        this.CloseSerialPort();
        Thread.Sleep(100);
        if (this.UpdateMethod == LoopUpdateMethod.Threading)
            this.StopSerialThread();

        Thread.Sleep(100);
    }

    /// <summary>
    /// Opens the serial port and starts the polling thread if not already running
    /// </summary>
    public virtual void OpenSerialPort()
    {
        try
        {
            // A new SerialPort is created on every call, after the one before is closed; the thread
            // is started only when none exists, so reopening reuses the running loop.
            this.CloseSerialPort();
            this.SerialPort = new SerialPort(this.ComPort, this.BaudRate);
            this.SerialPort.ReadTimeout = this.ReadTimeout;
            this.SerialPort.WriteTimeout = this.WriteTimeout;
            this.SerialPort.Open();

            // Start serial thread
            if (this.UpdateMethod == LoopUpdateMethod.Threading && this.serialThread == null)
                this.StartSerialThread();
        }
        catch (Exception ex)
        {
            // Open failures are only traced, and IsRunning stays false, which is why subclasses
            // check it before sending.
            Trace.WriteLine("Error 1: " + ex.Message);
        }
    }

    /// <summary>
    /// Closes the port while continuing thread operation
    /// </summary>
    public void CloseSerialPort()
    {
        try
        {
            if (this.SerialPort != null)
                this.SerialPort.Close();
        }
        catch (Exception ex)
        {
            if (this.SerialPort != null && this.SerialPort.IsOpen)
                Trace.WriteLine("Error 2B: " + ex.Message);
        }
    }

    /// <summary>
    /// Starts a new thread at SerialThreadLoop()
    /// </summary>
    public void StartSerialThread()
    {
        try
        {
            this.serialThread = new Thread(new ThreadStart(this.SerialThreadLoop));
            // The flag is set before Start so the loop sees true on its first check.
            this.isRunning = true;
            this.serialThread.Start();
            Trace.WriteLine("Serial thread started!");
        }
        catch (Exception ex)
        {
            Trace.WriteLine("Error 3: " + ex.Message);
        }
    }

    /// <summary>
    /// The polling loop thread
    /// </summary>
    private void SerialThreadLoop()
    {
        while (this.isRunning)
        {
            this.GenericSerialLoop();
            // Spaces polls 30 ms apart; bytes that arrive in between wait in the driver's buffer
            // for the next read.
            Thread.Sleep(30);
        }
        Trace.WriteLine("Ending Thread!");
    }

    /// <summary>
    /// Stops the serial port thread
    /// </summary>
    public void StopSerialThread()
    {
        this.isRunning = false;
        Thread.Sleep(100);
        if (this.serialThread != null)
        {
            // Thread.Abort is used in case the loop is blocked inside a read and does not notice
            // isRunning becoming false.
            this.serialThread.Abort();
            Thread.Sleep(100);
            this.serialThread = null;
        }
        if (this.SerialPort != null)
        {
            this.CloseSerialPort();
            this.SerialPort = null;
        }

        this.portStatus = "Ended Serial Loop Thread";
        Trace.WriteLine("Ended Serial Loop Thread!");
    }

    /// <summary>
    /// Writes string data out the serial port
    /// MUST END WITH "\r"
    /// </summary>
    public void SendSerialDataAsLine(string data)
    {
        if (this.SerialPort != null)
            this.SerialPort.WriteLine(data);
    }

    public bool SendSerialData()
    {
        // Writes the whole pending buffer at once and clears it; returns false when nothing is
        // queued or there is no port.
        if (m_iSizeWrite <= 0) return false;

        if (this.SerialPort != null)
        {
            this.SerialPort.Write(m_bufWrite, 0, m_iSizeWrite);
            m_iSizeWrite = 0;
            return true;
        }
        return false;
    }
    /// <summary>
    /// One iteration of the polling loop
    /// </summary>
    private void GenericSerialLoop()
    {
        try
        {
            // Throws NullReferenceException after StopSerialThread clears SerialPort; the catch
            // below absorbs it.
            if (this.SerialPort.IsOpen)
            {
                int i;

                byte[] rcBuffer = new byte[BUFFER_SIZE];
                // Reads no more than the room left in m_bufRead, so ParseSerialData must keep it
                // drained.
                int rcSize = SerialPort.Read(rcBuffer, 0, BUFFER_SIZE - m_iSizeRead);

                if (rcSize > 0)
                {
                    for (i = 0; i < rcSize; i++)
                    {
                        m_bufRead[m_iSizeRead + i] = rcBuffer[i];
                    }
                    m_iSizeRead += rcSize;

                    // parse m_bufRead[]
                    ParseSerialData();
                }
            }
        }
        catch (System.TimeoutException)
        {
        }
        catch (Exception ex)
        {
            if (this.SerialPort != null && this.SerialPort.IsOpen)
                Trace.WriteLine("Error 4: " + ex.Message);
        }
    }
    protected virtual void ParseSerialData() { }


    /// <summary>
    /// Updates the comPorts ArrayList with all available com ports on system
    /// </summary>
    public void PopulateComPorts()
    {
        foreach (string port in SerialPort.GetPortNames())
            this.comPorts.Add(port);

        this.portStatus = "ComPort list population complete";
    }

    /// <summary>
    /// Increments through available com ports, and uses the next in the list
    /// </summary>
    public string UpdateComPort()
    {
        if (this.SerialPort != null && this.SerialPort.IsOpen)
        {
            CloseSerialPort();
        }
        // If ComPort is not in the list, IndexOf gives -1 and the first port is chosen; with no
        // ports at all ComPort stays as it is.
        if (this.comPorts.Count == 0)
            return this.ComPort;
        int currentIndex = this.comPorts.IndexOf(this.ComPort);
        if (currentIndex + 1 <= this.comPorts.Count - 1)
            this.ComPort = (string)this.comPorts[currentIndex + 1];
        else
            this.ComPort = (string)this.comPorts[0];

        this.portStatus = "ComPort set to: " + this.ComPort;

        return this.ComPort;
    }

    /// <summary>
    /// Increments through available baud rates, and uses the next in the list
    /// </summary>
    public int UpdateBaudRate()
    {
        if (this.SerialPort != null && this.SerialPort.IsOpen)
        {
            CloseSerialPort();
        }
        // A baud rate not in the list also wraps to the first entry, 300.
        int currentIndex = this.baudRates.IndexOf(this.BaudRate);
        if (currentIndex + 1 <= this.baudRates.Count - 1)
            this.BaudRate = (int)this.baudRates[currentIndex + 1];
        else
            this.BaudRate = (int)this.baudRates[0];

        this.portStatus = "BaudRate set to: " + this.BaudRate.ToString();

        return this.BaudRate;
    }

    protected virtual void SendBlock(int bytes) { }

}
