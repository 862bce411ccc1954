/*
 * Helpers that put managed data into native memory and release it later. marshal_context keeps a
 * list of objects and, when disposed, calls Dispose on each entry that implements IDisposable.
 * UnmanagedStringHolder copies a string into global memory as UTF-16 and writes that pointer
 * through the caller's char**. The holder frees the block on Dispose or finalization, and
 * NativeBuffer frees its native array through NativeImports.DeleteArray on either path. Both
 * derive from context_node_base.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
namespace msclr.interop
{
  internal class context_node_base
  {
    public context_node_base()
    {
    }

    public static bool _Needs_Context = true;
  }

  internal class marshal_context : IDisposable
  {
    internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

    public marshal_context()
    {
    }

    public class CleanUpToken
    {
      public CleanUpToken()
      {
      }
    }

    private void CleanUp()
    {
      // Entries that are not IDisposable are skipped, and the list itself is kept.
      foreach (object item in _clean_up_list)
      {
        IDisposable disposable = item as IDisposable;
        if (disposable != null)
        {
          disposable.Dispose();
        }
      }
    }

    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        CleanUp();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }

  internal class NativeBuffer : context_node_base, IDisposable
  {
    private unsafe sbyte* _ptr;

    ~NativeBuffer()
    {
      Dispose(false);
    }

    private unsafe void PurgeNativeInnerValue()
    {
      NativeImports.DeleteArray(_ptr);
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual unsafe void Dispose(bool disposing)
    {
      if (disposing)
      {
        NativeImports.DeleteArray(_ptr);
      }
      else
      {
        PurgeNativeInnerValue();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }

  internal class UnmanagedStringHolder : context_node_base, IDisposable
  {
    private IntPtr _ip;

    public unsafe UnmanagedStringHolder(char** _to_object, string _from_object)
    {
      // The holder owns this block, so the pointer given to the caller is valid only until the
      // holder is disposed or finalized.
      _ip = Marshal.StringToHGlobalUni(_from_object);
      *_to_object = (char*)_ip.ToPointer();
    }

    ~UnmanagedStringHolder()
    {
      Dispose(false);
    }

    private void PurgeNativeNode()
    {
      if (_ip != IntPtr.Zero)
      {
        Marshal.FreeHGlobal(_ip);
      }
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
      PurgeNativeNode();
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
