/*
 * Drives RFID discovery in two stages. DiscoveryVerification starts a scan on the first machine
 * that implements IRFIDDiscover. Its one-shot report handler parses the scanned tags, verifies
 * them against the client crib and raises VerificationComplete. DiscoveryProcessing then processes
 * those verification results and raises ProcessingComplete. The stages share the _rawTagData and
 * _verificationResults fields, so processing does nothing until a report has been verified, and
 * DrawerLabel and CreationOption must be set before the report arrives.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.BOL.Properties;
using ValviVik.ATR.Hardware.Hardware;
using ValviVik.CribMaster.BOL.ATR.RFIDDiscovery;
using Csla.WORMapper;
using ValviVik.ATR.Data;


namespace ValviVik.ATR.BOL
{
    public class DiscoveryManager
    {
        public DiscoveryManager()
        {
            _discovery.VerificationEvent += new EventHandler<RFIDDiscovery.VerificationEventArgs>(_discovery_VerificationEvent);
        }

        void _discovery_VerificationEvent(object sender, RFIDDiscovery.VerificationEventArgs e)
        {
            
        }

        #region Events/Callbacks

        public event EventHandler<DiscoveryVerificationComplete> ProcessingComplete;
        public event EventHandler<DiscoveryVerificationComplete> VerificationComplete;

        #endregion

        private List<RFIDTagInfo> _rawTagData;
        private List<RFIDDiscovery.VerificationEventArgs> _verificationResults;
        private RFIDDiscovery _discovery = new RFIDDiscovery();

        public static bool ShouldPromptForDiscoveryMode()
        {
            // True only when some machine supports IRFIDDiscover and no LocalRFID row has a
            // LocalRfidNo yet.
            return MachineManager.GlobalManager.HaveMachineInterfaceType("IRFIDDiscover") &&
                LocalRFID.Count("LocalRfidNo IS NOT NULL") == 0;
        }

        public void DiscoveryVerification()
        {
            IRFIDDiscover newMachine = MachineManager.GlobalManager.Machines.Where(o => o is IRFIDDiscover).FirstOrDefault() as IRFIDDiscover;
            // With no discovery-capable machine nothing is started and no event is raised.
            if (newMachine != null)
            {
                newMachine.DiscoveryReport += new EventHandler<DiscoveryEventArgs>(machine_DiscoveryReportVerification);
                newMachine.StartDiscovery();
            }
        }

        public void DiscoveryProcessing()
        {
            // Without a verified report there is nothing to process, so it returns without raising
            // ProcessingComplete.
            if (_rawTagData == null || _verificationResults == null)
            {
                return;
            }

            try
            {
                _discovery.ProcessTagList(_verificationResults); //perform discovery operation (return value is deprecated)
            }
            catch(Exception)
            {
            }
            finally 
            {
                // Runs in finally, so listeners are told of completion whether or not
                // ProcessTagList throws.
                OnProcessingComplete();
            }
        }

        public string DrawerLabel { get; set; }

        public RFIDDiscovery.BinCreationOption CreationOption { get; set; }

        void machine_DiscoveryReportVerification(object sender, DiscoveryEventArgs e)
        {
            IRFIDDiscover machine = sender as IRFIDDiscover;
            if (machine != null)
            {
                // Unsubscribing on the first report means each DiscoveryVerification call handles
                // one report; removal matches by target and method, so a new delegate instance
                // removes the earlier one.
                machine.DiscoveryReport -= new EventHandler<DiscoveryEventArgs>(machine_DiscoveryReportVerification);

                _rawTagData = new List<RFIDTagInfo>(e.Tags);
                char[] separators = new char[] { TagData.EncodingSeparator, '\0' };


                // Splits each tag's user data on the encoding separator and on NUL characters and
                // drops empty pieces; tags with nothing left are skipped. For example, parts
                // ["S1", "P7"] give SerialId S1 and PartNumber P7, and a single part gives an
                // empty PartNumber.
                var tagInfos = from t in _rawTagData
                               let userData = t.UserData.Split(separators, StringSplitOptions.RemoveEmptyEntries)
                               where userData.Length != 0
                               let serialNumber = userData[0]
                               let partNumber = userData.Length > 1 ? userData[1] : String.Empty
                               select new RFIDDiscovery.TagInfo()
                               {
                                   EPC = t.TagNumber,
                                   PartNumber = partNumber,
                                   SerialId = serialNumber,
                               };

                // The query is deferred, so parsing happens only as VerifyTagList enumerates it;
                // its results are copied into the list that DiscoveryProcessing needs.
                _verificationResults = new List<RFIDDiscovery.VerificationEventArgs>(_discovery.VerifyTagList(tagInfos, ATRLiteManager.Global.ClientCrib, DrawerLabel, CreationOption));

                DiscoveryVerificationComplete hi = new DiscoveryVerificationComplete(()=>_verificationResults);
                if (VerificationComplete != null)
                    VerificationComplete(this, hi);
            }
        }

        private void OnProcessingComplete()
        {
            if (ProcessingComplete != null)
                ProcessingComplete(this, new DiscoveryVerificationComplete(()=>_verificationResults));
        }

        public class DiscoveryVerificationComplete : EventArgs
        {
            /// <summary>
            /// The function reads _verificationResults when it is called, not when the args are
            /// built, so a later verification changes what earlier args return.
            /// </summary>
            public DiscoveryVerificationComplete(Func<IEnumerable<RFIDDiscovery.VerificationEventArgs>> func)
            {
                GetResults = func;
            }

            public Func<IEnumerable<RFIDDiscovery.VerificationEventArgs>> GetResults
            {
                get;
                private set;
            }
        }
    }
}
