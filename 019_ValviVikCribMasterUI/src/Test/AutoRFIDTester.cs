/*
 * A WinForms test control that simulates RFID issue and return transactions on a timer and can
 * seed a crib with test stations, serials and tags. PrebindControls loads the cribs, tags and
 * employees into fields. Each timer tick then runs one transaction, chosen by the toolbar toggles:
 * the next tag in a sequential Issue All or Return All pass, or a random tag. Every transaction
 * gets a random employee and a crib, is saved inside a transaction set, and is appended to a
 * capped grid list. Sequential passes share _nTagIndex, which the Issue All and Return All toggles
 * reset to zero, and StopProcessing disables the timer and releases both toggles.
 */
using System;
using System.Collections.Generic;
using ValviVik.CribMaster.Data;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.Test
{
	public partial class AutoRFIDTester : DelayedBindingControl
	{
		/// <summary>
		/// Tags whose last crib is one that some tag lists as its last crib, ordered by RFIDNo.
		/// This is a read-only list filled in PrebindControls, so tags created afterwards are not
		/// drawn from it.
		/// </summary>
		private IList<RFID> _list;
		/// <summary>
		/// All employees. A random one supplies the employee ID and user fields of each
		/// transaction.
		/// </summary>
		private IList<EMPLOYEE> _employees;
		/// <summary>
		/// Cribs that are the last crib of at least one tag. They are the pool for randomized
		/// cribs.
		/// </summary>
		private IList<Crib> _cribs;
        private Random _random;
        /// <summary>
        /// Rows shown in the grid. PostTransaction trims the oldest row once there are more than
        /// 300.
        /// </summary>
        private BindingList<BOL.ATR.RFIDTransaction> _gridList;
        /// <summary>
        /// Next position in _list for a sequential pass. It moves past every tag examined, matched
        /// or not, and goes back to 0 when Issue All or Return All is switched on.
        /// </summary>
        private int _nTagIndex;
        /// <summary>
        /// Set for the length of a tick, so a tick that fires while a transaction is still being
        /// built or saved does nothing.
        /// </summary>
        private bool _busy;

		public AutoRFIDTester()
		{	
			InitializeComponent();
		}

		protected override void PrebindControls()
		{
			// The same subquery filters both lists, so each loaded tag's last crib is one of the
			// loaded cribs.
			string cribtest = "IN (select lastcrib from RFID where lastcrib > 0)";
			_cribs = Csla.WORMapper.WORMapperBusinessBase<Crib>.GetReadOnlyList(string.Format("CRIB {0}", cribtest),"Crib");
			_list = RFID.GetReadOnlyList(string.Format("LASTCRIB {0}",cribtest), "RFIDNo");
			_employees = EMPLOYEE.GetReadOnlyList(string.Empty);
            _random = new Random();
            _gridList = new BindingList<BOL.ATR.RFIDTransaction>();
            rFIDTransactionBindingSource.DataSource = _gridList;
            barItemRandomizeCrib.Down = true;
            barItemItemTags.Down = true;
            barItemCribBinTags.Down = true;
            // The progress maximum equals the number of loaded tags, which is the range _nTagIndex
            // covers in a sequential pass.
            repositoryItemProgressBar1.Maximum = _list.Count;
		}

		/// <summary>
		/// Intentionally empty: the grid's binding source is pointed at _gridList in
		/// PrebindControls instead.
		/// </summary>
		protected override void UpdateBindingSource(System.Windows.Forms.BindingSource src)
		{
		}
        
        private void barLargeButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Starts ticking in whatever mode the toggles select. _nTagIndex is not reset here, so
            // a stopped sequential pass resumes where it left off.
            timer1.Enabled = true;
        }

        private void barLargeButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            StopProcessing();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (_busy)
                return;

            try
            {
                _busy = true;
                // Issue All is checked first; with neither toggle down, each tick performs one
                // random transaction.
                if (barItemIssueAll.Down)
                    DoAllTagTransaction(RFIDTransType.Issue);
                else if (barItemReturnAll.Down)
                    DoAllTagTransaction(RFIDTransType.Return);
                else
                    DoRandomTransaction();
                return;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Cleared even when the transaction throws, so one failure does not block later
                // ticks; the exception still propagates.
                _busy = false;
            }
        }

        /// <summary>
        /// Picks random distinct indices into _list and reloads each tag. It accepts the first tag
        /// whose type toggle is down. For example, with 10 tags and only serial ID tags enabled but
        /// none present, it returns null after all 10 indices have been tried.
        /// </summary>
        private RFID GetRandomTag()
        {
            RFID rfid = null;
            bool doneOne = false;
            var doItems = barItemItemTags.Down;
            var doCribBins = barItemCribBinTags.Down;
            var doSerialIDs = barItemSerialIDTags.Down;
            var tried = new HashSet<int>();
            while (!doneOne)
            {
                // Loops until a tag of an enabled type is drawn; if every loaded tag has been
                // examined without one of an enabled type, null is returned.
                if (tried.Count >= _list.Count)
                    return null;
                int nIndex = _random.Next(_list.Count);
                // A repeated index is skipped without drawing a tag.
                if (!tried.Add(nIndex))
                    continue;
                // The full tag is reloaded by number, so its current type and status are used
                // rather than the read-only row.
                rfid = RFID.Get(_list[nIndex].RFIDNo);

                // A tag type other than these three leaves doneOne false, and the loop draws
                // again.
                switch (rfid.TagType)
                {
                    case RFID.TagTypes.Item: if (doItems) doneOne = true; break;
                    case RFID.TagTypes.Bin: if (doCribBins) doneOne = true; break;
                    case RFID.TagTypes.SerialID: if (doSerialIDs) doneOne = true; break;
                }
            }
            return rfid;
        }

        /// <summary>
        /// Scans _list forward from _nTagIndex and returns the first tag whose status matches and
        /// whose type toggle is down. Reaching the end returns null, which callers treat as the end
        /// of the pass. Because the index is post-incremented, no tag is visited twice within one
        /// pass.
        /// </summary>
        private RFID GetSequentialTag(RFIDStatus status)
        {
            RFID rfid = null;
            bool doneOne = false;
            var doItems = barItemItemTags.Down;
            var doCribBins = barItemCribBinTags.Down;
            var doSerialIDs = barItemSerialIDTags.Down;
            while (!doneOne)
            {
                int nIndex = _nTagIndex++;
                if (nIndex >= _list.Count)
                    return null;
                rfid = RFID.Get(_list[nIndex].RFIDNo);
                // Any accepts every tag, and Issued needs an issued tag. Returned accepts tags
                // that are returned or for which IsStatus(Any) holds.
                if (status == RFIDStatus.Any || (status == RFIDStatus.Issued && rfid.IsStatus(RFIDStatus.Issued)) || (status == RFIDStatus.Returned && (rfid.IsStatus(RFIDStatus.Returned) || rfid.IsStatus(RFIDStatus.Any))))
                {
                    switch (rfid.TagType)
                    {
                        case RFID.TagTypes.Item: if (doItems) doneOne = true; break;
                        case RFID.TagTypes.Bin: if (doCribBins) doneOne = true; break;
                        case RFID.TagTypes.SerialID: if (doSerialIDs) doneOne = true; break;
                    }
                }
            }
            return rfid;
        }

        /// <summary>
        /// With Randomize Crib on and other cribs allowed for the tag, a random loaded crib is
        /// used. Otherwise the fallbacks run in order: the tag's last crib, then the crib in its
        /// status view, then the crib of the bin in the serial's latest history entry that has a
        /// crib bin, then 1. For example, a tag with no last crib, a status view crib of 0 and no
        /// serial ID gets crib 1.
        /// </summary>
        private int? GetCrib(RFID rfid)
        {
            int? nCrib;
            if (barItemRandomizeCrib.Down && rfid.AllowOtherCrib)
            {
                int nIndex = _random.Next(_cribs.Count);
                nCrib = _cribs[nIndex].CribMember;
            }
            else
            {
                nCrib = rfid.LastCrib;
                // A null last crib is treated the same as 0.
                if (nCrib.GetValueOrDefault() == 0)
                {
                    var t = VRFIDSTATUS.Get(rfid.RFIDMember);
                    nCrib = t.CRIB.GetValueOrDefault();
                    if (0 == nCrib && !string.IsNullOrEmpty(rfid.SerialID))
                    {
                        var statusHistory = SerialStatusHistory.GetFirst("SERIALID={0} AND CRIBBIN IS NOT NULL", "STATUSDATE DESC", rfid.SerialID);
                        if (statusHistory != null)
                        {
                            nCrib = STATION.CribOf(statusHistory.CribBin, false);
                        }
                    }
                    if (0 == nCrib)
                    {
                        nCrib = 1;
                    }
                }
            }
            return nCrib;
        }

        /// <summary>
        /// Builds an unsaved child transaction for the tag, with a random employee, a crib from
        /// GetCrib and a per-device sequence number. The caller sets the transaction type.
        /// </summary>
        private BOL.ATR.RFIDTransaction CreateRFIDTransaction(RFID rfid)
        {
            int emp_index = _random.Next(_employees.Count);
            var tr = TransactionableObject<BOL.ATR.RFIDTransaction>.CreateChild();

            var crib = GetCrib(rfid);
            if (0 == crib)
            {
                Debug.Assert(false);
            }
            // A null crib also becomes 1.
            tr.Crib = (crib == null) ? 1 : (int)crib;

            // The device ID comes from the crib; crib 3 gives "AUTO-3". The sequence number is one
            // more than the highest BatchSequenceNo logged for that device, or 1 when none is
            // logged.
            tr.DeviceID = "AUTO-" + tr.Crib;
            tr.DeviceSequenceNo = BatchLog.Max<int>("BatchSequenceNo", "BATCHDEVICEID={0}", tr.DeviceID).GetValueOrDefault() + 1;
            tr.RFIDNo = rfid.RFIDNo;
            tr.TransDate = DateTimeHelper.Now;
            if (barItemStale.Down)
            {
                // In stale mode the date moves back by 0 to 71 whole hours, since the upper bound
                // of Next is exclusive.
                tr.TransDate = tr.TransDate.AddHours(-_random.Next(72));
                tr.IsStale = true;
            }
            tr.EmployeeID = _employees[emp_index].Id;
            UserTableInfo.CopyUserFields(_employees[emp_index], tr);
            return tr;
        }

        private void DoAllTagTransaction(RFIDTransType transType)
        {
            // With Ignore State off, an issue pass looks for returned tags and a return pass looks
            // for issued tags. With it on, every enabled tag qualifies.
            var requiredStatus = RFIDStatus.Any;
            if (!barItemIgnoreState.Down)
            {
                if (transType == RFIDTransType.Issue)
                    requiredStatus = RFIDStatus.Returned;	//	That's what we are looking for instead of what we will return to.
                else
                    requiredStatus = RFIDStatus.Issued;		//	What we will return if asked.
            }
            RFID rfid = null;
            bool bRetry = true;
            while (bRetry)
            {
                rfid = GetSequentialTag(requiredStatus);
                // A null tag means the pass has reached the end of the list. The timer stops, the
                // toggles are released and nothing is saved.
                if (rfid == null)
                {
                    StopProcessing();
                    return;
                }
                bRetry = false;
            }
            var rfidTransactionSet = BOL.ATR.RFIDTransactionSet.Create();
            var tr = CreateRFIDTransaction(rfid);
            tr.TransType = transType;
            rfidTransactionSet.TransactionList.Add(tr);
            // UpdateRFIDToMatch is called with the loaded tag only when the transaction is not
            // stale.
            if (!tr.IsStale)
            {
                tr.UpdateRFIDToMatch(rfid);
            }

            // The set returned by SaveTransaction replaces the working one, so the grid receives
            // that set's transaction instance.
            tr = SaveTransaction(rfidTransactionSet).TransactionList[0];

            PostTransaction(rfid, tr);
            // Shows how far through the tag list the pass has got.
            barEditItem2.EditValue = _nTagIndex;
        }

        /// <summary>
        /// A valid set is saved and the saved instance is returned. An invalid set is returned
        /// unsaved and nothing is thrown. Its first broken rule is written by reflection into the
        /// first transaction's ErrorMessage, non-public members included, so that row carries the
        /// reason.
        /// </summary>
        private static BOL.ATR.RFIDTransactionSet SaveTransaction(BOL.ATR.RFIDTransactionSet rfidTransactionSet)
        {
            if (rfidTransactionSet.IsValid)
            {
                rfidTransactionSet = rfidTransactionSet.Save();
            }
            else
            {
                var tr = rfidTransactionSet.TransactionList[0];
                string s;
                ValviVik.CribMaster.UI.Util.ExceptionHelper.GetFirstBrokenRule(rfidTransactionSet, out s);
                ValviVik.CribMaster.Util.ReflectHelper.SetPropertyValue(tr, "ErrorMessage", s, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            }
            return rfidTransactionSet;
        }


        private void DoRandomTransaction()
        {
            RFID rfid = GetRandomTag();
            if (rfid == null)
            {
                StopProcessing();
                return;
            }
            var rfidTransactionSet = BOL.ATR.RFIDTransactionSet.Create();
            var tr = CreateRFIDTransaction(rfid);
            // With Ignore State on, the type is a random number below the count of RFIDTransType
            // values, cast to the enum.
            if (barItemIgnoreState.Down)
            {
                tr.TransType = (RFIDTransType)_random.Next(Enum.GetValues(typeof(RFIDTransType)).Length);

                if (tr.TransType == RFIDTransType.Batch)
                {
                    // don't batch serialized items, this messes things up!
                    if (tr.RFIDObject.ItemObject != null && tr.RFIDObject.ItemObject.IsSerialized)
                        tr.TransType = RFIDTransType.Return;
                }
            }
            else
            {
                // Otherwise the tag's state is flipped: a returned tag is issued, and any other
                // status is returned.
                tr.TransType = (rfid.Status == (int)RFIDStatus.Returned) ? RFIDTransType.Issue : RFIDTransType.Return;
            }
            rfidTransactionSet.TransactionList.Add(tr);
            if (!tr.IsStale)
            {
                tr.UpdateRFIDToMatch(rfid);
            }
            tr = SaveTransaction(rfidTransactionSet).TransactionList[0];
            PostTransaction(rfid, tr);
        }


        private void PostTransaction(RFID rfid, BOL.ATR.RFIDTransaction tr)
        {
            // The oldest row is dropped only once the list holds more than 300 rows, so the grid
            // keeps about 301.
            if (_gridList.Count > 300)
                _gridList.RemoveAt(0);
            _gridList.Add(tr);
            int ic = _gridList.IndexOf(tr);
            // The list index is converted to the view's row handle, because the focused row is set
            // by handle; focusing keeps the newest transaction in view.
            int handle = wxGridView1.GetRowHandle(ic);
            wxGridView1.FocusedRowHandle = handle;
        }

        private void barItemIssueAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Turning one pass on turns the other off and restarts from the first tag. Turning it
            // off stops the timer.
            if (barItemIssueAll.Down)
            {
                barItemReturnAll.Down = false;
                _nTagIndex = 0;
                timer1.Enabled = true;
            }
            else
            {
                StopProcessing();
            }
        }

        private void barItemReturnAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (barItemReturnAll.Down)
            {
                barItemIssueAll.Down = false;
                _nTagIndex = 0;
                timer1.Enabled = true;
            }
            else
            {
                StopProcessing();
            }
        }

        private void barEditItem1_EditValueChanged(object sender, EventArgs e)
        {
            var maxv = repositoryItemTrackBar1.Maximum;
            var delta = maxv - (int)barEditItem1.EditValue;
            // basev is an integer share of one second. With a maximum of 9, basev is 100, so the
            // slider at 9 gives 100 ms and the slider at 0 gives 1000 ms.
            var basev = 1000 / (maxv + 1);
            timer1.Interval = basev + delta*basev;
        }

        private void StopProcessing()
        {
            // Both toggles are released, so the Start button afterwards runs random transactions
            // until a pass is chosen again.
            timer1.Enabled = false;
            barItemReturnAll.Down = false;
            barItemIssueAll.Down = false;
        }

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SelectCribForm selectCribForm = new SelectCribForm();
            if (System.Windows.Forms.DialogResult.OK == selectCribForm.ShowDialog(this))
            {
                // A crib of 0 means none was chosen, so nothing is created.
                if (selectCribForm.Crib != 0)
                {
                    if (selectCribForm.Serialized)
                        CreateSerializedRFIDCrib(selectCribForm.Crib);
                    else
                        CreateTaggedDurableCrib(selectCribForm.Crib);
                }
            }
        }

        /// <summary>
        /// Seeds a crib for serialized items. It refuses when the crib already has stations for
        /// non-serialized items. For each serialized item it makes sure there is a station, a
        /// serial homed at that crib, the serial placed in the station's bin, and a returned tag
        /// for the bin.
        /// </summary>
        private static void CreateSerializedRFIDCrib(int nCrib)
        {
            if (STATION.Count("CRIB={0} AND EXISTS (SELECT * FROM INVENTRY WHERE ITEMNUMBER=ITEM AND (SERIALIZED IS NULL OR SERIALIZED=0))", nCrib) > 0)
            {
                throw new ArgumentException(string.Format("Crib {0} already has tags assigned to non-serialized items and cannot be used here", nCrib));
            }

            var inventories = INVENTRY.GetReadOnlyList("SERIALIZED=1", "ITEMNUMBER");
            foreach (var inventory in inventories)
            {
                var station = STATION.GetFirst("ITEM={0} AND CRIB={1}", string.Empty, inventory.ItemNumber, nCrib);
                if (station == null)
                {
                    station = STATION.Create();
                    station.Item = inventory.ItemNumber;
                    // Crib is stored as a short, so crib numbers must fit in that range.
                    station.Crib = (short)nCrib;
                    station.Bin = inventory.ItemNumber;
                    station.Item = inventory.ItemNumber;

                    // If the crib bin built from the item number is too long, a unique crib bin is
                    // generated with a prefix from the crib; crib 5 gives "05-$AUTO".
                    if (station.CribBin.Length > ValviVik.CribMaster.BOL.Managers.BinManager.BinManager.GetCribBinSize())
                    {
                        string newCribBin;
                        ValviVik.CribMaster.BOL.Managers.BinManager.BinManager.GenerateUniqueCribBinWithPrefix(string.Format("{0:D2}-$AUTO", nCrib), out newCribBin, 10);
                        station.CribBin = newCribBin;
                    }

                    station.Comments = "System Generated Test Data";
                    station.CountType = 1;
                    station.StopOrdering = true;
                    station.BinType = 0;

                    station = station.Save();
                }

                // A serial is looked up by the station's crib bin and home crib, so a rerun reuses
                // the existing serial.
                var serial = ItemSerial.GetFirst("CRIBBIN={0} AND HOMECRIB={1}", string.Empty, station.CribBin, nCrib);
                if (serial == null)
                {
                    serial = ItemSerial.Create();
                    serial.ItemNumber = inventory.ItemNumber;
                    serial.Comments = "System Generated Test Data";
                    serial.HomeCrib = nCrib;

                    string newSerialId = "S-" + inventory.ItemNumber;
                    if (ItemSerial.Exists(newSerialId))
                    {
                        int n = 1;
                        // If "S-ABC" exists, the loop tries "S-ABC-1", "S-ABC-2" and so on until
                        // it finds one not in use.
                        while (ItemSerial.Exists(newSerialId = string.Format("S-{0}-{1}", inventory.ItemNumber, n)))
                        {
                            n++;
                        }
                    }
                    serial.SerialID = newSerialId;
                    serial = serial.Save();
                }
                if (serial != null)
                {
                    bool done = false;
                    // Any failure to set the serial Available in the bin is swallowed, and the bin
                    // is then forced directly instead.
                    try
                    {
                        ValviVik.CribMaster.BOL.Managers.SerialItemManager.StatusSetter statusSetter = ValviVik.CribMaster.BOL.Managers.SerialItemManager.StatusSetter.Create(serial.SerialID, GaugeStatuses.Available, station.CribBin);
                        statusSetter.Save();
                        done = true;
                    }
                    catch
                    {
                    }
                    if (!done)
                    {
                        ValviVik.CribMaster.BOL.Util.ForceSerialIDCribBin cribBinForceSetter = ValviVik.CribMaster.BOL.Util.ForceSerialIDCribBin.Create(serial.SerialID, station.CribBin);
                        cribBinForceSetter.Save();
                    }
                }

                var uniqueRFIDForStation = RFID.GetFirst("CRIBBIN={0}", "RFID", station.CribBin);
                if (uniqueRFIDForStation == null)
                {
                    uniqueRFIDForStation = RFID.Create();
                    uniqueRFIDForStation.RFIDMember = string.Format("$${0}-{1}", station.Item, station.CribBin);
                    uniqueRFIDForStation.CribBin = station.CribBin;
                }
                // The status is set to Returned in this crib on every run, existing tags included,
                // so rerunning resets them.
                uniqueRFIDForStation.SetStatus(RFIDStatus.Returned, nCrib, DateTimeHelper.Now, EMPLOYEE.GetCurrentUserId());
                uniqueRFIDForStation.Save();

            }
        }

        /// <summary>
        /// Seeds a crib for non-serialized items of types 1, 2 and 4. It refuses when a serial sits
        /// in any bin of the crib. Each station is brought to a quantity of 5 and given five tags.
        /// </summary>
        private static void CreateTaggedDurableCrib(int nCrib)
        {
            if (ItemSerial.Count("EXISTS (SELECT * FROM STATION WHERE STATION.CRIBBIN=ITEMSERIAL.CRIBBIN AND CRIB={0})", nCrib) > 0)
            {
                throw new ArgumentException(string.Format("Crib {0} already has tags assigned to serialized items and cannot be used here", nCrib));
            }

            var inventories = INVENTRY.GetReadOnlyList("(SERIALIZED IS NULL OR SERIALIZED=0) AND ITEMTYPE IN (1,2,4)", "ITEMNUMBER");
            foreach (var inventory in inventories)
            {
                var station = STATION.GetFirst("ITEM={0} AND CRIB={1}", string.Empty, inventory.ItemNumber, nCrib);
                if (station == null)
                {
                    station = STATION.Create();
                    station.Item = inventory.ItemNumber;
                    station.Crib = (short)nCrib;
                    station.Bin = inventory.ItemNumber;
                    station.Item = inventory.ItemNumber;

                    if (station.CribBin.Length > ValviVik.CribMaster.BOL.Managers.BinManager.BinManager.GetCribBinSize())
                    {
                        string newCribBin;
                        ValviVik.CribMaster.BOL.Managers.BinManager.BinManager.GenerateUniqueCribBinWithPrefix(string.Format("{0:D2}-$AUTO", nCrib), out newCribBin, 10);
                        station.CribBin = newCribBin;
                    }

                    station.Comments = "System Generated Test Data";
                    station.CountType = 1;
                    station.StopOrdering = true;
                    station.BinType = 0;
                }
                // Existing stations whose quantity differs from 5 also get a quantity changer
                // before the save.
                if (station.Quantity != 5)
                {
                    station.BinQuantityChanger = ValviVik.CribMaster.BOL.Managers.BinQuantityChanger.Create(station, 5);
                }
                station = station.Save();
				
                var rfidList = RFID.GetList("CRIBBIN={0}", "RFID", station.CribBin);
                // Tags are topped up to five and existing ones are left alone. With two already
                // present, tags numbered 3, 4 and 5 are added, and the whole list is saved at
                // once.
                while (rfidList.Count < 5)
                {
                    var uniqueRFIDForStation = RFID.CreateChild();
                    uniqueRFIDForStation.RFIDMember = string.Format("$${0}-{1}-{2}", station.Item, station.CribBin, rfidList.Count+1);
                    uniqueRFIDForStation.CribBin = station.CribBin;
                    uniqueRFIDForStation.SetStatus(RFIDStatus.Returned, nCrib, DateTimeHelper.Now, EMPLOYEE.GetCurrentUserId());
                    rfidList.Add(uniqueRFIDForStation);
                }
                rfidList.Save();
            }
        }
    }
}
