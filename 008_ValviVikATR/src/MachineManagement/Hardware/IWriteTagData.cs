/*
 * Writes a TagData list and returns a bool, while errors, messages and results arrive through
 * events.
 */
using System;
using System.Collections.Generic;

namespace ValviVik.ATR.MachineManagement.Hardware
{
    public interface IWriteTagData
    {
        event Action <String> WriteError;
        bool WriteTagData(List<TagData> data);
        event Action<string> TagWriteMessage;
        event EventHandler<TagWriteResultArgs> TagWriteResult;
    }
}
