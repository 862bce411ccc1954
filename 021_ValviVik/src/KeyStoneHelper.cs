/*
 * Checks a key stone through its two-argument overload with an empty first argument, and gets a
 * struct's CRC from native code.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
public partial class KeyStoneHelper
{
  public static bool ValidateKeyStone(string keyStone)
  {
    return ValidateKeyStone(string.Empty, keyStone);
  }

  public static unsafe int GetCRC(KeyStoneStruct* p)
  {
    return NativeImports.GetCRC((sbyte*)p, 73, 0);
  }
}
