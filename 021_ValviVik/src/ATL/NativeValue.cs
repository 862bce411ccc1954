/*
 * Four-byte native value used only by pointer: CopyFrom passes both pointers to a native copy
 * routine, and Destroy passes one to native destruction.
 */
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
namespace ATL
{
  [StructLayout(LayoutKind.Sequential, Size = 4)]
  [NativeCppClass]
  internal struct NativeValue
  {
    public static unsafe void CopyFrom(NativeValue* pTo, NativeValue* pFrom)
    {
      NativeImports.CopyNativeValue(pTo, pFrom);
    }

    public static unsafe void Destroy(NativeValue* pData)
    {
      NativeImports.DestroyNativeValue(pData);
    }
  }
}
