/*
 * Polls a near-field RFID reader on a 100 ms timer and passes each available tag value to
 * TagListChanged subscribers as a one-item list. Initialize builds the reader, using the
 * configured port name when one is set, and creates the timer. The harvesting methods only start
 * or stop that timer, so Initialize must run before them. Bar codes given to AcceptBarCode take
 * the same path as tags that are read. QueryTags and InitializeLPR throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.CribMaster.Util.Communication;

namespace ZalbeDor
{
  [FriendlyName("Near-Field RFID Reader")]
  public class FenvarexReader : IRFIDTagReader, IDisposable, IInterceptBarCodes
  {
    SingleRFIDTagReader _reader;
    System.Timers.Timer _tagTimer;
    public FenvarexReader()
    {
    }

    public List<RFIDTagInfo> QueryTags()
    {
      throw new NotSupportedException();
    }

    private event Action<IRFIDTagReader, List<RFIDTagInfo>> _changed;
    public event Action<IRFIDTagReader, List<RFIDTagInfo>> TagListChanged
    {
      add { _changed += value; }
      remove { _changed -= value; }
    }
    public event EventHandler<TagReaderEventArgs> ReaderEvent;

    public bool Initialize()
    {
      ReaderOk = true;
      // A null or empty configured port name falls back to the reader's parameterless constructor.
      this._reader = string.IsNullOrEmpty(Properties.Settings.Default.PortName) ? new SingleRFIDTagReader() : new SingleRFIDTagReader(Properties.Settings.Default.PortName);
      // With the default AutoReset, Elapsed repeats every 100 ms on a thread-pool thread until the
      // timer is stopped, so subscribers are raised off the caller's thread.
      _tagTimer = new System.Timers.Timer(100);
      _tagTimer.Elapsed += new ElapsedEventHandler(_tagTimer_Elapsed);
      // The timer is created whether or not the reader was found.
      return _reader.ReaderExists;
    }

    /// <summary>
    /// Each tick triggers a read first, then raises at most one event if a tag is available.
    /// </summary>
    private void _tagTimer_Elapsed(object sender, ElapsedEventArgs e)
    {
      if (this._reader != null)
      {
        this._reader.ReadGenTop(_reader.GenTopSerial);
        if (this._reader.IsTagAvailable)
        {
          var tag = string.Format("{0}", _reader.GetTagValue);
          OnTagAdded(tag);
        }
      }
    }
    void OnTagAdded(string tag)
    {
      // Without subscribers the tag is dropped. Each event carries a new single-item list.
      if (_changed != null)
      {
        RFIDTagInfo tagInfo = new RFIDTagInfo(tag);
        _changed(this, new List<RFIDTagInfo> { tagInfo });
      }
    }

    public bool InitializeLPR(Func<DateTime> timeGetter)
    {
      throw new NotSupportedException();
    }

    public void StartHarvesting()
    {
      _tagTimer.Start();
    }

    public void StopHarvesting()
    {
      _tagTimer.Stop();

    }

    public void DisposeLPR()
    {
      
    }

    public void PurgeTags()
    {
      
    }

    public void SuspendHarvesting()
    {
      this.StopHarvesting();
    }

    public void ResumeHarvesting()
    {
      this.StartHarvesting();
    }

    public void SetTransmitPower(int someValue)
    {
      
    }

    public int GetTransmitPower()
    {
      return 100;
    }

    public bool GetReaderInfo(out string info)
    {
      if (this._reader != null && _reader.ReaderExists)
      {
        info = this._reader.FirmWareVersion;
        return true;
      }
      info = string.Empty;
      return false;
    }

    public string ReaderName { get; set; }

    public string IpAddress { get; set; }

    public void Dispose()
    {
      if (_tagTimer != null)
        _tagTimer.Stop();
    }

    public bool AcceptBarCode(string data)
    {
      // Bar-code data is raised exactly as if it were a tag value.
      this.OnTagAdded(data);
      return true;
    }

    public bool ReaderOk { get; set; }

    public event EventHandler<DomesticTagRequestEventArgs> DomesticTagRequest;

    public bool SinglePassRead
    {
      get { return true;  }
    }
  }
}
