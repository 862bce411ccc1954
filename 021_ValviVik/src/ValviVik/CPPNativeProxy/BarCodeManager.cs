/*
 * Captures keyboard messages through a Windows message hook and routes the assembled code to
 * WinForms controls that subscribe to the static events. BarCodeKeyProc asks the global parser to
 * accept each message being removed from the queue, and it blanks the accepted ones. The parser
 * keeps native copies of the messages in _msgList. GetBarCode turns that list into text, and
 * Playback and the Send methods walk from the target window up through parents and owners to find
 * a subscribed control whose handler claims the code. Every handler call goes through
 * SafeEventProcessor, which logs exceptions and reports them as unhandled (0). The hook, current
 * code, target window, suspend count and events are static, so all instances share them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using ValviVik.CribMaster.Util;
namespace ValviVik.CPPNativeProxy
{
  /// <summary>
  /// Plain holder for one mapping entry. The list of these lives in
  /// BarCodeParsingManager.MappingList and is emptied by PurgeMappingList.
  /// </summary>
  public class BarCodeMapping
  {
    private int _Type;
    private string _SourceMask;
    private string _DestinationMask;
    private string _ScanFilter;

    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }

    public string SourceMask
    {
      get { return _SourceMask; }
      set { _SourceMask = value; }
    }

    public string DestinationMask
    {
      get { return _DestinationMask; }
      set { _DestinationMask = value; }
    }

    public string ScanFilter
    {
      get { return _ScanFilter; }
      set { _ScanFilter = value; }
    }
  }

  /// <summary>
  /// Carries a code to a handler. An OnPreprocessBarCode handler may overwrite Data, and
  /// SendPreprocessMsg reads it back when that handler returns 1.
  /// </summary>
  public class BarCodeEventArgs : EventArgs
  {
    private string _Data;
    private bool _Scanned;
    private string _RawData;

    public BarCodeEventArgs(string data, string rawData)
    {
      Data = data;
      // Scanned starts true. The keyboard senders set it to false while the parser is in the
      // Playback state.
      Scanned = true;
      RawData = rawData;
    }

    /// <summary>
    /// RawData stays null here, so the error log in SafeEventProcessor prints an empty value for
    /// codes created this way.
    /// </summary>
    public BarCodeEventArgs(string data)
    {
      Data = data;
      Scanned = true;
    }

    public string Data
    {
      get { return _Data; }
      set { _Data = value; }
    }

    public bool Scanned
    {
      get { return _Scanned; }
      set { _Scanned = value; }
    }

    public string RawData
    {
      get { return _RawData; }
      set { _RawData = value; }
    }
  }

  public partial class BarCodeParsingManager : IDisposable
  {
    private const int HC_ACTION = 0;
    private const int PM_REMOVE = 1;
    private const uint GW_OWNER = 4;
    private const uint WM_KEYDOWN = 0x0100;
    private const uint WM_KEYUP = 0x0101;

    [DllImport("user32.dll")]
    private static extern int UnhookWindowsHookEx(IntPtr hhk);

    [DllImport("user32.dll")]
    private static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

    [DllImport("user32.dll")]
    private static extern IntPtr GetParent(IntPtr hWnd);

    [DllImport("user32.dll")]
    private static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);

    private List<BarCodeMapping> _mappingList;

    /// <summary>
    /// Stores itself in the static _refParser, so the most recently constructed instance becomes
    /// GlobalParser and receives every hook callback.
    /// </summary>
    public BarCodeParsingManager()
    {
      _refParser = this;
      _barCodeState = BarCodeState.Idle;
      _nIdTimer = 0;
      _msgList = new List<IntPtr>();
      _mappingList = new List<BarCodeMapping>();
      pSafeEvtProcessor = new SafeEventHandler(SafeEventProcessor);
    }

    public static BarCodeParsingManager GlobalParser
    {
      get
      {
        return _refParser;
      }
    }

    /// <summary>
    /// Backing delegates for the static events. The send and post methods walk GetInvocationList
    /// directly, so each handler's Target control can be matched against a window handle.
    /// </summary>
    private static BarCodeEventHandler pBarCodeEvt = null;
    private static BarCodeEventHandler pQueryBarCodeEvt = null;
    private static BarCodeEventHandler pPreprocessBarCodeEvt = null;
    private static BarCodeEventHandler pSendAsKeyboardEvt = null;
    private static BarCodeEventHandler pSendAsKeyboardDefaultEvt = null;

    /// <summary>
    /// Returns true when UnhookWindowsHookEx reports success with a nonzero value. The _hook field
    /// is not changed.
    /// </summary>
    public static bool DetachHook()
    {
      return UnhookWindowsHookEx(_hook) != 0;
    }

    public static event BarCodeEventHandler OnBarCode
    {
      add
      {
        pBarCodeEvt = (BarCodeEventHandler)Delegate.Combine(pBarCodeEvt, value);
      }
      remove
      {
        pBarCodeEvt = (BarCodeEventHandler)Delegate.Remove(pBarCodeEvt, value);
      }
    }

    public static event BarCodeEventHandler OnQueryBarCode
    {
      add
      {
        pQueryBarCodeEvt = (BarCodeEventHandler)Delegate.Combine(pQueryBarCodeEvt, value);
      }
      remove
      {
        pQueryBarCodeEvt = (BarCodeEventHandler)Delegate.Remove(pQueryBarCodeEvt, value);
      }
    }

    public static event BarCodeEventHandler OnPreprocessBarCode
    {
      add
      {
        pPreprocessBarCodeEvt = (BarCodeEventHandler)Delegate.Combine(pPreprocessBarCodeEvt, value);
      }
      remove
      {
        pPreprocessBarCodeEvt = (BarCodeEventHandler)Delegate.Remove(pPreprocessBarCodeEvt, value);
      }
    }

    public static event BarCodeEventHandler OnSendAsKeyboard
    {
      add
      {
        pSendAsKeyboardEvt = (BarCodeEventHandler)Delegate.Combine(pSendAsKeyboardEvt, value);
      }
      remove
      {
        pSendAsKeyboardEvt = (BarCodeEventHandler)Delegate.Remove(pSendAsKeyboardEvt, value);
      }
    }

    public static event BarCodeEventHandler OnSendAsKeyboardDefault
    {
      add
      {
        pSendAsKeyboardDefaultEvt = (BarCodeEventHandler)Delegate.Combine(pSendAsKeyboardDefaultEvt, value);
      }
      remove
      {
        pSendAsKeyboardDefaultEvt = (BarCodeEventHandler)Delegate.Remove(pSendAsKeyboardDefaultEvt, value);
      }
    }

    public static bool IsBarCodeType(string szType)
    {
      return IsBarCodeTypeEx(szType);
    }

    /// <summary>
    /// Tests the current code against a ';'-separated list of prefixes. For example, with szType
    /// "AB;CD" and _szCode "//CD123", the slashes are stripped to give "CD123", "AB" fails, and
    /// "CD" matches, so pDEI becomes "CD" and pData becomes "123".
    /// </summary>
    public static bool IsBarCodeTypeEx(string szType, ref string pDEI, ref string pData)
    {
      // An empty current code counts as a match for any type list.
      if (_szCode.Length <= 0)
      {
        return true;
      }
      string code = new string(_szCode);
      int slashCount = 0;
      for (int i = 0; i < code.Length && code[i] == '/'; i++)
      {
        slashCount++;
      }
      code = code.Substring(slashCount);
      // An empty entry, such as one produced by a trailing ';', has length zero and matches any
      // code.
      string[] types = szType.Split(';');
      foreach (string type in types)
      {
        int length = type.Length;
        if (string.Compare(type, 0, code, 0, length) == 0)
        {
          // The outputs are written only when the caller passed in a non-empty string, so a caller
          // asks for them by supplying any non-empty placeholder.
          if (!string.IsNullOrEmpty(pDEI))
          {
            pDEI = type;
          }
          if (!string.IsNullOrEmpty(pData))
          {
            pData = code.Substring(length);
          }
          return true;
        }
      }
      return false;
    }

    public static bool IsBarCodeTypeEx(string szType)
    {
      // Both placeholders are non-empty, so the callee fills these locals, which are then thrown
      // away. Only the boolean reaches the caller.
      string pData = IntPtr.Zero.ToString();
      string pDEI = IntPtr.Zero.ToString();
      return IsBarCodeTypeEx(szType, ref pDEI, ref pData);
    }

    public static IntPtr GetTargetWnd()
    {
      return _wndTarget;
    }

    public List<BarCodeMapping> MappingList
    {
      get
      {
        return _mappingList;
      }
    }

    public void PurgeMappingList()
    {
      List<BarCodeMapping> mappings = _mappingList;
      if (mappings != null)
      {
        mappings.Clear();
      }
    }

    /// <summary>
    /// Returns the source unchanged when the ref overload reports that no mapping applied.
    /// </summary>
    public string MapBarCode(string pszSource)
    {
      StringBuilder result = new StringBuilder();
      if (MapBarCode(pszSource, ref result))
      {
        return result.ToString();
      }
      return pszSource;
    }

    /// <summary>
    /// Suspension nests as a counter. Two suspends followed by one resume leave m_nSuspendMap at 1,
    /// which is still suspended, and extra resumes are clamped at 0.
    /// </summary>
    public static void SuspendBarCodeMapping(bool bSuspend)
    {
      if (bSuspend)
      {
        m_nSuspendMap = m_nSuspendMap + 1;
      }
      else
      {
        m_nSuspendMap = m_nSuspendMap - 1;
        if (m_nSuspendMap < 0)
        {
          m_nSuspendMap = 0;
        }
      }
    }

    public static int IsMappingSuspended()
    {
      return m_nSuspendMap > 0 ? 1 : 0;
    }

    /// <summary>
    /// Accepts exactly 25 characters: a leading '/' followed by 24 hex digits. Lowercase a to f
    /// fall outside both ranges and fail.
    /// </summary>
    public static bool IsRFIDTag(string RFIDCandidate)
    {
      bool isTag = RFIDCandidate.Length == 25;
      for (int i = 0; i < RFIDCandidate.Length && isTag; i++)
      {
        char c = RFIDCandidate[i];
        if (i == 0)
        {
          if (c != '/')
          {
            isTag = false;
          }
        }
        else if ((c < '0' || c > '9') && (c < 'A' || c > 'F'))
        {
          isTag = false;
        }
      }
      return isTag;
    }

    public static string RemoveSlashes(string szCode)
    {
      return szCode.TrimStart('/');
    }

    /// <summary>
    /// Runs for each message retrieved from the queue. Only messages removed from the queue
    /// (PM_REMOVE) during HC_ACTION are offered to the global parser's AcceptMessage.
    /// </summary>
    protected static unsafe int BarCodeKeyProc(int code, IntPtr wParam, IntPtr lParam)
    {
      if (code == HC_ACTION && wParam == new IntPtr(PM_REMOVE) && _refParser.AcceptMessage((tagMSG*)lParam.ToPointer()))
      {
        *(int*)((byte*)lParam.ToPointer() + 4) = 0;
        // Writes zero into the message field at offset 4, the same field RemovePreamble reads,
        // which turns the message into WM_NULL. Returning without CallNextHookEx also hides it
        // from later hooks.
        return 0;
      }
      return CallNextHookEx(_hook, code, wParam, lParam).ToInt32();
    }

    protected static GetMessageProc _barCodeKeyProc = new GetMessageProc(BarCodeKeyProc);
    protected static BarCodeTimerProc _barCodeTimerProc = new BarCodeTimerProc(BarCodeTimer);
    public static int _nTimeOut = 500;
    public static bool _bUnmappedBarCodeOption = false;
    public static bool _bRFIDAlert = true;
    public static bool _bVK_PacketIsTrigger = false;
    public static bool _bDisabledWindowOption = false;
    protected static IntPtr _hook = IntPtr.Zero;
    protected static BarCodeParsingManager _refParser = null;
    /// <summary>
    /// Holds the uppercased code being dispatched. SendBarCodeMsg and SendPreprocessMsg set it so
    /// that IsBarCodeTypeEx can test it while handlers run.
    /// </summary>
    protected static char[] _szCode = new char[256];
    /// <summary>
    /// The window the current code was aimed at, set by the send methods and exposed by
    /// GetTargetWnd.
    /// </summary>
    protected static IntPtr _wndTarget = IntPtr.Zero;
    protected static byte[] _keystate = new byte[256];
    protected static int m_nSuspendMap = 0;
    protected BarCodeState _barCodeState;
    protected uint _nIdTimer;
    /// <summary>
    /// Pointers to native message copies owned by the parser. Each one must be freed with
    /// NativeImports.Delete when it leaves the list, as PurgeMessages and RemovePreamble do.
    /// </summary>
    protected List<IntPtr> _msgList;
    /// <summary>
    /// Held as a delegate so that PostBarCodeMsg can pass SafeEventProcessor to
    /// Control.BeginInvoke.
    /// </summary>
    private static SafeEventHandler pSafeEvtProcessor = null;

    protected unsafe void PurgeMessages()
    {
      foreach (IntPtr ptr in _msgList)
      {
        tagMSG* msg = (tagMSG*)ptr.ToPointer();
        if (msg != null)
        {
          NativeImports.Delete(msg);
        }
      }
      _msgList.Clear();
    }

    /// <summary>
    /// Rebuilds the text from the queue. Each nonzero TranslateKey result becomes one character, in
    /// queue order, and zero results are dropped.
    /// </summary>
    protected unsafe bool GetBarCode(ref StringBuilder str)
    {
      Array.Clear(_keystate, 0, _keystate.GetUpperBound(0));
      if (str.Length != 0)
      {
        str.Remove(0, str.Length);
      }
      foreach (IntPtr ptr in _msgList)
      {
        sbyte key = (sbyte)TranslateKey((tagMSG*)ptr.ToPointer());
        if (key != 0)
        {
          str.Append(Convert.ToChar((int)key));
        }
      }
      // With _bVK_PacketIsTrigger set, a code that does not already start with '/' gets one; for
      // example, "ABC" becomes "/ABC".
      if (_bVK_PacketIsTrigger && str.Length > 0 && str[0] != '/')
      {
        str.Insert(0, "/");
      }
      return !string.IsNullOrEmpty(str.ToString());
    }

    /// <summary>
    /// Sends the queued keys as text to the window of the first queued message, whose handle is
    /// read from that message's first 4 bytes.
    /// </summary>
    protected unsafe bool Playback()
    {
      if (_msgList.Count > 0)
      {
        StringBuilder code = new StringBuilder();
        if (GetBarCode(ref code))
        {
          _barCodeState = BarCodeState.Playback;
          // The finally block frees the queue and returns to Idle even if a handler throws, so no
          // native messages are left in the list.
          try
          {
            void* msg = _msgList[0].ToPointer();
            IntPtr hWnd = new IntPtr(*(int*)msg);
            SendBarCodeAsKeyboardMsg(hWnd, code.ToString());
          }
          finally
          {
            PurgeMessages();
            _barCodeState = BarCodeState.Idle;
          }
          return true;
        }
      }
      // An empty queue or empty text still resets the state to Idle but leaves the queue in place.
      _barCodeState = BarCodeState.Idle;
      return false;
    }

    protected void EndPlayback()
    {
      _barCodeState = BarCodeState.Idle;
    }

    /// <summary>
    /// Offers the code to OnQueryBarCode handlers, starting at hWnd and moving outward. When a
    /// handler returns nonzero, the code is posted to the same control through OnBarCode and the
    /// method returns true.
    /// </summary>
    protected bool SendBarCodeMsg(IntPtr hWnd, string szCode, string szOriginalCode)
    {
      if (pQueryBarCodeEvt != null && pQueryBarCodeEvt.GetInvocationList().Length > 0)
      {
        _szCode = szCode.ToUpper().ToCharArray();
        _wndTarget = hWnd;
        // The walk moves to the parent and falls back to the owner for top-level windows. It ends
        // when both are zero.
        while (hWnd != IntPtr.Zero)
        {
          foreach (Delegate item in pQueryBarCodeEvt.GetInvocationList())
          {
            BarCodeEventHandler handler = (BarCodeEventHandler)item;
            Control control = handler.Target as Control;
            // Controls that cannot take focus are skipped unless _bDisabledWindowOption is set.
            if (control != null && (control.CanFocus || _bDisabledWindowOption))
            {
              IntPtr controlHandle = control.Handle;
              if (hWnd.Equals(controlHandle) && SafeEventProcessor(handler, new BarCodeEventArgs(szCode, szOriginalCode)) != 0)
              {
                PostBarCodeMsg(controlHandle, szCode, szOriginalCode);
                return true;
              }
            }
          }
          IntPtr next = GetParent(hWnd);
          if (next == IntPtr.Zero)
          {
            next = GetWindow(hWnd, GW_OWNER);
          }
          hWnd = next;
        }
        return false;
      }
      return false;
    }

    /// <summary>
    /// Requires a non-empty _msgList, because the starting window comes from its first message. It
    /// returns the last handler result, where 0 means no handler acted.
    /// </summary>
    protected unsafe int SendPreprocessMsg(ref StringBuilder pCode)
    {
      int result = 0;
      if (pPreprocessBarCodeEvt != null && pPreprocessBarCodeEvt.GetInvocationList().Length > 0)
      {
        // The code is uppercased before handlers see it, so a handler's replacement Data is the
        // only way lowercase text comes back.
        pCode = new StringBuilder(pCode.ToString().ToUpper());
        _szCode = pCode.ToString().ToUpper().ToCharArray();
        void* msg = _msgList[0].ToPointer();
        IntPtr hWnd = new IntPtr(*(int*)msg);
        _wndTarget = hWnd;
        if (hWnd != IntPtr.Zero)
        {
          while (result == 0)
          {
            Delegate[] handlers = pPreprocessBarCodeEvt.GetInvocationList();
            for (int i = 0; i < handlers.Length; i++)
            {
              BarCodeEventHandler handler = (BarCodeEventHandler)handlers[i];
              Control control = handler.Target as Control;
              if (control != null && control.Handle != IntPtr.Zero)
              {
                BarCodeEventArgs args = new BarCodeEventArgs(pCode.ToString());
                result = SafeEventProcessor(handler, args);
                // A result of 1 replaces the caller's code with the handler's possibly edited Data
                // and ends this pass.
                if (result == 1)
                {
                  pCode = new StringBuilder(args.Data);
                  break;
                }
              }
              // Each handler visited moves hWnd up one parent. The outer loop ends once a pass
              // yields a nonzero result or the parents run out.
              hWnd = GetParent(hWnd);
            }
            if (hWnd == IntPtr.Zero)
            {
              break;
            }
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Delivers the code asynchronously on the control's own thread through BeginInvoke. Only the
    /// first handler whose control handle equals hWnd is invoked.
    /// </summary>
    protected void PostBarCodeMsg(IntPtr hWnd, string szCode, string szOriginalCode)
    {
      if (pBarCodeEvt != null && pBarCodeEvt.GetInvocationList().Length > 0)
      {
        foreach (Delegate item in pBarCodeEvt.GetInvocationList())
        {
          BarCodeEventHandler handler = (BarCodeEventHandler)item;
          Control control = handler.Target as Control;
          if (control != null)
          {
            IntPtr controlHandle = control.Handle;
            if (controlHandle != IntPtr.Zero && controlHandle.Equals(hWnd))
            {
              control.BeginInvoke(pSafeEvtProcessor, new object[] { handler, new BarCodeEventArgs(szCode, szOriginalCode) });
              return;
            }
          }
        }
      }
    }

    /// <summary>
    /// Uses the same parent and owner walk as SendBarCodeMsg, but with OnSendAsKeyboard handlers.
    /// It returns true only when one of them returns nonzero.
    /// </summary>
    protected bool SendBarCodeAsKeyboardMsg(IntPtr hWnd, string szCode)
    {
      if (pSendAsKeyboardEvt != null && pSendAsKeyboardEvt.GetInvocationList().Length > 0)
      {
        _wndTarget = hWnd;
        while (hWnd != IntPtr.Zero)
        {
          foreach (Delegate item in pSendAsKeyboardEvt.GetInvocationList())
          {
            BarCodeEventHandler handler = (BarCodeEventHandler)item;
            Control control = handler.Target as Control;
            if (control != null && hWnd.Equals(control.Handle))
            {
              BarCodeEventArgs args = new BarCodeEventArgs(szCode);
              args.Scanned = _barCodeState != BarCodeState.Playback;
              if (SafeEventProcessor(handler, args) != 0)
              {
                return true;
              }
            }
          }
          IntPtr next = GetParent(hWnd);
          if (next == IntPtr.Zero)
          {
            next = GetWindow(hWnd, GW_OWNER);
          }
          hWnd = next;
        }
      }
      // Reached when no handlers are registered or none claimed the code. The default handlers
      // then get it, and false is returned.
      SendBarCodeAsKeyboardMsgDefault(hWnd, szCode);
      return false;
    }

    /// <summary>
    /// Tries each default handler in order and stops at the first one that returns nonzero.
    /// </summary>
    protected void SendBarCodeAsKeyboardMsgDefault(IntPtr hWnd, string szCode)
    {
      if (pSendAsKeyboardDefaultEvt == null)
      {
        return;
      }
      foreach (Delegate item in pSendAsKeyboardDefaultEvt.GetInvocationList())
      {
        BarCodeEventHandler handler = (BarCodeEventHandler)item;
        BarCodeEventArgs args = new BarCodeEventArgs(szCode);
        args.Scanned = _barCodeState != BarCodeState.Playback;
        if (SafeEventProcessor(handler, args) != 0)
        {
          break;
        }
      }
    }

    /// <summary>
    /// Any exception from a handler is logged with RawData and becomes a result of 0, so callers
    /// treat it as not handled.
    /// </summary>
    protected int SafeEventProcessor(BarCodeEventHandler evtHandler, BarCodeEventArgs args)
    {
      int result = 0;
      try
      {
        result = evtHandler(this, args);
      }
      catch (Exception ex)
      {
        StaticLogger<BarCodeParsingManager>.LogErrorException(string.Format("Error processing bar code: {0}", args.RawData), ex);
      }
      return result;
    }

    /// <summary>
    /// Removes the first WM_KEYDOWN and the first WM_KEYUP in the queue, freeing both native
    /// copies. Nothing is removed unless both are present.
    /// </summary>
    protected unsafe void RemovePreamble()
    {
      int index = 0;
      int keyUpIndex = -1;
      int keyDownIndex = -1;
      foreach (IntPtr ptr in _msgList)
      {
        // Scanning stops once both indices have been found, including a match at index 0.
        if (keyUpIndex < 0 || keyDownIndex < 0)
        {
          uint message = *(uint*)((byte*)ptr.ToPointer() + 4);
          if (message == WM_KEYUP && keyUpIndex < 0)
          {
            keyUpIndex = index;
          }
          else if (message == WM_KEYDOWN && keyDownIndex < 0)
          {
            keyDownIndex = index;
          }
          index++;
        }
      }
      if (keyUpIndex >= 0 && keyDownIndex >= 0)
      {
        // The higher index is removed first, so the lower index still points at the right element
        // after RemoveAt shifts the list.
        if (keyUpIndex > keyDownIndex)
        {
          NativeImports.Delete(_msgList[keyUpIndex].ToPointer());
          _msgList.RemoveAt(keyUpIndex);
          NativeImports.Delete(_msgList[keyDownIndex].ToPointer());
          _msgList.RemoveAt(keyDownIndex);
        }
        else
        {
          NativeImports.Delete(_msgList[keyDownIndex].ToPointer());
          _msgList.RemoveAt(keyDownIndex);
          NativeImports.Delete(_msgList[keyUpIndex].ToPointer());
          _msgList.RemoveAt(keyUpIndex);
        }
      }
    }

    protected void SetState(BarCodeState state)
    {
      _barCodeState = state;
    }

    protected bool InState(BarCodeState state)
    {
      return _barCodeState == state;
    }

    /// <summary>
    /// Only the managed path releases resources: it frees the queued messages, unhooks if a hook is
    /// set, clears GlobalParser and empties the mappings.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        PurgeMessages();
        if (_hook != IntPtr.Zero)
        {
          DetachHook();
        }
        _refParser = null;
        PurgeMappingList();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
