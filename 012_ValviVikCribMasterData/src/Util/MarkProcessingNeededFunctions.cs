/*
 * Queues work for later server-side processing. DelayedUpdateBin saves a ServerJobXMLRequest that
 * carries a bin key and quantity. Each MarkProcessingNeeded overload fills in defaults (zero
 * double, empty string, current time, no action items) and passes on to the full overload. That
 * overload packs the parameters into a ProcessingNeeded record, serializes it with any action
 * items into one byte buffer, and saves that buffer as a BinaryImage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Csla;
using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.Data.Util
{
    public static class MarkProcessingNeededFunctions
    {
        //==================================================================
        #region Delayed Update Bin Functions
        
        public static void DelayedUpdateBin(string key, int quantity, DelayedUpdateFlags flags)
        {
            // Generate a server job to update what the server thinks the bin quantity should be

            ServerJobXMLRequest SJXR = ServerJobXMLRequest.Create(ProcessingCodes.UpdateBin, (int)flags, quantity);
            // The bin key goes in the request's string parameter, while the flags and quantity are
            // passed to Create.
            SJXR.StringParam = key;
            SJXR.Save();
        }
        #endregion

        //==================================================================
        #region MarkProcessingNeeded Functions
        
        public static void MarkProcessingNeeded(ProcessingCodes processing, int sParm, int lParm)
        {
            MarkProcessingNeeded(processing, sParm, lParm, 0, string.Empty);
        }

        public static void MarkProcessingNeeded(ProcessingCodes processing, int sParm, int lParm, double dParm, string strParm)
        {
            MarkProcessingNeeded(processing, sParm, lParm, dParm, strParm, DateTime.Now, null, null);
        }

        /// <summary>
        /// A null time is replaced with the current local time before forwarding.
        /// </summary>
        public static void MarkProcessingNeeded(ProcessingCodes processing, int sParm, int lParm, double dParm, string strParm, DateTime? tParm, List<ActionItem> AIS)
        {
            if (!tParm.HasValue)
                tParm = DateTime.Now;

            MarkProcessingNeeded(processing, sParm, lParm, dParm, strParm, tParm, null, AIS);
        }

        public static void MarkProcessingNeeded(ProcessingCodes processing, int sParm, int lParm, double dParm, string strParm, DateTime? tParm, ActionItem AI)
        {
            if (!tParm.HasValue)
                tParm = DateTime.Now;

            MarkProcessingNeeded(processing, sParm, lParm, dParm, strParm, tParm, AI, null);
        }

        /// <summary>
        /// The record and action items reach the server only through the saved BinaryImage; nothing
        /// else is persisted here.
        /// </summary>
        public static void MarkProcessingNeeded(ProcessingCodes processing, int sParm, int lParm, double dParm, string strParm, DateTime? tParm, ActionItem AI, List<ActionItem> AIS)
        {
            ProcessingNeeded PN = new ProcessingNeeded();
            PN.ProcessNeeded = (short)processing;
            PN.SParam = sParm;
            PN.LParam = lParm;
            PN.DParam = dParm;
            if (!string.IsNullOrEmpty(strParm))
            {
               // Copies strParm into the fixed byte buffer, truncating to leave the last byte as
               // 0; with a 4-byte buffer "ABCDEF" becomes 'A','B','C',0 and "AB" becomes
               // 'A','B',0,0. Each char is cast to byte, so only its low 8 bits are kept, and a
               // null or empty strParm leaves the buffer untouched.
               for (int i = 0; i < PN.StrParam.Length; i++)
               {
                  if(i < PN.StrParam.Length - 1 && i < strParm.Length)
                     PN.StrParam[i] = (byte)strParm[i];
                  else
                     PN.StrParam[i] = 0;
                }
            }
            PN.TParam = tParm.Value;

            // The image is tagged with the MPN source type so it can be told apart from other
            // stored images.
            BinaryImage Image = BinaryImage.Create();
            Image.ImageSourceType = (int)WWImageSourceTypes.ImageSourceMPN;
            Image.FileName = "Mpn";
            Image.FileExt = "Tmp";
            Image.ImageDescription = "Mpn Job";
            using (MemoryStream MS = new MemoryStream())
            {
                try
                {
                    // The order matters: PN is written first and the optional action item or
                    // AIS list after it in the same stream.
                    PN.WriteStream(MS);
                    if (AI != null)
                        AI.WriteStream(MS);
                    if (AIS != null)
                    {
                        ActionItems items = new ActionItems();
                        items.AddRange(AIS);
                        items.WriteStream(MS);
                    }

                    // The whole stream is captured after all writes, so the image holds the record
                    // followed by any action items.
                    Image.ImageData = MS.ToArray();
                }
                catch (Exception)
                {
                    throw;
                }
            }
            Image.Save();
        }

       /// <summary>
       /// Extension method returning the enum member's name, or the number when the value has no
       /// named member.
       /// </summary>
       public static string ProcessingCodeDescription(this ProcessingCodes pc)
       {
           return pc.ToString();
       }
        #endregion
    }
}
