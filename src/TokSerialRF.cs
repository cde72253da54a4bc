/*
 * Reads fixed 14-byte frames from a serial device on top of TokSerialPort's polling thread and
 * passes the 10-byte ASCII payload of each to the RFReader singleton queue. OpenSerialPort opens
 * the port, writes a four-byte init sequence once per object, then sends three 3-byte output
 * frames. Each poll appends received bytes to m_bufRead and calls ParseSerialData. It checks fixed
 * start and end bytes, drops one byte at a time until a frame lines up, and uses ShiftReadBuffer
 * to discard what was consumed. The SendOutput methods build the same frames as in TokSerialBill
 * and flush them through SendBlock under writeLock.
 */
using System.Diagnostics;
using System.Text;
using UniLib;

/// <summary>
/// serial class child of Serial Port class
/// </summary>
public class TokSerialRF : TokSerialPort
{


    /// <summary>
    /// Set only after the init bytes were actually written, and never reset, so reopening the port
    /// skips the init sequence.
    /// </summary>
    private bool m_bInitialized = false;

    private bool m_bTest = false;
   
    /// <summary>
    /// The base constructor has already run with OpenPortOnStart false, so the port stays closed
    /// until OpenSerialPort is called. BaudRate keeps the base default of 19200.
    /// </summary>
    public TokSerialRF()
    {
        ComPort = "COM1";
    }

    /// <summary>
    /// Constructor that sets the port and baud rate
    /// </summary>
    public TokSerialRF(string comPort, int baudRate)
    {
        // Only stores the settings; nothing is opened here.
        ComPort = comPort;
        BaudRate = baudRate;
    }



    public override void OpenSerialPort()
    {
        // The base call closes any previous port, opens a new one and starts the polling thread
        // only if none exists. An exception there is only traced.
        base.OpenSerialPort();
        if (IsRunning)
        {
           
            // The init bytes overwrite index 0 and m_iSizeWrite is forced to 4, discarding
            // anything pending. If SendSerialData returns false because SerialPort is null, the
            // flag stays unset and the init is tried again on the next open.
            if (!m_bInitialized) // one-way initialize only once in thread
            {
                // init. escrow
                m_bufWrite[0] = 0x6b;
                m_bufWrite[1] = 0x21;
                m_bufWrite[2] = 0x4d;
                m_bufWrite[3] = 0x45;
                m_iSizeWrite = 4;
                if (SendSerialData())
                {
                    m_bInitialized = true; // one-way initialize only once in thread
                }
            }
      
            // Each call sends its 3-byte frame at once through SendBlock(3), in this order.
            this.SendOutputDOff();
            this.SendOutputEOff();

            this.SendOutputEOn();
            // Writes only if at least three bytes are still pending.
            this.SendBlock(3);
        }
    }
    protected override void ParseSerialData()
    {
        // At most ten frames or skipped bytes are handled per poll. The rest stays in m_bufRead
        // until a later poll reads new data.
        int maxRetry = 10;

        // A frame needs 14 bytes. Example: 16 bytes with two stray bytes in front. Passes 1 and 2
        // each drop one byte, pass 3 matches, and consuming 14 of the 14 bytes left empties the
        // buffer.
        for (int i = 0; m_iSizeRead >= 14 && i < maxRetry; i++)
        {
            // Only the start byte and the last three bytes are checked; the ten payload bytes are
            // taken as they are.
            if (m_bufRead[0] == 0x02 && m_bufRead[11] == '\r' && m_bufRead[12] == '\n' && m_bufRead[13] == 0x03)
            {
                // 데이터 추출
                string data = Encoding.ASCII.GetString(m_bufRead, 1, 10); // 실제 데이터는 1~10 바이트

                // Encoding.ASCII replaces bytes above 127 with '?', so the enqueued string always
                // has ten characters. RFReader locks on each call, so a consumer on another thread
                // can dequeue it.
                Singleton<RFReader>.Instance.Enqueue(data);

                Trace.WriteLine("읽은 데이터: " + data);


                // Consumes the whole frame, so the next pass starts at the byte after the trailing
                // 0x03.
                ShiftReadBuffer(14);
            }
            else
            {
                // Drops one byte so the next pass tests the following position as a frame start.
                ShiftReadBuffer(1);
            }
        }
    }



