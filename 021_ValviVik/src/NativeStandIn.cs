// Stand-in for the native (C++) half of this mixed-mode assembly, which is not in the repository:
// memory for the native objects, the radio-link (CRX) object block and the structs the managed half
// reads. It keeps the layout the managed code relies on (CRX: 128 bytes, fDynaCrypt at offset 112,
// AcceptanceState at 124; MSG: window at offset 0, message at offset 4).
using System;
using System.Runtime.InteropServices;
using ATL;

[StructLayout(LayoutKind.Explicit, Size = 128)]
public struct CRX
{
    [FieldOffset(112)] public int fDynaCrypt;
    [FieldOffset(124)] public int AcceptanceState;
}

/// <summary>
/// The decoded licence key. The first 73 bytes are what the key's checksum covers.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 80)]
public struct KeyStoneStruct
{
    public short ExpYear;
    public byte ExpMonth;
    public byte ExpDay;
    public int CribMast;
    public int CMRemote;
    public int CMAdmin;
    public int ToolTouch;
    public int Profiles;
    public int BEHAV_FLAGS;
    public int Web;
    public byte NumFlags;
    public uint Guard;
}

/// <summary>
/// The Win32 MSG as the 32-bit managed code reads it.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct tagMSG
{
    public int hwnd;
    public uint message;
    public int wParam;
    public int lParam;
    public uint time;
    public int ptX;
    public int ptY;
}

internal static unsafe class NativeImports
{
    public static void* New(uint size)
    {
        void* p = Marshal.AllocHGlobal((int)size).ToPointer();
        for (uint i = 0; i < size; i++)
            ((byte*)p)[i] = 0;
        return p;
    }

    public static void Delete(void* p)
    {
        if (p != null)
            Marshal.FreeHGlobal(new IntPtr(p));
    }

    public static void DeleteArray(sbyte* p)
    {
        Delete(p);
    }

    public static CRX* ConstructCrx(CRX* crx)
    {
        *crx = new CRX();
        return crx;
    }

    /// <summary>
    /// Starts the link before any handshake: not accepted, no dynamic encryption.
    /// </summary>
    public static void InitializeCrx(CRX* crx, int state)
    {
        crx->AcceptanceState = state;
        crx->fDynaCrypt = 0;
    }

    public static void DestroyCrx(CRX* crx)
    {
        *crx = new CRX();
    }

    public static void CopyNativeValue(NativeValue* pTo, NativeValue* pFrom)
    {
        *pTo = *pFrom;
    }

    public static void DestroyNativeValue(NativeValue* pData)
    {
        *pData = new NativeValue();
    }

    /// <summary>
    /// CRC-32 (IEEE 802.3, reflected polynomial 0xEDB88320) of length bytes, continuing from
    /// seed: the callers pass 0 to start (the licence key's 73 bytes, an upload's first chunk)
    /// and the previous result for each later chunk, so the chunks give the value of one pass.
    /// </summary>
    public static int GetCRC(sbyte* p, int length, int seed)
    {
        uint crc = ~(uint)seed;
        for (int i = 0; i < length; i++)
        {
            crc ^= (byte)p[i];
            for (int bit = 0; bit < 8; bit++)
                crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
        }
        return (int)~crc;
    }
}

internal static unsafe class Engines
{
    public static void delete(void* p)
    {
        NativeImports.Delete(p);
    }
}
