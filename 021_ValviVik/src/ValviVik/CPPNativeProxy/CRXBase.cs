/*
 * Wraps one native CRX object. The constructor allocates a 128-byte native block, builds the
 * object in it and initializes it; two properties read integers straight out of that block;
 * Dispose or the finalizer destroys and frees it.
 */
using System;
using System.Runtime.ExceptionServices;
namespace ValviVik.CPPNativeProxy
{
  public partial class CrxBase : IDisposable
  {
    private ICRXClient _client;
    private unsafe CRX* _pCRX;

    public unsafe CrxBase(ICRXClient client)
    {
      _client = client;
      CRX* memory = (CRX*)NativeImports.New(128u);
      CRX* crx;
      try
      {
        crx = memory != null ? NativeImports.ConstructCrx(memory) : null;
      }
      catch
      {
        // If construction throws, the raw block is freed before rethrowing, so a failed
        // constructor leaks no native memory.
        NativeImports.Delete(memory);
        throw;
      }
      _pCRX = crx;
      NativeImports.InitializeCrx(crx, 0);
    }

    ~CrxBase()
    {
      Dispose(false);
    }

    private unsafe void ReleaseCrx()
    {
      // The pointer is cleared before the native object is destroyed, so any later call to
      // ReleaseCrx does nothing.
      CRX* crx = _pCRX;
      if (crx != null)
      {
        _pCRX = null;
        NativeImports.DestroyCrx(crx);
        NativeImports.Delete(crx);
      }
    }

    public unsafe int AcceptanceState
    {
      get
      {
        return *(int*)((byte*)_pCRX + 124);
      }
    }

    public unsafe int fDynaCrypt
    {
      get
      {
        return *(int*)((byte*)_pCRX + 112);
      }
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
      ReleaseCrx();
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