    /// <summary>
    /// Removes iShift bytes from the front of m_bufRead by copying the rest down and reducing
    /// m_iSizeRead, tracing before and after. If iShift is at least the bytes held, the buffer is
    /// emptied and true is returned.
    /// </summary>
    private bool ShiftReadBuffer(int iShift)
    {
        Trace.WriteLine("Shift << " + iShift.ToString());

        string strData = "Shift PREV: ";
        for (int i = 0; i < m_iSizeRead; i++)
        {
            strData += ((char)m_bufRead[i]).ToString();
        }
        Trace.WriteLine(strData);

        if (m_iSizeRead <= iShift)
        {
            m_iSizeRead = 0;

            strData = "Shift ERROR 1: ";
            for (int i = 0; i < m_iSizeRead; i++)
            {
                strData += ((char)m_bufRead[i]).ToString();
            }
            Trace.WriteLine(strData);
            return true;
        }

        if (m_iSizeRead < 1)
        {
            m_iSizeRead = 0;

            strData = "Shift ERROR 2: ";
            for (int i = 0; i < m_iSizeRead; i++)
            {
                strData += ((char)m_bufRead[i]).ToString();
            }
            Trace.WriteLine(strData);
            return false;
        }

        // With a shift below 1, it searches from position 1 for the first byte equal to 40 and
        // shifts up to it. With none found, the buffer is emptied and false is returned.
        if (iShift < 1)
        {
            for (int i = 1; i < m_iSizeRead; i++)
            {
                if (m_bufRead[i] == 40)
                {
                    iShift = i;
                    break;
                }
            }
            if (iShift < 1)
            {
                m_iSizeRead = 0;
                strData = "Shift ERROR 3: ";
                for (int i = 0; i < m_iSizeRead; i++)
                {
                    strData += ((char)m_bufRead[i]).ToString();
                }
                Trace.WriteLine(strData);
                return false;
            }
        }

        // Example: 20 bytes held and a shift of 14. Bytes 14..19 move to 0..5 and m_iSizeRead
        // becomes 6.
        for (int i = 0; i < (m_iSizeRead - iShift); i++)
        {
            m_bufRead[i] = m_bufRead[i + iShift];
        }
        m_iSizeRead = m_iSizeRead - iShift;

        strData = "Shift NEXT: ";
        for (int i = 0; i < m_iSizeRead; i++)
        {
            strData += ((char)m_bufRead[i]).ToString();
        }
        Trace.WriteLine(strData);

        return true;
    }

    /// <summary>
    /// Send out to serial port
    /// </summary>
    public bool SendOutputAccept()
    {
        // Appends after any pending bytes under writeLock. SendBlock(4) then writes the first four
        // pending bytes, which are these only if nothing was pending. The method always returns
        // true.
        lock (writeLock)
        {
            m_bufWrite[m_iSizeWrite] = 115;
            m_bufWrite[m_iSizeWrite + 1] = 66;
            m_bufWrite[m_iSizeWrite + 2] = 108;
            m_bufWrite[m_iSizeWrite + 3] = 101;
            m_iSizeWrite += 4;
        }
        SendBlock(4);

        return true;
    }

    /// <summary>
    /// Send out to serial port
    /// </summary>
    public bool SendOutputReject()
    {
        lock (writeLock)
        {
            m_bufWrite[m_iSizeWrite] = 115;
            m_bufWrite[m_iSizeWrite + 1] = 66;
            m_bufWrite[m_iSizeWrite + 2] = 79;
            m_bufWrite[m_iSizeWrite + 3] = 101;
            m_iSizeWrite += 4;
        }
        SendBlock(4);

        return true;
    }

    /// <summary>
    /// Send out to serial port
    /// </summary>
    public bool SendOutputBillOn()
    {
        lock (writeLock)
        {
            m_bufWrite[m_iSizeWrite] = 115;
            m_bufWrite[m_iSizeWrite + 1] = 66;
            m_bufWrite[m_iSizeWrite + 2] = 68;
            m_bufWrite[m_iSizeWrite + 3] = 101;
            m_iSizeWrite += 4;
        }
        SendBlock(4);

        return true;
    }

    /// <summary>
    /// Send out to serial port
    /// </summary>
    public bool SendOutputBillOff()
    {
        lock (writeLock)
        {
            m_bufWrite[m_iSizeWrite] = 115;
            m_bufWrite[m_iSizeWrite + 1] = 66;
            m_bufWrite[m_iSizeWrite + 2] = 69;
            m_bufWrite[m_iSizeWrite + 3] = 101;
            m_iSizeWrite += 4;
        }
        SendBlock(4);

        return true;
    }

    /// <summary>
    /// Send out to serial port
    /// </summary>
    public bool SendOutputAOn()
    {
        // Three-byte frames with 123 first and 125 last. The middle byte of each Off method is 32
        // above that of its On method.
        lock (writeLock)
        {
            m_bufWrite[m_iSizeWrite] = 123;
            m_bufWrite[m_iSizeWrite + 1] = 65;
            m_bufWrite[m_iSizeWrite + 2] = 125;
            m_iSizeWrite += 3;
        }
        SendBlock(3);

        return true;
    }

