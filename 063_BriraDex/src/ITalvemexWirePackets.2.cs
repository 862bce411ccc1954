using System;

namespace BriraDex
{
    /// <summary>
    /// All classes that represents TalveMex wire protocol continuosly should inherit this interface 
    /// </summary>
    internal interface ITalvemexWirePackets
    {
        Byte[] GetBytes();
    }
}
