/*
 * Wraps a device stream with peek, single-byte and block read and write operations, and can pass
 * block data through a pooled CryptoHelper. Block reads and writes start asynchronously. The
 * callbacks bound in OpenConnection signal readWait or ioWait, and the caller waits on that event
 * with a timeout. A lock together with the _asyncReadEnd flag ensures a read is ended once, either
 * by the callback or by Read after a timeout. A timer polls IsDataAvailable and raises
 * DataAvailable, skipping ticks while a handler runs; derived classes set the stream through
 * DevStream.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using VelriRex.InfoLogger;
using VelriRex.Languages;

namespace VelriRex.Zenmezo.SolvetraPolling.DeviceConnection
{
  using CryptoHelper = VelriRex.Utility.Common.CryptoHelper;

  /// <summary>
  /// Shared stream handling for panel links. Reads and writes are begun async, then waited on
  /// through ioWait (writes) or readWait (reads) with a timeout.
  /// </summary>
  public abstract class BaseDeviceConnection : IDeviceConnection
  {
    private const int DataTimerInterval = 5;
    private const int InitialDataTimerDelay = 500;
    /// <summary>
    /// Starts signaled; Write and SendIV reset it before each write, and asyncWriteDone sets it
    /// again.
    /// </summary>
    protected ManualResetEvent ioWait = new ManualResetEvent(true);
    /// <summary>
    /// Read resets this before each block read, and asyncReadDone sets it even when EndRead fails.
    /// </summary>
    private ManualResetEvent readWait = new ManualResetEvent(true);
    private Stream stream;
    private Guid connectId = Guid.Empty;
    private string connectName = string.Empty;
    private bool locInProcessing;
    private Timer dataTimer;
    /// <summary>
    /// Together with peekByte, holds one byte that PeekByte read ahead and that the next ReadByte
    /// hands back.
    /// </summary>
    private bool hasPeekByte;
    private byte peekByte;
    private bool encrypted;
    private CryptoHelper crypto;
    /// <summary>
    /// Written by asyncReadDone and read by Read once readWait is signaled; Read zeroes it first,
    /// so a failed EndRead leaves it at 0.
    /// </summary>
    private int bytesRead;
    private AsyncCallback ioReadDone;
    private AsyncCallback ioWriteDone;
    /// <summary>
    /// All reads land at the start of this 1024-byte buffer, so count must stay within 1024.
    /// </summary>
    private byte[] _tmp1024 = new byte[1024];
    private object _threadLock = new object();
    /// <summary>
    /// Guarded by _threadLock; it becomes true once EndRead has run for the current read, so
    /// neither the callback nor Read's timeout path ends the same read twice.
    /// </summary>
    private bool _asyncReadEnd;
    public abstract bool IsDataAvailable { get; }
    public abstract int BytesAvailable { get; }

    #region IDeviceConnection Members

    protected Stream DevStream
    {
      get { return stream; }
      set { stream = value; }
    }

    public virtual bool IsConnected
    {
      get { return stream != null; }
      set
      {
        // Opens or closes only when the requested state differs from the current one, so setting
        // true while connected does not reopen.
        if (IsConnected != value)
        {
          if (value)
            OpenConnection();
          else
            CloseConnection();
        }
      }
    }

    public bool OpenConnection()
    {
      return OpenConnection(true);
    }

    /// <summary>
    /// GenerateRandomIV installs the new IV in crypto before the 16 bytes are sent. It needs
    /// Encrypted set, because SetupForEncryption clears crypto otherwise. The write gets at most 50
    /// ms to complete.
    /// </summary>
    public void SendIV()
    {
      try
      {
        ioWait.Reset();
        var iv = GenerateRandomIV();

        stream.BeginWrite(iv, 0, 16, ioWriteDone, stream);

        ioWait.WaitOne(50, false);
      }
      catch
      {
      }
    }

    public virtual bool OpenConnection(bool closeifconnected)
    {
      if (closeifconnected && IsConnected)
        CloseConnection();
        
      // Binds the completion callbacks once, and later opens reuse the same delegates.
      if (ioReadDone == null || ioWriteDone == null)
      {
        ioReadDone = asyncReadDone;
        ioWriteDone = asyncWriteDone;
      }

      PerformanceMonitoring.SetupConnectionPerformanceCounter(PortName);
      return true;
    }

    /// <summary>
    /// The base close stops the data timer and counters but leaves the stream field alone, so
    /// IsConnected follows whatever derived code does with DevStream.
    /// </summary>
    public virtual void CloseConnection()
    {
      StopDataTimer();
      PerformanceMonitoring.ShutdownConnectionPerformanceCounter(PortName);
    }

    public virtual string PortName
    {
      get { return LanguageLoader.GetText("Zenmezo_NotConfigured"); }
      set { }
    }

    /// <summary>
    /// Ends the read only if Read's timeout path has not already done so. readWait is set outside
    /// the try, so Read wakes even when EndRead throws; in that case bytesRead stays 0.
    /// </summary>
    private void asyncReadDone(IAsyncResult iar)
    {
      try
      {
        lock (_threadLock)
        {
          if (!_asyncReadEnd)
          {
            var tmpStm = (Stream)iar.AsyncState;

            bytesRead = tmpStm.EndRead(iar);

            _asyncReadEnd = true;
          }
        }
      }
      catch (Exception e)
      {
        Miscellaneous.Utils.ZenmezoErrorLogger("async Read done:  " + e.Message);
      }

      readWait.Set();
    }

    /// <summary>
    /// ioWait is set whether EndWrite succeeds or throws, so a waiting writer is released either
    /// way.
    /// </summary>
    private void asyncWriteDone(IAsyncResult iar)
    {
      try
      {
        var tmpStm = (Stream)iar.AsyncState;

        tmpStm.EndWrite(iar);
      }
      catch (Exception e)
      {
        Miscellaneous.Utils.ZenmezoErrorLogger("async write done:  " + e.Message);
      }

      ioWait.Set();
    }

    /// <summary>
    /// Repeated calls return the same byte until ReadByte consumes it.
    /// </summary>
    public byte PeekByte()
    {
      if (!hasPeekByte)
      {
        peekByte = ReadByte();
        hasPeekByte = true;
      }

      return peekByte;
    }

    public byte RawReadByte()
    {
      if (IsConnected)
      {
        var retval = stream.ReadByte();

        // Stream.ReadByte returns -1 at end of stream, which lands on the NoData exception.
        if (retval >= 0 && retval <= 255)
        {
          return (byte)retval;
        }

        throw new InvalidOperationException(LanguageLoader.GetText("Zenmezo_NoData"));
      }

      throw new InvalidOperationException(LanguageLoader.GetText("Zenmezo_NotOpen"));
    }

    public void RawWriteByte(byte data)
    {
      if (IsConnected)
      {
        stream.WriteByte(data);
      }
      else
      {
        throw new InvalidOperationException(LanguageLoader.GetText("Zenmezo_NotOpen"));
      }
    }

    public byte ReadByte()
    {
      if (hasPeekByte)
      {
        hasPeekByte = false;
        return peekByte;
      }

      // DecryptByte returns its argument unchanged, so single bytes come back exactly as read from
      // the stream.
      return DecryptByte(RawReadByte());
    }

    public void WriteByte(byte data)
    {
    }

    public int Read(byte[] buffer)
    {
      if (buffer == null || buffer.Length == 0)
      {
        return 0;
      }

      // Clamps to the 1024-byte read buffer, so a 4096-byte buffer receives at most 1024 bytes per
      // call.
      return Read(buffer, 0, Math.Min(buffer.Length, _tmp1024.Length));
    }

    public int Read(byte[] buffer, int offset, int count)
    {
      // Cleared before the argument checks, so it is false even when the call returns 0 early.
      _asyncReadEnd = false;

      if (buffer == null || buffer.Length == 0 || count <= 0 || buffer.Length < offset + count)
      {
        return 0;
      }

      if (IsConnected)
      {
        bytesRead = 0;

        if (Encrypted)
        {
          readWait.Reset();
          // Reads into _tmp1024 from index 0, where the copy below also starts.
          var iar = stream.BeginRead(_tmp1024, 0, count, ioReadDone, stream);

          // Encrypted reads wait 4000 ms; plain reads use ZenmezoBeginReadTimeout instead.
          if (readWait.WaitOne(4000, false))
          {
            var data = new byte[bytesRead];

            Buffer.BlockCopy(_tmp1024, 0, data, 0, bytesRead);
            // The decrypted array may differ in length from bytesRead, and its length is what is
            // copied out and returned.
            var returnData = crypto.DecryptData(data);

            // Decrypted data is written into buffer starting at offset.
            var start = offset;

            for (var i = 0; i < returnData.Length; i++)
            {
              buffer[offset++] = returnData[i];
            }

            // offset - start equals the decrypted byte count.
            return offset - start;
            }
            else
            {
              // On timeout, the pending read is ended here under the lock unless the callback
              // already ended it, and the method returns 0, so bytes from that read are dropped.
              try
              {
                lock (_threadLock)
                {
                  if (!_asyncReadEnd)
                  {
                    stream.EndRead(iar);

                    _asyncReadEnd = true;
                  }
                }
              }
              catch (Exception e)
              {
                Miscellaneous.Utils.ZenmezoErrorLogger("async Read 1:  " + e.Message);
              }
            }
        }
        else
        {
          readWait.Reset();
          var iar = stream.BeginRead(_tmp1024, 0, count, ioReadDone, stream);

          if (readWait.WaitOne(Miscellaneous.Utils.ZenmezoBeginReadTimeout, false))
          {
            // Copies exactly bytesRead bytes from the start of _tmp1024 to buffer at offset.
            for (var i = 0; i < bytesRead; i++)
            {
              buffer[offset++] = _tmp1024[i];
            }

            // Returns the number of bytes placed in buffer.
            return bytesRead;
          }
          try
          {
            lock (_threadLock)
            {
              if (!_asyncReadEnd)
              {
                stream.EndRead(iar);

                _asyncReadEnd = true;
              }
            }
          }
          catch (Exception e)
          {
            Miscellaneous.Utils.ZenmezoErrorLogger("async Read 2:  " + e.Message);
          }
        }

        return 0;
      }

      return 0;
    }

    public void Write(byte[] buffer)
    {
      if (buffer == null || buffer.Length == 0)
      {
        return;
      }

      Write(buffer, 0, buffer.Length);
    }

    /// <summary>
    /// Bad arguments throw here, whereas Read returns 0 for the same cases.
    /// </summary>
    public void Write(byte[] buffer, int offset, int count)
    {
      if (buffer == null || buffer.Length == 0 || count <= 0 || buffer.Length < offset + count)
      {
        throw new InvalidOperationException();
      }

      if (IsConnected)
      {
        if (Encrypted)
        {
          var data = new byte[count];

          Buffer.BlockCopy(buffer, offset, data, 0, count);

          // The whole encrypted array is written, and its length can differ from count.
          var encryptedData = crypto.EncryptData(data);

          try
          {
            ioWait.Reset();
            stream.BeginWrite(encryptedData, 0, encryptedData.Length, ioWriteDone, stream);
            // Waits up to 50 ms, and the method returns after that even if the write callback has
            // not yet fired; the plain path waits only 20 ms.
            ioWait.WaitOne(50, false);
          }
          catch (IOException)
          {
            // Reopens before rethrowing. Only IOException is handled on this path, while the plain
            // path reopens on any exception.
            OpenConnection(true);
            throw;
          }
        }
        else
        {
          try
          {
            ioWait.Reset();
            stream.BeginWrite(buffer, offset, count, ioWriteDone, stream);
            ioWait.WaitOne(20, false);
          }
          catch (Exception)
          {
            OpenConnection(true);
            throw;
          }
        }
      }
      else
      {
        // Still throws after reopening, so the caller must retry the write.
        OpenConnection(true);
        throw new InvalidOperationException(LanguageLoader.GetText("Zenmezo_NotOpen"));
      }
    }

    public event EventHandler DataAvailable;

    public Guid ConnectionId
    {
      get { return connectId; }
      set { connectId = value; }
    }

    public string ConnectionName
    {
      get { return connectName; }
      set { connectName = value; }
    }

    public bool Encrypted
    {
      get { return encrypted; }
      set { encrypted = value; }
    }

    /// <summary>
    /// Keeps an existing helper; when Encrypted is false the helper reference is dropped.
    /// </summary>
    protected void SetupForEncryption()
    {
      if (encrypted)
      {
        if (crypto == null)
        {
          crypto = CryptoHelper.PopCryptoHelper();
        }
      }
      else
      {
        crypto = null;
      }
    }

    protected void SetEncryptionIV(byte[] iv)
    {
      // Does nothing when encryption is off.
      if (encrypted)
      {
        if (crypto == null)
        {
          SetupForEncryption();
        }

        crypto.SetupIV(iv);
      }
    }

    protected byte EncryptByte(byte data)
    {
      return data;
    }

    protected byte DecryptByte(byte data)
    {
      return data;
    }

    /// <summary>
    /// The same random bytes become the local IV and the return value, so both ends can use one IV.
    /// </summary>
    public byte[] GenerateRandomIV()
    {
      SetupForEncryption();
      var rndNumber = crypto.RandomNumber;
      SetEncryptionIV(rndNumber);

      return rndNumber;
    }

    public void OnDataAvailable()
    {
      // The flag stays true while handlers run, so a timer tick arriving meanwhile is skipped.
      if (!locInProcessing)
      {
        if (DataAvailable != null)
        {
          locInProcessing = true;
          DataAvailable(this, null);
          locInProcessing = false;
        }
      }
    }

    protected bool InProcessing
    {
      get { return locInProcessing; }
      set { locInProcessing = value; }
    }

    protected void StopDataTimer()
    {
      if (dataTimer != null)
      {
        // Both arguments -1 stop the timer without disposing it, so StartDataTimer can re-arm it
        // later.
        dataTimer.Change(-1, -1);
      }
    }

    protected void CheckDataTimerCallback(object stateInfo)
    {
      if (!locInProcessing && IsDataAvailable)
        OnDataAvailable();

      return;
    }

    protected void StartDataTimer()
    {
      if (dataTimer == null)
      {
        var timerCB = new TimerCallback(CheckDataTimerCallback);

        // The first check runs 500 ms after start and then every 5 ms; later starts re-arm the
        // existing timer.
        dataTimer = new Timer(timerCB, null, InitialDataTimerDelay, DataTimerInterval);
      }
      else
      {
        dataTimer.Change(InitialDataTimerDelay, DataTimerInterval);
      }
    }

    #endregion
  }
}