    /// <summary>
    /// Send out to serial port
    /// </summary>
    public bool SendOutputBOn()
    {
        lock (writeLock)
        {
            m_bufWrite[m_iSizeWrite] = 123;
            m_bufWrite[m_iSizeWrite + 1] = 66;
            m_bufWrite[m_iSizeWrite + 2] = 125;
            m_iSizeWrite += 3;
        }
        SendBlock(3);

        return true;
    }

    /// <summary>
    /// Send out to serial port
    /// </summary>
    public bool SendOutputCOn()
    {
        lock (writeLock)
        {
            m_bufWrite[m_iSizeWrite] = 123;
            m_bufWrite[m_iSizeWrite + 1] = 67;
            m_bufWrite[m_iSizeWrite + 2] = 125;
            m_iSizeWrite += 3;
        }
        SendBlock(3);

        return true;
    }

    /// <summary>
    /// Send out to serial port
    /// </summary>
    public bool SendOutputDOn()
    {
        lock (writeLock)
        {
            m_bufWrite[m_iSizeWrite] = 123;
            m_bufWrite[m_iSizeWrite + 1] = 68;
            m_bufWrite[m_iSizeWrite + 2] = 125;
            m_iSizeWrite += 3;
        }
        SendBlock(3);

        return true;
    }

    /// <summary>
    /// Send out to serial port
    /// </summary>
    public bool SendOutputEOn()
    {
        lock (writeLock)
        {
            m_bufWrite[m_iSizeWrite] = 123;
            m_bufWrite[m_iSizeWrite + 1] = 69;
            m_bufWrite[m_iSizeWrite + 2] = 125;
            m_iSizeWrite += 3;
        }
        SendBlock(3);

        return true;
    }

    /// <summary>
    /// Send out to serial port
    /// </summary>
    public bool SendOutputAOff()
    {
        lock (writeLock)
        {
            m_bufWrite[m_iSizeWrite] = 123;
            m_bufWrite[m_iSizeWrite + 1] = 97;
            m_bufWrite[m_iSizeWrite + 2] = 125;
            m_iSizeWrite += 3;
        }
        SendBlock(3);

        return true;
    }

    /// <summary>
    /// Send out to serial port
    /// </summary>
    public bool SendOutputBOff()
    {
        lock (writeLock)
        {
            m_bufWrite[m_iSizeWrite] = 123;
            m_bufWrite[m_iSizeWrite + 1] = 98;
            m_bufWrite[m_iSizeWrite + 2] = 125;
            m_iSizeWrite += 3;
        }
        SendBlock(3);

        return true;
    }

    /// <summary>
    /// Send out to serial port
    /// </summary>
    public bool SendOutputCOff()
    {
        lock (writeLock)
        {
            m_bufWrite[m_iSizeWrite] = 123;
            m_bufWrite[m_iSizeWrite + 1] = 99;
            m_bufWrite[m_iSizeWrite + 2] = 125;
            m_iSizeWrite += 3;
        }
        SendBlock(3);

        return true;
    }

    /// <summary>
    /// Send out to serial port
    /// </summary>
    public bool SendOutputDOff()
    {
        lock (writeLock)
        {
            m_bufWrite[m_iSizeWrite] = 123;
            m_bufWrite[m_iSizeWrite + 1] = 100;
            m_bufWrite[m_iSizeWrite + 2] = 125;
            m_iSizeWrite += 3;
        }
        SendBlock(3);

        return true;
    }

    /// <summary>
    /// Send out to serial port
    /// </summary>
    public bool SendOutputEOff()
    {
        lock (writeLock)
        {
            m_bufWrite[m_iSizeWrite] = 123;
            m_bufWrite[m_iSizeWrite + 1] = 101;
            m_bufWrite[m_iSizeWrite + 2] = 125;
            m_iSizeWrite += 3;
        }
        SendBlock(3);

        return true;
    }

    /// <summary>
    /// Writes the first `bytes` pending bytes and shifts the remainder down, all under writeLock.
    /// With fewer pending, nothing is written. Example: 5 pending and bytes 3: three go out and two
    /// remain at the front.
    /// </summary>
    protected override void SendBlock(int bytes)
    {
        // send contents of "m_bufWrite" to SerialPort
        if (m_iSizeWrite >= bytes)
        {
            lock (writeLock)
            {
                this.SerialPort.Write(m_bufWrite, 0, bytes);
                for (int i = 0; i < (m_iSizeWrite - bytes); i++)
                {
                    m_bufWrite[i] = m_bufWrite[i + bytes];
                }
                m_iSizeWrite -= bytes;
            }
        }
    }

}
