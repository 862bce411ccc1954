using System;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// Puts a serial ID into a crib bin as it is, with no status change and no rules: saving
    /// writes only ItemSerial's CribBin.
    /// </summary>
    [Serializable]
    public class ForceSerialIDCribBin : TransactionableObject<ForceSerialIDCribBin>
    {
        private string _serialID;
        private string _cribBin;

        private ForceSerialIDCribBin()
        {
        }

        public static ForceSerialIDCribBin Create(string serialID, string cribBin)
        {
            ForceSerialIDCribBin result = Create();
            result._serialID = serialID;
            result._cribBin = cribBin;
            result.MarkDirty();
            return result;
        }

        public override void Update(TransactionContext transaction)
        {
            transaction.ExecuteCommand("UPDATE ItemSerial SET CribBin = {0} WHERE SerialID = {1}", _cribBin, _serialID);
        }
    }
}
