/*
 * Builds the multi-line status text for the handheld screen from the current state of this RFMgr.
 * It reads the fields of this.Hot, the current mode and action, and several f-prefixed option
 * flags, and appends labeled lines separated by "\r\n" into one StringBuilder. The output has
 * three parts in a fixed order: a common header (mode text, login, action prompt, home crib,
 * error, checklist, unlimited-crib notice), then the blocks whose mode test matches CurrentMode,
 * then a timestamped prompt line while someone is logged in. Displaying is not read-only:
 * Hot.ErrorMessage and the first two ScrollLink.TheFullLinkName entries are cleared once shown, so
 * a second call right after the first does not repeat them.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

using Csla;
using Csla.Security;
using Csla.Serialization;

using Csla.WORMapper.Util;

using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;


namespace ValviVik.CribMaster.Mobile
{
    public partial class RFMgr
    {
        /// <summary>
        /// Returns the whole screen text as one string. The first piece is whatever GetModeText
        /// returns, with no line break added before it. Every later piece starts with "\r\n", apart
        /// from Hot.LoginHistory and the "SITE TO SITE TRANSFER" text, so the result does not end
        /// with a line break. Empty fields are left out instead of printed blank: string fields are
        /// tested with string.IsNullOrEmpty and numeric fields with a zero or positive check. The
        /// tests differ from field to field, so a maintainer adding a field should copy the test
        /// its neighbours in the same mode block use.
        /// </summary>
        string DisplayHot()
        {
            // Loop counter shared by the two user-ID loops, in the issue block and in the block
            // for modes 2, RF_CHECKOUT and 12. Each loop resets it to zero, so its value after the
            // first loop does not affect the second.
            int i;
            StringBuilder hot = new StringBuilder();
            // Scratch buffer that each branch overwrites with its formatted line just before
            // appending it. It carries no meaning between branches. Only the link-type switch
            // reads it right after a case assigns it, and the default case there makes sure every
            // path through the switch sets it.
            string s = string.Empty;
            // Taken once from the global list so that both user-ID loops use the same label
            // source. Entry i supplies the caption (its Name) for user slot i in this.Hot.UserID
            // and this.Hot.UserName. The three collections must therefore line up index for index:
            // a slot whose ID is set is labeled by the table entry at the same position.
            ValviVik.CribMaster.Data.Util.UserTableInfoList UserTables = ValviVik.CribMaster.Data.Util.UserTableInfoList.GlobalList;

            // The mode text goes first, before any login or error line, so it sits on the first
            // line of the screen. Nothing is prepended to it. If GetModeText returns an empty
            // string, the output starts directly with the "\r\n" of the next appended line.
            hot.Append(this.GetModeText());

            // The login line and the home-crib line further down both depend on LoginID being
            // non-empty. An anonymous state therefore shows neither the user nor the home crib.
            // For example, LoginID "7" with LoginName "X" produces "\r\nLogin: 7 X".
            if (!string.IsNullOrEmpty(this.Hot.LoginID))
            {
                s = string.Format("\r\nLogin: {0} {1}", this.Hot.LoginID, this.Hot.LoginName);
                hot.Append(s);
                if (!string.IsNullOrEmpty(this.Hot.LoginHistory))
                {
                    // LoginHistory is appended as is, with no separator or label added, so its own
                    // text decides where its line breaks fall. It is shown only when a login ID is
                    // present, even if the history field itself is filled.
                    hot.Append(this.Hot.LoginHistory);
                }
            }
            // This tests the current action, not the mode, so the quantity prompt can appear in
            // the header under any mode whenever CurrentAction equals RF_TRANSFERQUANTITY.
            if (this.CurrentAction == RF_TRANSFERQUANTITY)
            {
                hot.Append("\r\nENTER QUANTITY");
            }

            // Both a non-zero MasterCrib and a non-empty LoginID are required. A MasterCrib of 5
            // with MasterArea "A" gives "\r\nHome Crib 5 A". A zero crib suppresses the line even
            // if MasterArea is set.
            if ((this.Hot.MasterCrib != 0) && !string.IsNullOrEmpty(this.Hot.LoginID))
            {
                s = string.Format("\r\nHome Crib {0} {1}", this.Hot.MasterCrib, this.Hot.MasterArea);
                hot.Append(s);
            }

            // The error is shown once and then erased from Hot. The next call to DisplayHot will
            // not repeat it unless some other code sets ErrorMessage again. Because of this,
            // calling DisplayHot only to measure or log the text would consume the message before
            // the user sees it.
            if (!string.IsNullOrEmpty(this.Hot.ErrorMessage))
            {
                s = string.Format("\r\nERROR: {0}", this.Hot.ErrorMessage);
                hot.Append(s);
                this.Hot.ErrorMessage = string.Empty;
            }

            // The checklist instruction is wrapped in square brackets. "Count bin" becomes
            // "\r\nDO: [Count bin]", which sets the instruction text apart from any spaces inside
            // it.
            if (!string.IsNullOrEmpty(this.Hot.CheckListInstruction))
            {
                s = string.Format("\r\nDO: [{0}]", this.Hot.CheckListInstruction);
                hot.Append(s);
            }

            // This is a flag-only line with no value: when CancelMasterCrib is true the notice is
            // printed whatever MasterCrib or LoginID hold.
            if (this.Hot.CancelMasterCrib)
            {
                hot.Append("\r\nCrib Location UNLIMITED");
            }

            // Calibration mode lists the calibration target first (serial, alternate serial,
            // certificate text, bin), then the serial's home and return data, then work-order
            // details. Each mode block below is a separate if rather than an else-if, so every
            // block whose test matches CurrentMode adds its lines, in source order.
            if (this.CurrentMode == RF_CALIBRATE)
            {
                if (!string.IsNullOrEmpty(this.Hot.CalibrateSerialId))
                {
                    s = string.Format("\r\nCalibration Serial ID:{0}", this.Hot.CalibrateSerialId);
                    hot.Append(s);
                    if (!string.IsNullOrEmpty(this.Hot.AltSerialId))
                    {
                        s = string.Format("\r\nAlt Serial ID: {0}", this.Hot.AltSerialId);
                        hot.Append(s);
                    }
                }
                // The calibration certificate field is printed bare on its own line, with no
                // label, so its stored text must carry whatever caption the user needs. It is
                // shown even when CalibrateSerialId is empty.
                if (!string.IsNullOrEmpty(this.Hot.CalibrateSerialCertDate))
                {
                    s = string.Format("\r\n{0}", this.Hot.CalibrateSerialCertDate);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.CalibrateCribBin))
                {
                    s = string.Format("\r\nCalibration CribBin:{0}", this.Hot.CalibrateCribBin);
                    hot.Append(s);
                }

                // The home-crib, area, assembly and return-option lines are nested under a
                // non-empty CalibrateSerialId. Without a calibration serial these serial
                // properties are not shown, even if Hot still holds values for them.
                if (!string.IsNullOrEmpty(this.Hot.CalibrateSerialId))
                {
                    if (!string.IsNullOrEmpty(this.Hot.AltSerialId))
                    {
                        s = string.Format("\r\nAlt Serial ID: {0}", this.Hot.AltSerialId);
                        hot.Append(s);
                    }
                    // A home crib of zero is reported as the explicit text "No Serial Home Crib"
                    // rather than being skipped. Any non-zero value, negative ones included, is
                    // printed as "Serial Home Crib: n".
                    if (this.Hot.SerialHomeCrib == 0)
                    {
                        hot.Append("\r\nNo Serial Home Crib");
                    }
                    else
                    {
                        s = string.Format("\r\nSerial Home Crib: {0}", this.Hot.SerialHomeCrib);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.SerialHomeArea))
                    {
                        s = string.Format("\r\nSerial Home Area: {0}", this.Hot.SerialHomeArea);
                        hot.Append(s);
                    }
                    // Assembly status only applies when the item type equals the integer value of
                    // ItemTypes.Kit. For any other type the status is hidden even if it is set.
                    if (this.Hot.ItemType == (int)ItemTypes.Kit)
                    {
                        if (!string.IsNullOrEmpty(this.Hot.SerialAssemblyStatus))
                        {
                            s = string.Format("\r\nAssembly: {0}", this.Hot.SerialAssemblyStatus);
                            hot.Append(s);
                        }
                    }
                    // Maps the four listed ReturnOptions values to fixed captions. For example,
                    // TransferHome yields "\r\nReturn Option: Transfer Home". Any other value of
                    // SerialReturnOption matches no branch and adds nothing. A new enum member
                    // needs its own branch here and in the matching chains of the checkout and
                    // relocate blocks.
                    if (this.Hot.SerialReturnOption == ValviVik.CribMaster.Data.ItemSerial.ReturnOptions.None)
                    {
                        hot.Append("\r\nReturn Option: None");
                    }
                    else if (this.Hot.SerialReturnOption == ValviVik.CribMaster.Data.ItemSerial.ReturnOptions.OnlytoHome)
                    {
                        hot.Append("\r\nReturn Option: Only to Home");
                    }
                    else if (this.Hot.SerialReturnOption == ValviVik.CribMaster.Data.ItemSerial.ReturnOptions.TransferHome)
                    {
                        hot.Append("\r\nReturn Option: Transfer Home");
                    }
                    else if (this.Hot.SerialReturnOption == ValviVik.CribMaster.Data.ItemSerial.ReturnOptions.Reassign)
                    {
                        hot.Append("\r\nReturn Option: Reassign Home");
                    }
                }
                if (!string.IsNullOrEmpty(this.Hot.SerialCheckOutEmployeeName))
                {
                    s = string.Format("\r\nChecked Out To: {0}", this.Hot.SerialCheckOutEmployeeName);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.WOEmployeeName))
                {
                    s = string.Format("\r\nEmployee: {0}", this.Hot.WOEmployeeName);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.WOEmployeeCraft))
                {
                    s = string.Format("\r\nCraft: {0}", this.Hot.WOEmployeeCraft);
                    hot.Append(s);
                }
                // Work-order number and ID are combined when both are present, so WONo "100" with
                // WOID "W1" gives "WO: 100 (W1)". If only one is present it is printed on its own
                // line under its own label ("WO:" or "WO ID:"). If neither is present, nothing is
                // printed. The same pattern is repeated in the issue and work-order tracking
                // blocks.
                if (!string.IsNullOrEmpty(this.Hot.WONo) && !string.IsNullOrEmpty(this.Hot.WOID))
                {
                    s = string.Format("\r\nWO: {0} ({1})", this.Hot.WONo, this.Hot.WOID);
                    hot.Append(s);
                }
                else
                {
                    if (!string.IsNullOrEmpty(this.Hot.WONo))
                    {
                        s = string.Format("\r\nWO: {0}", this.Hot.WONo);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.WOID))
                    {
                        s = string.Format("\r\nWO ID: {0}", this.Hot.WOID);
                        hot.Append(s);
                    }
                }
                if (!string.IsNullOrEmpty(this.Hot.WOLocationCurrent))
                {
                    s = string.Format("\r\nWO Location: {0}", this.Hot.WOLocationCurrent);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.WOAssigned))
                {
                    s = string.Format("\r\nWO Assigned: {0}", this.Hot.WOAssigned);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.WOStatus))
                {
                    s = string.Format("\r\nWO Status: {0}", this.Hot.WOStatus);
                    hot.Append(s);
                }
            }

            // Issue mode shows the reservation, serial, work order, employee and user IDs first,
            // then serial detail, then bin, item, quantity and calibration choices, and ends with
            // the issue error text.
            if (this.CurrentMode == RF_ISSUE)
            {
                // Both reservation fields print under the same "Reservation Number" label, so two
                // such lines appear when both are non-zero. Only the second one,
                // IssueReservationNo, is followed by its status description.
                if (this.Hot.ReservationNo != 0)
                {
                    s = string.Format("\r\nReservation Number: {0}", this.Hot.ReservationNo);
                    hot.Append(s);
                }
                if (this.Hot.IssueReservationNo != 0)
                {
                    s = string.Format("\r\nReservation Number: {0}", this.Hot.IssueReservationNo);
                    hot.Append(s);
                    if (!string.IsNullOrEmpty(this.Hot.IssueReservationStatusDesc))
                    {
                        s = string.Format("\r\nReservation Status: {0}", this.Hot.IssueReservationStatusDesc);
                        hot.Append(s);
                    }
                }
                if (!string.IsNullOrEmpty(this.Hot.SerialId))
                {
                    s = string.Format("\r\nSerial ID: {0}", this.Hot.SerialId);
                    hot.Append(s);
                    if (!string.IsNullOrEmpty(this.Hot.AltSerialId))
                    {
                        s = string.Format("\r\nAlt Serial ID: {0}", this.Hot.AltSerialId);
                        hot.Append(s);
                    }
                }

                if (!string.IsNullOrEmpty(this.Hot.WONo) && !string.IsNullOrEmpty(this.Hot.WOID))
                {
                    s = string.Format("\r\nWO: {0} ({1})", this.Hot.WONo, this.Hot.WOID);
                    hot.Append(s);
                }
                else
                {
                    if (!string.IsNullOrEmpty(this.Hot.WONo))
                    {
                        s = string.Format("\r\nWO: {0}", this.Hot.WONo);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.WOID))
                    {
                        s = string.Format("\r\nWO ID: {0}", this.Hot.WOID);
                        hot.Append(s);
                    }
                }

                if (!string.IsNullOrEmpty(this.Hot.WOEmployee))
                {
                    s = string.Format("\r\nWO Assigned: {0}", this.Hot.WOEmployee);
                    hot.Append(s);
                }

                // Employee ID and name share one line, for example "Employee: 12 X". The name is
                // printed without its own emptiness test, so an empty name leaves a trailing space
                // after the ID.
                if (!string.IsNullOrEmpty(this.Hot.EmployeeID))
                {
                    s = string.Format("\r\nEmployee: {0} {1}", this.Hot.EmployeeID, this.Hot.EmployeeName);
                    hot.Append(s);
                }
                // FOD fields are compared against zero, so any non-zero value, not just one, turns
                // the flag line on.
                if (this.Hot.EmployeeFOD != 0)
                {
                    hot.Append("\r\nEmployee FOD Control");
                }

                // Walks every user-ID slot from 0 to cmhMaxUserID minus one and prints only the
                // filled slots, each labeled by the matching user table's Name. Hot.UserID is read
                // at every index in that range. Hot.UserName and UserTables are read only at
                // indexes whose ID is non-empty, so they must be long enough for those indexes.
                // With slot 1 holding "D4" and name "Dept", the output gains a line made of table
                // 1's Name, then ": D4 Dept".
                for (i = 0; i < CribMasterDbConnection.cmhMaxUserID; i++)
                {
                    if (!string.IsNullOrEmpty(this.Hot.UserID[i]))
                    {
                        s = string.Format("\r\n{0}: {1} {2}", UserTables[i].Name, this.Hot.UserID[i], this.Hot.UserName[i]);
                        hot.Append(s);
                    }
                }

                // Certificate, status, check-out and assembly details only appear once a serial ID
                // is known. The serial ID and alternate serial lines themselves were already
                // printed earlier in this block, before the work-order lines.
                if (!string.IsNullOrEmpty(this.Hot.SerialId))
                {
                    if (!string.IsNullOrEmpty(this.Hot.SerialCertDate))
                    {
                        s = string.Format("\r\n{0}", this.Hot.SerialCertDate);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.SerialStatusText))
                    {
                        s = string.Format("\r\nSerial Status: {0}", this.Hot.SerialStatusText);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.SerialCheckOutEmployeeName))
                    {
                        s = string.Format("\r\nChecked Out To: {0}", this.Hot.SerialCheckOutEmployeeName);
                        hot.Append(s);
                    }
                    if (this.Hot.ItemType == (int)ItemTypes.Kit)
                    {
                        if (!string.IsNullOrEmpty(this.Hot.SerialAssemblyStatus))
                        {
                            s = string.Format("\r\nAssembly: {0}", this.Hot.SerialAssemblyStatus);
                            hot.Append(s);
                        }
                    }
                }

                // The bin line precedes the item line here. The min/max line further down also
                // depends on this same CribBin being non-empty.
                if (!string.IsNullOrEmpty(this.Hot.CribBin))
                {
                    s = string.Format("\r\nBin: {0}", this.Hot.CribBin);
                    hot.Append(s);
                }
                if (this.Hot.ItemFOD != 0)
                {
                    hot.Append("\r\nItem FOD Control");
                }

                // In issue mode the quantity is printed on a second line inside the same format
                // string. It therefore appears whenever an item ID is present, even when
                // ItemQuantity is zero. The other modes test the quantity separately.
                if (!string.IsNullOrEmpty(this.Hot.ItemID))
                {
                    s = string.Format("\r\nItem: {0} {1}\r\nQuantity {2}", this.Hot.ItemID, this.Hot.ItemName, this.Hot.ItemQuantity);
                    hot.Append(s);
                }
                // Desc2 needs both a non-empty description and fShowDescription2. With the option
                // off, the description is never shown, in this block or in any other block that
                // uses the same test.
                if (!string.IsNullOrEmpty(this.Hot.Description2) && this.fShowDescription2)
                {
                    s = string.Format("\r\nDesc2: {0}", this.Hot.Description2);
                    hot.Append(s);
                }

                if (!string.IsNullOrEmpty(this.Hot.CalibrateSerialId))
                {
                    s = string.Format("\r\nCalibration Choice:{0}", this.Hot.CalibrateSerialId);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.CalibrateSerialCertDate))
                {
                    // Unlike in calibration mode, the certificate text here is prefixed with a
                    // colon, so "X" is shown as ":X".
                    s = string.Format("\r\n:{0}", this.Hot.CalibrateSerialCertDate);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.CalibrateCribBin))
                {
                    s = string.Format("\r\nCalibration CribBin:{0}", this.Hot.CalibrateCribBin);
                    hot.Append(s);
                }

                // Minimum and maximum come from ItemOrderPoint and ItemFillToMax. They need a bin
                // plus the fIssueShowMinMax option. Order point 5 with fill-to-max 20 renders
                // "Min: 5 Max: 20".
                if (!string.IsNullOrEmpty(this.Hot.CribBin) && this.fIssueShowMinMax)
                {
                    s = string.Format("\r\nMin: {0} Max: {1}", this.Hot.ItemOrderPoint, this.Hot.ItemFillToMax);
                    hot.Append(s);
                }

                if (!string.IsNullOrEmpty(this.Hot.IssueErrorText))
                {
                    s = string.Format("\r\nError:{0}", this.Hot.IssueErrorText);
                    hot.Append(s);
                }
            }

            // The match count has three outcomes: zero gives "NO CHECKOUTS MATCH", a positive
            // count such as 3 gives "3 CHECKOUTS MATCH", and a negative value prints nothing.
            // Checkout mode also satisfies the next block's test, so these lines are followed by
            // that block's employee and item lines.
            if (this.CurrentMode == RF_CHECKOUT)
            {
                if (this.Hot.CheckoutMatchingRecords == 0)
                    {
                    s = string.Format("\r\nNO CHECKOUTS MATCH");
                    hot.Append(s);
                }
                else if (this.Hot.CheckoutMatchingRecords > 0)
                {
                    s = string.Format("\r\n{0} CHECKOUTS MATCH", this.Hot.CheckoutMatchingRecords);
                    hot.Append(s);
                }
            }

            // This block is shared by three mode values: the literal 2, RF_CHECKOUT and the
            // literal 12. Changing the layout here changes all three screens at once.
            if (this.CurrentMode == 2 || this.CurrentMode == RF_CHECKOUT || this.CurrentMode == 12)
            {
                if (!string.IsNullOrEmpty(this.Hot.EmployeeID))
                {
                    s = string.Format("\r\nEmployee: {0} {1}", this.Hot.EmployeeID, this.Hot.EmployeeName);
                    hot.Append(s);
                }
                // A true EmployeeIDScanned adds a separate notice line after the employee line. It
                // is printed even when EmployeeID itself is empty.
                if (this.Hot.EmployeeIDScanned)
                {
                    hot.Append("\r\nEmployee ID Scanned");
                }
                if (this.Hot.EmployeeFOD != 0)
                {
                    hot.Append("\r\nEmployee FOD Control");
                }

                // Same user-slot loop as in issue mode, with the same index alignment between
                // Hot.UserID, Hot.UserName and UserTables.
                for (i = 0; i < CribMasterDbConnection.cmhMaxUserID; i++)
                {
                    if (!string.IsNullOrEmpty(this.Hot.UserID[i]))
                    {
                        s = string.Format("\r\n{0}: {1} {2}", UserTables[i].Name, this.Hot.UserID[i], this.Hot.UserName[i]);
                        hot.Append(s);
                    }
                }

                if (!string.IsNullOrEmpty(this.Hot.CribBinPrefix))
                {
                    s = string.Format("\r\nCribBin Prefix: {0}", this.Hot.CribBinPrefix);
                    hot.Append(s);
                }

                if (!string.IsNullOrEmpty(this.Hot.ItemID))
                {
                    s = string.Format("\r\nItem: {0} {1}", this.Hot.ItemID, this.Hot.ItemName);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.Description2) && this.fShowDescription2)
                {
                    s = string.Format("\r\nDesc2: {0}", this.Hot.Description2);
                    hot.Append(s);
                }

                if (this.Hot.ItemFOD != 0)
                {
                    hot.Append("\r\nItem FOD Control");
                }
                // In this block the quantity line is suppressed only when ItemQuantity is exactly
                // zero, so a negative quantity is still displayed.
                if (this.Hot.ItemQuantity != 0)
                {
                    s = string.Format("\r\nQuantity {0}", this.Hot.ItemQuantity);
                    hot.Append(s);
                }

                // All serial detail is nested under a non-empty SerialId. In order it covers the
                // alternate serial, certificate text, status, holder, home crib, area, kit
                // assembly status and return option.
                if (!string.IsNullOrEmpty(this.Hot.SerialId))
                {
                    s = string.Format("\r\nSerial ID: {0}", this.Hot.SerialId);
                    hot.Append(s);
                    if (!string.IsNullOrEmpty(this.Hot.AltSerialId))
                    {
                        s = string.Format("\r\nAlt Serial ID: {0}", this.Hot.AltSerialId);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.SerialCertDate))
                    {
                        s = string.Format("\r\n{0}", this.Hot.SerialCertDate);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.SerialStatusText))
                    {
                        s = string.Format("\r\nSerial Status: {0}", this.Hot.SerialStatusText);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.SerialCheckOutEmployeeName))
                    {
                        s = string.Format("\r\nChecked Out To: {0}", this.Hot.SerialCheckOutEmployeeName);
                        hot.Append(s);
                    }
                    if (this.Hot.SerialHomeCrib == 0)
                    {
                        hot.Append("\r\nNo Serial Home Crib");
                    }
                    else
                    {
                        s = string.Format("\r\nSerial Home Crib: {0}", this.Hot.SerialHomeCrib);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.SerialHomeArea))
                    {
                        s = string.Format("\r\nSerial Home Area: {0}", this.Hot.SerialHomeArea);
                        hot.Append(s);
                    }
                    if (this.Hot.ItemType == (int)ItemTypes.Kit)
                    {
                        if (!string.IsNullOrEmpty(this.Hot.SerialAssemblyStatus))
                        {
                            s = string.Format("\r\nAssembly: {0}", this.Hot.SerialAssemblyStatus);
                            hot.Append(s);
                        }
                    }
                    if (this.Hot.SerialReturnOption == ItemSerial.ReturnOptions.None)
                    {
                        hot.Append("\r\nReturn Option: None");
                    }
                    else if (this.Hot.SerialReturnOption == ItemSerial.ReturnOptions.OnlytoHome)
                    {
                        hot.Append("\r\nReturn Option: Only to Home");
                    }
                    else if (this.Hot.SerialReturnOption == ItemSerial.ReturnOptions.TransferHome)
                    {
                        hot.Append("\r\nReturn Option: Transfer Home");
                    }
                    else if (this.Hot.SerialReturnOption == ItemSerial.ReturnOptions.Reassign)
                    {
                        hot.Append("\r\nReturn Option: Reassign Home");
                    }
                }

                if (!string.IsNullOrEmpty(this.Hot.CribBin))
                {
                    s = string.Format("\r\nBin: {0}", this.Hot.CribBin);
                    hot.Append(s);
                }
                // Two optional destination bins are listed after the current bin:
                // RelocateDestinationCribBin under "New Home Bin" and RetAltDestinationCribBin
                // under "Alt Return Bin". Each is shown independently when non-empty.
                if (!string.IsNullOrEmpty(this.Hot.RelocateDestinationCribBin))
                {
                    s = string.Format("\r\nNew Home Bin: {0}", this.Hot.RelocateDestinationCribBin);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.RetAltDestinationCribBin))
                {
                    s = string.Format("\r\nAlt Return Bin: {0}", this.Hot.RetAltDestinationCribBin);
                    hot.Append(s);
                }

                if (!string.IsNullOrEmpty(this.Hot.LotNumber))
                {
                    s = string.Format("\r\nLot Number: {0}", this.Hot.LotNumber);
                    hot.Append(s);
                }
            }

            // Mode value 4 gets a bin-centred layout. It shows the employee and serial data, then
            // the bin, space ID, space used and prefix, then item, calibration, on-order, min/max
            // and error lines.
            if (this.CurrentMode == 4)
            {
                if (!string.IsNullOrEmpty(this.Hot.EmployeeID))
                {
                    s = string.Format("\r\nEmployee: {0} {1}", this.Hot.EmployeeID, this.Hot.EmployeeName);
                    hot.Append(s);
                }

                if (!string.IsNullOrEmpty(this.Hot.SerialId))
                {
                    s = string.Format("\r\nSerial ID: {0}", this.Hot.SerialId);
                    hot.Append(s);
                    if (!string.IsNullOrEmpty(this.Hot.AltSerialId))
                    {
                        s = string.Format("\r\nAlt Serial ID: {0}", this.Hot.AltSerialId);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.SerialCertDate))
                    {
                        s = string.Format("\r\n{0}", this.Hot.SerialCertDate);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.SerialStatusText))
                    {
                        s = string.Format("\r\nSerial Status: {0}", this.Hot.SerialStatusText);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.SerialCheckOutEmployeeName))
                    {
                        s = string.Format("\r\nChecked Out To: {0}", this.Hot.SerialCheckOutEmployeeName);
                        hot.Append(s);
                    }
                    if (this.Hot.ItemType == (int)ItemTypes.Kit)
                    {
                        if (!string.IsNullOrEmpty(this.Hot.SerialAssemblyStatus))
                        {
                            s = string.Format("\r\nAssembly: {0}", this.Hot.SerialAssemblyStatus);
                            hot.Append(s);
                        }
                    }
                }

                if (!string.IsNullOrEmpty(this.Hot.CribBin))
                {
                    s = string.Format("\r\nBin: {0}", this.Hot.CribBin);
                    hot.Append(s);
                }
                // The space ID is printed whenever it is non-zero. The space-used line just below
                // also requires fPromptForStorageSpace, so with the option off only the ID is
                // visible.
                if (this.Hot.CribBinSpaceID != 0)
                {
                    s = string.Format("\r\nSpace ID: {0}", this.Hot.CribBinSpaceID);
                    hot.Append(s);
                }
                if (this.Hot.CribBinStorageSpace != 0 && this.fPromptForStorageSpace)
                {
                    s = string.Format("\r\nSpace Used: {0}", this.Hot.CribBinStorageSpace);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.CribBinPrefix))
                {
                    s = string.Format("\r\nCribBin Prefix: {0}", this.Hot.CribBinPrefix);
                    hot.Append(s);
                }

                if (!string.IsNullOrEmpty(this.Hot.ItemID))
                {
                    s = string.Format("\r\nItem: {0} {1}", this.Hot.ItemID, this.Hot.ItemName);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.Description2) && this.fShowDescription2)
                {
                    s = string.Format("\r\nDesc2: {0}", this.Hot.Description2);
                    hot.Append(s);
                }

                if (!string.IsNullOrEmpty(this.Hot.CalibrateSerialId))
                {
                    s = string.Format("\r\nCalibration Choice:{0}", this.Hot.CalibrateSerialId);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.CalibrateSerialCertDate))
                {
                    s = string.Format("\r\n:{0}", this.Hot.CalibrateSerialCertDate);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.CalibrateCribBin))
                {
                    s = string.Format("\r\nCalibration CribBin:{0}", this.Hot.CalibrateCribBin);
                    hot.Append(s);
                }

                // On-order and min/max are controlled by two separate options, fCountShowOnOrder
                // and fCountShowMinMax. Both also need a non-empty CribBin, so neither shows
                // before a bin is known.
                if (!string.IsNullOrEmpty(this.Hot.CribBin) && this.fCountShowOnOrder)
                {
                    s = string.Format("\r\nOn Order: {0}", this.Hot.ItemOnOrder);
                    hot.Append(s);
                }

                if (!string.IsNullOrEmpty(this.Hot.CribBin) && this.fCountShowMinMax)
                {
                    s = string.Format("\r\nMin: {0} Max: {1}", this.Hot.ItemOrderPoint, this.Hot.ItemFillToMax);
                    hot.Append(s);
                }

                if (!string.IsNullOrEmpty(this.Hot.IssueErrorText))
                {
                    s = string.Format("\r\nError:{0}", this.Hot.IssueErrorText);
                    hot.Append(s);
                }
            }

            // Receive mode reports the shipping data, purchase order, quantity and its variances,
            // the bins involved, the item and the active filter.
            if (this.CurrentMode == RF_RECEIVE)
            {
                // When CountSerialIDSkipped is true, SerialIDSkippedMessage is printed without an
                // emptiness test. An empty message therefore still adds a bare line break.
                if (this.Hot.CountSerialIDSkipped)
                {
                    s = string.Format("\r\n{0}", this.Hot.SerialIDSkippedMessage);
                    hot.Append(s);
                }

                if (!string.IsNullOrEmpty(this.Hot.ASN))
                {
                    s = string.Format("\r\nShipping Number: {0}", this.Hot.ASN);
                    hot.Append(s);
                }
                // asn item count
                if (this.Hot.ASNDetailCount > 0)
                {
                    s = string.Format("\r\nShipping Item Count: {0}", this.Hot.ASNDetailCount);
                    hot.Append(s);
                }

                if (!string.IsNullOrEmpty(this.Hot.VendorPONumber))
                {
                    s = string.Format("\r\nVendor PO: {0}", this.Hot.VendorPONumber);
                    hot.Append(s);
                }
                if (this.Hot.PONumber > 0)
                {
                    s = string.Format("\r\nPO Number: {0}", this.Hot.PONumber);
                    hot.Append(s);
                }
                if (this.Hot.PODetailID > 0)
                {
                    s = string.Format("\r\nPO Sequence No: {0}", this.Hot.PODetailID);
                    hot.Append(s);
                }
                // The original quantity is shown in brackets only when both quantities are
                // positive and differ. ItemQuantity 8 with ReceiveOriginalQuantity 10 gives
                // "Quantity 8 (Originally 10)". Equal values, such as 10 and 10, or a zero
                // original fall to the plain "Quantity 10" branch. A zero ItemQuantity prints
                // nothing.
                if (this.Hot.ItemQuantity > 0 && this.Hot.ReceiveOriginalQuantity > 0 && this.Hot.ItemQuantity != this.Hot.ReceiveOriginalQuantity)
                {
                    s = string.Format("\r\nQuantity {0} (Originally {1})", this.Hot.ItemQuantity, this.Hot.ReceiveOriginalQuantity);
                    hot.Append(s);
                }
                else if (this.Hot.ItemQuantity > 0)
                {
                    s = string.Format("\r\nQuantity {0}", this.Hot.ItemQuantity);
                    hot.Append(s);
                }
                // The absolute and percentage variances are independent lines, each shown only
                // when greater than zero. A negative variance is therefore never displayed.
                if (this.Hot.ReceiveQuantityDifference > 0)
                {
                    s = string.Format("\r\nQuantity Variance={0}", this.Hot.ReceiveQuantityDifference);
                    hot.Append(s);
                }
                if (this.Hot.ReceiveQuantityPercentDifference > 0)
                {
                    s = string.Format("\r\nPercent Variance={0}", this.Hot.ReceiveQuantityPercentDifference);
                    hot.Append(s);
                }

                if (!string.IsNullOrEmpty(this.Hot.CribBin))
                {
                    s = string.Format("\r\nBin: {0}", this.Hot.CribBin);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.RelocateDestinationCribBin))
                {
                    s = string.Format("\r\nAlternate CribBin: {0}", this.Hot.RelocateDestinationCribBin);
                    hot.Append(s);
                }
                // The original bin takes precedence over the original crib. The crib number is
                // printed only when no original bin text exists and the crib is positive.
                if (!string.IsNullOrEmpty(this.Hot.ReceiveOriginalCribBin))
                {
                    s = string.Format("\r\nOriginal CribBin: {0}", this.Hot.ReceiveOriginalCribBin);
                    hot.Append(s);
                }
                else if (this.Hot.ReceiveOriginalCrib > 0)
                {
                    s = string.Format("\r\nOriginal Crib: {0}", this.Hot.ReceiveOriginalCrib);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.CribBinPrefix))
                {
                    s = string.Format("\r\nCribBin Prefix: {0}", this.Hot.CribBinPrefix);
                    hot.Append(s);
                }

                if (!string.IsNullOrEmpty(this.Hot.ItemID))
                {
                    s = string.Format("\r\nItem: {0} {1}", this.Hot.ItemID, this.Hot.ItemName);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.Description2) && this.fShowDescription2)
                {
                    s = string.Format("\r\nDesc2: {0}", this.Hot.Description2);
                    hot.Append(s);
                }

                // The filter is pushed down by four blank lines (five line breaks in total), so it
                // appears separated from the receive details above it.
                if (!string.IsNullOrEmpty(this.ReceiveFilter))
                {
                    s = string.Format("\r\n\r\n\r\n\r\n\r\nFilter={0}", this.ReceiveFilter);
                    hot.Append(s);
                }
            }

            // Kit-move mode shows the target bin and item, the serial of the assembly, the add or
            // remove operation, the component being moved, pending transfer effects and any
            // transfer error.
            if (this.CurrentMode == RF_KITMOVE)
            {
                if (!string.IsNullOrEmpty(this.Hot.CribBin))
                {
                    s = string.Format("\r\nBin: {0}", this.Hot.CribBin);
                    hot.Append(s);
                }

                if (!string.IsNullOrEmpty(this.Hot.ItemID))
                {
                    s = string.Format("\r\nItem: {0} {1}", this.Hot.ItemID, this.Hot.ItemName);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.Description2) && this.fShowDescription2)
                {
                    s = string.Format("\r\nDesc2: {0}", this.Hot.Description2);
                    hot.Append(s);
                }

                if (!string.IsNullOrEmpty(this.Hot.SerialId))
                {
                    s = string.Format("\r\nSerial ID: {0}", this.Hot.SerialId);
                    hot.Append(s);
                    if (!string.IsNullOrEmpty(this.Hot.AltSerialId))
                    {
                        s = string.Format("\r\nAlt Serial ID: {0}", this.Hot.AltSerialId);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.SerialCertDate))
                    {
                        s = string.Format("\r\n{0}", this.Hot.SerialCertDate);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.SerialStatusText))
                    {
                        s = string.Format("\r\nSerial Status: {0}", this.Hot.SerialStatusText);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.SerialCheckOutEmployeeName))
                    {
                        s = string.Format("\r\nChecked Out To: {0}", this.Hot.SerialCheckOutEmployeeName);
                        hot.Append(s);
                    }
                    if (this.Hot.ItemType == (int)ItemTypes.Kit)
                    {
                        if (!string.IsNullOrEmpty(this.Hot.SerialAssemblyStatus))
                        {
                            s = string.Format("\r\nAssembly: {0}", this.Hot.SerialAssemblyStatus);
                            hot.Append(s);
                        }
                    }
                }

                // KitAddOrRemove is compared with four constants in separate ifs. A value that
                // matches none of them, for example an unset state, simply adds no operation line.
                if (this.Hot.KitAddOrRemove == KITADDORREMOVE_ADD)
                {
                    hot.Append("\r\nAdding To Assembly");
                }
                if (this.Hot.KitAddOrRemove == KITADDORREMOVE_REMOVE)
                {
                    hot.Append("\r\nRemoving From Assembly");
                }
                if (this.Hot.KitAddOrRemove == KITADDORREMOVE_SCRAP_REPLACE)
                {
                    hot.Append("\r\nReplacing (Scrap)");
                }
                if (this.Hot.KitAddOrRemove == KITADDORREMOVE_SCRAP_BACKFLUSH)
                {
                    hot.Append("\r\nReplacing (Rework)");
                }

                // When fCreateKitDefinitionOnly is true and fRebuild is false, the component is
                // labeled "Establishing Item". In every other combination it is labeled "Moving
                // Item".
                if (!string.IsNullOrEmpty(this.Hot.KitMoveItemID))
                {
                    if (this.fCreateKitDefinitionOnly && !this.fRebuild)
                    {
                        s = string.Format("\r\nEstablishing Item: {0} {1}", this.Hot.KitMoveItemID, this.Hot.KitMoveItemName);
                        hot.Append(s);
                    }
                    else
                    {
                        s = string.Format("\r\nMoving Item: {0} {1}", this.Hot.KitMoveItemID, this.Hot.KitMoveItemName);
                        hot.Append(s);
                    }
                }
                if (this.Hot.ItemQuantity > 0)
                {
                    s = string.Format("\r\nDefined Quantity Is {0}", this.Hot.ItemQuantity);
                    hot.Append(s);
                }

                // The outgoing and incoming lines share one transfer count and use the singular
                // form only when that count is exactly 1. A count of 1 with 5 outgoing gives "1
                // Pending Transfer Will Remove 5", and a count of 2 gives "2 Pending Transfers
                // Will Remove 5". Both lines appear when both totals are positive.
                if (this.Hot.KitMovePendingTransfersCount > 0 && this.Hot.KitMovePendingTransfersOut > 0)
                {
                    if (this.Hot.KitMovePendingTransfersCount == 1)
                    {
                        s = string.Format("\r\n{0} Pending Transfer Will Remove {1}", this.Hot.KitMovePendingTransfersCount, this.Hot.KitMovePendingTransfersOut);
                    }
                    else
                    {
                        s = string.Format("\r\n{0} Pending Transfers Will Remove {1}", this.Hot.KitMovePendingTransfersCount, this.Hot.KitMovePendingTransfersOut);
                    }
                    hot.Append(s);
                }
                if (this.Hot.KitMovePendingTransfersCount > 0 && this.Hot.KitMovePendingTransfersIn > 0)
                {
                    if (this.Hot.KitMovePendingTransfersCount == 1)
                    {
                        s = string.Format("\r\n{0} Pending Transfer Will Add {1}", this.Hot.KitMovePendingTransfersCount, this.Hot.KitMovePendingTransfersIn);
                    }
                    else
                    {
                        s = string.Format("\r\n{0} Pending Transfers Will Add {1}", this.Hot.KitMovePendingTransfersCount, this.Hot.KitMovePendingTransfersIn);
                    }
                    hot.Append(s);
                }

                // The source bin and its quantity are printed together. The quantity line is
                // emitted whenever the bin text is present, even when KitMoveCribBinQuantity is
                // zero.
                if (!string.IsNullOrEmpty(this.Hot.KitMoveCribBin))
                {
                    s = string.Format("\r\nMoving From: {0}", this.Hot.KitMoveCribBin);
                    hot.Append(s);

                    s = string.Format("\r\nBin Quantity: {0}", this.Hot.KitMoveCribBinQuantity);
                    hot.Append(s);
                }

                // Parent and certificate details of the moving serial are nested under
                // KitMoveSerialID. They are not printed for a non-serialized component even if the
                // fields hold values.
                if (!string.IsNullOrEmpty(this.Hot.KitMoveSerialID))
                {
                    s = string.Format("\r\nMoving Serial: {0}", this.Hot.KitMoveSerialID);
                    hot.Append(s);
                    if (!string.IsNullOrEmpty(this.Hot.KitMoveParentID))
                    {
                        s = string.Format("\r\nDirect Parent: {0}", this.Hot.KitMoveParentID);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.KitMoveSerialCertDate))
                    {
                        s = string.Format("\r\n{0}", this.Hot.KitMoveSerialCertDate);
                        hot.Append(s);
                    }
                }

                if (!string.IsNullOrEmpty(this.Hot.TransferError))
                {
                    s = string.Format("\r\nERROR: {0}", this.Hot.TransferError);
                    hot.Append(s);
                }
            }

            // Relocate mode has two layouts chosen by fQuickLocate. The quick layout shows only
            // the destination and a running count of items moved. The full layout shows item,
            // serial, lot and quantity data, then source and destination bins with their storage
            // space.
            if (this.CurrentMode == RF_RELOCATE)
            {
                if (fQuickLocate)
                {
                    if (!string.IsNullOrEmpty(this.Hot.RelocateDestinationCribBin))
                    {
                        s = string.Format("\r\nTo: {0}", this.Hot.RelocateDestinationCribBin);
                        hot.Append(s);
                    }
                    if (this.Hot.RelocateQuickCounter > 0)
                    {
                        s = string.Format("\r\nItems Moved: {0}", this.Hot.RelocateQuickCounter);
                        hot.Append(s);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(this.Hot.ItemID))
                    {
                        s = string.Format("\r\nItem: {0} {1}", this.Hot.ItemID, this.Hot.ItemName);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.Description2) && this.fShowDescription2)
                    {
                        s = string.Format("\r\nDesc2: {0}", this.Hot.Description2);
                        hot.Append(s);
                    }

                    if (!string.IsNullOrEmpty(this.Hot.SerialId))
                    {
                        s = string.Format("\r\nSerial ID: {0}", this.Hot.SerialId);
                        hot.Append(s);
                        if (!string.IsNullOrEmpty(this.Hot.AltSerialId))
                        {
                            s = string.Format("\r\nAlt Serial ID: {0}", this.Hot.AltSerialId);
                            hot.Append(s);
                        }
                        if (!string.IsNullOrEmpty(this.Hot.SerialCertDate))
                        {
                            s = string.Format("\r\n{0}", this.Hot.SerialCertDate);
                            hot.Append(s);
                        }
                        if (!string.IsNullOrEmpty(this.Hot.SerialStatusText))
                        {
                            s = string.Format("\r\nSerial Status: {0}", this.Hot.SerialStatusText);
                            hot.Append(s);
                        }
                        if (!string.IsNullOrEmpty(this.Hot.SerialCheckOutEmployeeName))
                        {
                            s = string.Format("\r\nChecked Out To: {0}", this.Hot.SerialCheckOutEmployeeName);
                            hot.Append(s);
                        }
                        if (this.Hot.ItemType == (int)ItemTypes.Kit)
                        {
                            if (!string.IsNullOrEmpty(this.Hot.SerialAssemblyStatus))
                            {
                                s = string.Format("\r\nAssembly: {0}", this.Hot.SerialAssemblyStatus);
                                hot.Append(s);
                            }
                        }
                        if (this.Hot.SerialHomeCrib == 0)
                        {
                            hot.Append("\r\nNo Serial Home Crib");
                        }
                        else
                        {
                            s = string.Format("\r\nSerial Home Crib: {0}", this.Hot.SerialHomeCrib);
                            hot.Append(s);
                        }
                        if (!string.IsNullOrEmpty(this.Hot.SerialHomeArea))
                        {
                            s = string.Format("\r\nSerial Home Area: {0}", this.Hot.SerialHomeArea);
                            hot.Append(s);
                        }
                        if (this.Hot.SerialReturnOption == ItemSerial.ReturnOptions.None)
                        {
                            hot.Append("\r\nReturn Option: None");
                        }
                        else if (this.Hot.SerialReturnOption == ItemSerial.ReturnOptions.OnlytoHome)
                        {
                            hot.Append("\r\nReturn Option: Only to Home");
                        }
                        else if (this.Hot.SerialReturnOption == ItemSerial.ReturnOptions.TransferHome)
                        {
                            hot.Append("\r\nReturn Option: Transfer Home");
                        }
                        else if (this.Hot.SerialReturnOption == ItemSerial.ReturnOptions.Reassign)
                        {
                            hot.Append("\r\nReturn Option: Reassign Home");
                        }
                        // These two flags are tested independently. If both are true, both the
                        // "Reassign Home Crib" and "Do Not Reassign Home Crib" lines are printed.
                        if (this.Hot.SerialReturnAndAssignOK)
                        {
                            hot.Append("\r\nReassign Home Crib");
                        }
                        if (this.Hot.SerialReturnAndAssignNoThanks)
                        {
                            hot.Append("\r\nDo Not Reassign Home Crib");
                        }
                    }

                    if (this.Hot.ItemTrackLot)
                    {
                        hot.Append("\r\nTrack Lot Numbers");
                    }
                    if (!string.IsNullOrEmpty(this.Hot.LotNumber))
                    {
                        s = string.Format("\r\nLot Number: {0}", this.Hot.LotNumber);
                        hot.Append(s);
                    }
                    if (this.Hot.ItemQuantity > 0)
                    {
                        s = string.Format("\r\nQuantity: {0}", this.Hot.ItemQuantity);
                        hot.Append(s);
                    }

                    if (!string.IsNullOrEmpty(this.Hot.CribBin))
                    {
                        s = string.Format("\r\nFrom {0}", this.Hot.CribBin);
                        hot.Append(s);
                    }
                    // Source space is shown only when positive and fPromptForStorageSpace is on.
                    // The suffix depends on the pending change: used 40 with
                    // RelocateMarkSourceFull and RelocateNewSourceSpace 60 gives "Space Used: 40
                    // (to be 60 FULL)". With only the full mark it gives "(to be FULL)". With only
                    // the new space, "(to be 60)". With neither, no suffix.
                    if (this.Hot.CribBinStorageSpace > 0 && this.fPromptForStorageSpace)
                    {
                        if (this.Hot.RelocateMarkSourceFull && this.Hot.RelocateNewSourceSpace > 0)
                        {
                            s = string.Format("\r\nSpace Used: {0} (to be {1} FULL)", this.Hot.CribBinStorageSpace, this.Hot.RelocateNewSourceSpace);
                        }
                        else if (this.Hot.RelocateMarkSourceFull)
                        {
                            s = string.Format("\r\nSpace Used: {0} (to be FULL)", this.Hot.CribBinStorageSpace);
                        }
                        else if (this.Hot.RelocateNewSourceSpace > 0)
                        {
                            s = string.Format("\r\nSpace Used: {0} (to be {1})", this.Hot.CribBinStorageSpace, this.Hot.RelocateNewSourceSpace);
                        }
                        else
                        {
                            s = string.Format("\r\nSpace Used: {0}", this.Hot.CribBinStorageSpace);
                        }
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.CribBinPrefix))
                    {
                        s = string.Format("\r\nCribBin Prefix {0}", this.Hot.CribBinPrefix);
                        hot.Append(s);
                    }
                    // The extra spaces after "To" are part of the label text. The destination
                    // space and destination crib lines that follow are printed only when their
                    // values are positive.
                    if (!string.IsNullOrEmpty(this.Hot.RelocateDestinationCribBin))
                    {
                        s = string.Format("\r\nTo   {0}", this.Hot.RelocateDestinationCribBin);
                        hot.Append(s);
                    }
                    if (this.Hot.CribBinStorageSpaceDestination > 0 && this.fPromptForStorageSpace)
                    {
                        s = string.Format("\r\nSpace Used: {0}", this.Hot.CribBinStorageSpaceDestination);
                        hot.Append(s);
                    }
                    if (this.Hot.RelocateDestinationCrib > 0)
                    {
                        s = string.Format("\r\nTo  Crib {0}", this.Hot.RelocateDestinationCrib);
                        hot.Append(s);
                    }
                }
            }

            // Transfer mode shows the item and serial, then the destination, storage and prefix,
            // then every transfer and group identifier that is positive, then flags, quantity,
            // origin and final locations, status and error.
            if (this.CurrentMode == RF_TRANSFER)
            {
                // Here the item line carries only the ID. The name comes from TransferItemName on
                // a separate "Name:" line, not from ItemName.
                if (!string.IsNullOrEmpty(this.Hot.ItemID))
                {
                    s = string.Format("\r\nItem: {0}", this.Hot.ItemID);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.Description2) && this.fShowDescription2)
                {
                    s = string.Format("\r\nDesc2: {0}", this.Hot.Description2);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.TransferItemName))
                {
                    s = string.Format("\r\nName: {0}", this.Hot.TransferItemName);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.SerialId))
                {
                    s = string.Format("\r\nSerial ID: {0}", this.Hot.SerialId);
                    hot.Append(s);
                    if (!string.IsNullOrEmpty(this.Hot.AltSerialId))
                    {
                        s = string.Format("\r\nAlt Serial ID: {0}", this.Hot.AltSerialId);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.SerialCertDate))
                    {
                        s = string.Format("\r\n{0}", this.Hot.SerialCertDate);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.SerialStatusText))
                    {
                        s = string.Format("\r\nSerial Status: {0}", this.Hot.SerialStatusText);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.SerialCheckOutEmployeeName))
                    {
                        s = string.Format("\r\nChecked Out To: {0}", this.Hot.SerialCheckOutEmployeeName);
                        hot.Append(s);
                    }
                    if (this.Hot.ItemType == (int)ItemTypes.Kit)
                    {
                        if (!string.IsNullOrEmpty(this.Hot.SerialAssemblyStatus))
                        {
                            s = string.Format("\r\nAssembly: {0}", this.Hot.SerialAssemblyStatus);
                            hot.Append(s);
                        }
                    }
                }
                if (this.Hot.RelocateDestinationCrib > 0)
                {
                    s = string.Format("\r\nMoving To Crib {0}", this.Hot.RelocateDestinationCrib);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.RelocateDestinationCribBin))
                {
                    s = string.Format("\r\nMoving To CribBin {0}", this.Hot.RelocateDestinationCribBin);
                    hot.Append(s);
                }
                if (this.Hot.CribBinStorageSpaceDestination > 0 && this.fPromptForStorageSpace)
                {
                    s = string.Format("\r\nSpace Used: {0}", this.Hot.CribBinStorageSpaceDestination);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.CribBinPrefix))
                {
                    s = string.Format("\r\nCribBin Prefix {0}", this.Hot.CribBinPrefix);
                    hot.Append(s);
                }
                if (this.Hot.TransferID > 0)
                {
                    s = string.Format("\r\nTransfer ID {0}", this.Hot.TransferID);
                    hot.Append(s);
                }
                if (this.Hot.GroupTransferID > 0)
                {
                    s = string.Format("\r\nGroup Transfer ID {0}", this.Hot.GroupTransferID);
                    hot.Append(s);
                }
                if (this.Hot.GroupTransferIDPotential > 0)
                {
                    s = string.Format("\r\nPart of Local Group {0}", this.Hot.GroupTransferIDPotential);
                    hot.Append(s);
                }
                if (this.Hot.SiteTransferID > 0)
                {
                    s = string.Format("\r\nSite Transfer ID {0}", this.Hot.SiteTransferID);
                    hot.Append(s);
                }
                if (this.Hot.SiteGroupTransferID > 0)
                {
                    s = string.Format("\r\nSite Group Transfer ID {0}", this.Hot.SiteGroupTransferID);
                    hot.Append(s);
                }
                // The site notice depends on either site-level identifier being positive and is
                // appended after the individual ID lines. It is added without a leading "\r\n", so
                // it continues the text already on the screen.
                if (this.Hot.SiteTransferID > 0 || this.Hot.SiteGroupTransferID > 0)
                {
                    hot.Append("SITE TO SITE TRANSFER");
                }
                if (this.Hot.TransferPONotReceived)
                {
                    hot.Append("\r\nHAS NOT CLEARED INSPECTION");
                }
                if (this.Hot.ItemTrackLot)
                {
                    hot.Append("\r\nTrack Lot Numbers");
                }
                if (this.Hot.TransferQuantity > 0)
                {
                    s = string.Format("\r\nQuantity {0}", this.Hot.TransferQuantity);
                    hot.Append(s);
                }
                if (this.Hot.TransferCurrentCrib > 0)
                {
                    s = string.Format("\r\nCurrently From Crib {0}", this.Hot.TransferCurrentCrib);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.TransferCribBinFrom))
                {
                    s = string.Format("\r\nOriginally From {0}", this.Hot.TransferCribBinFrom);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.TransferCribBinTo))
                {
                    s = string.Format("\r\nFinal CribBin {0}", this.Hot.TransferCribBinTo);
                    hot.Append(s);
                }
                if (this.Hot.TransferCribTo > 0)
                {
                    s = string.Format("\r\nFinal Crib {0}", this.Hot.TransferCribTo);
                    hot.Append(s);
                }
                // Status is derived from TransferStatus only when a transfer ID exists. Zero gives
                // "Not Initiated", and any other value, negative included, gives "In Transit".
                if (this.Hot.TransferID > 0)
                {
                    if (this.Hot.TransferStatus == 0)
                    {

                        s = string.Format("\r\nStatus {0}", "Not Initiated");
                    }
                    else
                    {
                        s = string.Format("\r\nStatus {0}", "In Transit");
                    }
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.TransferError))
                {
                    s = string.Format("\r\nERROR: {0}", this.Hot.TransferError);
                    hot.Append(s);
                }
            }

            // The direction comes from the sign of AdjustSign: positive prints "Adding", negative
            // prints "Subtracting", and zero prints nothing. Item, lot, bin and quantity follow.
            if (this.CurrentMode == RF_ADJUST)
            {
                if (this.Hot.AdjustSign != 0)
                {
                    if (this.Hot.AdjustSign > 0)
                    {
                        hot.Append("\r\nAdding");
                    }
                    else if (this.Hot.AdjustSign < 0)
                    {
                        hot.Append("\r\nSubtracting");
                    }
                }
                if (!string.IsNullOrEmpty(this.Hot.ItemID))
                {
                    s = string.Format("\r\nItem: {0} {1}", this.Hot.ItemID, this.Hot.ItemName);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.Description2) && this.fShowDescription2)
                {
                    s = string.Format("\r\nDesc2: {0}", this.Hot.Description2);
                    hot.Append(s);
                }
                if (this.Hot.ItemTrackLot)
                {
                    hot.Append("\r\nTrack Lot Numbers");
                }
                if (!string.IsNullOrEmpty(this.Hot.LotNumber))
                {
                    s = string.Format("\r\nLot: {0}", this.Hot.LotNumber);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.CribBin))
                {
                    s = string.Format("\r\nBin: {0}", this.Hot.CribBin);
                    hot.Append(s);
                }
                if (this.Hot.ItemQuantity > 0)
                {
                    s = string.Format("\r\nQuantity {0}", this.Hot.ItemQuantity);
                    hot.Append(s);
                }
            }

            // Transfer-receive mode reports the transfer and purchase-order detail, the item, the
            // quantity and reason, the lot, and the custom inspection field being edited.
            if (this.CurrentMode == RF_TRANSFER_RECEIVE)
            {
                if (this.Hot.TransferID > 0)
                {
                    s = string.Format("\r\nTransfer ID {0}", this.Hot.TransferID);
                    hot.Append(s);
                }
                // TransferPODetailID is preferred. PODetailID is shown under the same label only
                // when the transfer's own detail ID is not positive.
                if (this.Hot.TransferPODetailID > 0)
                {
                    s = string.Format("\r\nPODetail ID {0}", this.Hot.TransferPODetailID);
                    hot.Append(s);
                }
                else if (this.Hot.PODetailID > 0)
                {
                    s = string.Format("\r\nPODetail ID {0}", this.Hot.PODetailID);
                    hot.Append(s);
                }

                if (!string.IsNullOrEmpty(this.Hot.TransferItemNumber))
                {
                    s = string.Format("\r\nItem ID: {0}", this.Hot.TransferItemNumber);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.TransferItemName))
                {
                    s = string.Format("\r\nItem Name: {0}", this.Hot.TransferItemName);
                    hot.Append(s);
                }

                // TransferOverrideQuantity adds a "Quantity Change" notice before the quantity
                // line. The notice is printed even when TransferQuantity is not positive and no
                // quantity follows.
                if (this.Hot.TransferOverrideQuantity)
                {
                    hot.Append("\r\nQuantity Change");
                }

                if (this.Hot.TransferQuantity > 0)
                {
                    s = string.Format("\r\nQuantity {0}", this.Hot.TransferQuantity);
                    hot.Append(s);
                }

                if (!string.IsNullOrEmpty(this.Hot.TransReasonCode))
                {
                    s = string.Format("\r\nReason Code: {0}", this.Hot.TransReasonCode);
                    hot.Append(s);
                }

                if (!string.IsNullOrEmpty(this.Hot.LotNumber))
                {
                    s = string.Format("\r\nLot: {0}", this.Hot.LotNumber);
                    hot.Append(s);
                }

                // Each inspection property is printed on its own line when non-empty. The custom
                // table field line is controlled by the table name, so it is written whenever
                // InspectDataSrcTable is set.
                if (!string.IsNullOrEmpty(this.Hot.InspectColumnLabel))
                {
                    s = string.Format("\r\nCustom Field: {0}", this.Hot.InspectColumnLabel);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.InspectColumnName))
                {
                    s = string.Format("\r\nCustom Name: {0}", this.Hot.InspectColumnName);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.InspectCustomValue))
                {
                    s = string.Format("\r\nCustom Value: {0}", this.Hot.InspectCustomValue);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.InspectNewValue))
                {
                    s = string.Format("\r\nNew Value: {0}", this.Hot.InspectNewValue);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.InspectJoinedTable))
                {
                    s = string.Format("\r\nCustom Joined Table: {0}", this.Hot.InspectJoinedTable);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.InspectDataSrcTable))
                {
                    s = string.Format("\r\nCustom Table: {0}", this.Hot.InspectDataSrcTable);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.InspectDataSrcTable))
                {
                    s = string.Format("\r\nCustom Table Field: {0}", this.Hot.InspectDataSrcField);
                    hot.Append(s);
                }
            }

            // Link mode shows the link ID, up to two full link names from ScrollLink and a
            // readable link type.
            if (this.CurrentMode == RF_LINK)
            {
                if (!string.IsNullOrEmpty(this.Hot.LinkID))
                {
                    s = string.Format("\r\nLink ID {0}", this.Hot.LinkID);
                    hot.Append(s);
                }

                // Each of the first two full link names is erased right after it is copied into s.
                // A name is therefore displayed once per value, and a later DisplayHot call shows
                // it only if other code fills the slot again.
                if (!string.IsNullOrEmpty(this.ScrollLink.TheFullLinkName[0]))
                {
                    s = string.Format("\r\n{0}", this.ScrollLink.TheFullLinkName[0]);
                    this.ScrollLink.TheFullLinkName[0] = string.Empty;
                    hot.Append(s);
                }

                if (!string.IsNullOrEmpty(this.ScrollLink.TheFullLinkName[1]))
                {
                    s = string.Format("\r\n{0}", this.ScrollLink.TheFullLinkName[1]);
                    this.ScrollLink.TheFullLinkName[1] = string.Empty;
                    hot.Append(s);
                }

                // A LinkType of -1 hides the whole line. Otherwise the label is appended first and
                // the switch completes it: Link.types.vendor prints "Supplier", asset prints
                // "Serial Item", and any value without a case prints "Unknown Type".
                if (this.Hot.LinkType != -1)
                {
                    hot.Append("\r\nLink Type: ");
                    switch (this.Hot.LinkType)
                    {
                        case Link.types.inventory:
                            s = "Inventory Item";
                            break;
                        case Link.types.employee:
                            s = "Employee";
                            break;
                        case Link.types.asset:
                            s = "Serial Item";
                            break;
                        case Link.types.cribbin:
                            s = "CribBin";
                            break;
                        case Link.types.vendor:
                            s = "Supplier";
                            break;
                        case Link.types.workorder:
                            s = "Work Order";
                            break;
                        case Link.types.task:
                            s = "Task";
                            break;
                        default:
                            s = "Unknown Type";
                            break;
                    }
                    hot.Append(s);
                }
            }

            // In this mode the WOID field is presented as the service request ID. The asset ID,
            // description and location are nested under a non-zero WOAssetNo, so they stay hidden
            // until an asset number is set.
            if (this.CurrentMode == RF_SERVICE_REQUEST)
            {
                if (!string.IsNullOrEmpty(this.Hot.WOID))
                {
                    s = string.Format("\r\nService Request ID: {0}", this.Hot.WOID);
                    hot.Append(s);
                }
                if (this.Hot.WOAssetNo != 0)
                {
                    s = string.Format("\r\nAsset Number: {0}", this.Hot.WOAssetNo);
                    hot.Append(s);
                    if (!string.IsNullOrEmpty(this.Hot.WOAssetID))
                    {
                        s = string.Format("\r\nAsset ID: {0}", this.Hot.WOAssetID);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.WOAssetDescription))
                    {
                        s = string.Format("\r\nAsset Description: {0}", this.Hot.WOAssetDescription);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.WOAssetLocation))
                    {
                        s = string.Format("\r\nAsset Location: {0}", this.Hot.WOAssetLocation);
                        hot.Append(s);
                    }
                }
            }

            // Work-order tracking shows the target location, employee and craft, the order itself,
            // then task and labor details.
            if (this.CurrentMode == RF_WOTRACK)
            {
                if (!string.IsNullOrEmpty(this.Hot.WOLocationNew))
                {
                    s = string.Format("\r\nTrack To Location: {0} {1}", this.Hot.WOLocationNew, this.Hot.WOLocationDescNew);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.WOEmployeeName))
                {
                    s = string.Format("\r\nEmployee: {0}", this.Hot.WOEmployeeName);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.WOEmployeeCraft))
                {
                    s = string.Format("\r\nCraft: {0}", this.Hot.WOEmployeeCraft);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.WONo) && !string.IsNullOrEmpty(this.Hot.WOID))
                {
                    s = string.Format("\r\nWO: {0} ({1})", this.Hot.WONo, this.Hot.WOID);
                    hot.Append(s);
                }
                else
                {
                    if (!string.IsNullOrEmpty(this.Hot.WONo))
                    {
                        s = string.Format("\r\nWO: {0}", this.Hot.WONo);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.WOID))
                    {
                        s = string.Format("\r\nWO ID: {0}", this.Hot.WOID);
                        hot.Append(s);
                    }
                }
                if (!string.IsNullOrEmpty(this.Hot.WOAssigned))
                {
                    s = string.Format("\r\nWO Assigned: {0}", this.Hot.WOAssigned);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.WOLocationCurrent))
                {
                    s = string.Format("\r\nWO Location: {0}", this.Hot.WOLocationCurrent);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.WOStatus))
                {
                    s = string.Format("\r\nWO Status: {0}", this.Hot.WOStatus);
                    hot.Append(s);
                }
                // TaskNo 5 with WOTaskID "T1" gives "Task: 5 (T1)", and TaskNo 5 alone gives
                // "Task: 5". WOTaskDescription uses the same "Task:" label, so a second Task line
                // may follow.
                if (this.Hot.TaskNo > 0 && !string.IsNullOrEmpty(this.Hot.WOTaskID))
                {
                    s = string.Format("\r\nTask: {0} ({1})", this.Hot.TaskNo, this.Hot.WOTaskID);
                    hot.Append(s);
                }
                else if (this.Hot.TaskNo > 0)
                {
                    s = string.Format("\r\nTask: {0}", this.Hot.TaskNo);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.WOTaskDescription))
                {
                    s = string.Format("\r\nTask: {0}", this.Hot.WOTaskDescription);
                    hot.Append(s);
                }
                // When an associated task number is positive, two lines always follow: task
                // completion and whether labor exists, each in its positive or negative form. Only
                // when there is no associated task does the general-labor flag get a chance to
                // print.
                if (this.Hot.WOTaskNo > 0)
                {
                    s = string.Format("\r\nTask Associated: {0}", this.Hot.WOTaskNo);
                    hot.Append(s);
                    if (this.Hot.WOTaskComplete)
                    {
                        hot.Append("\r\nTask Complete");
                    }
                    else
                    {
                        hot.Append("\r\nTask Not Complete");
                    }
                    if (this.Hot.WOLaborExists)
                    {
                        hot.Append("\r\nLabor Is Recorded");
                    }
                    else
                    {
                        hot.Append("\r\nLabor Is Not Recorded");
                    }
                }
                else if (this.Hot.WOLaborGeneral)
                {
                    hot.Append("\r\nGeneral Labor");
                }
                // Hours are shown only when WOLogLabor is on and the hours are positive. The labor
                // record number is independent and prints whenever it is positive.
                if (this.Hot.WOLogLabor && this.Hot.WOLaborHours > 0)
                {
                    s = string.Format("\r\nLabor Hours: {0}", this.Hot.WOLaborHours);
                    hot.Append(s);
                }
                if (this.Hot.WOLaborNo > 0)
                {
                    s = string.Format("\r\nLabor Record: {0}", this.Hot.WOLaborNo);
                    hot.Append(s);
                }
            }

            // Everything in serial-edit mode is nested under SerialId. With no serial ID set, this
            // mode adds no lines at all, whatever the item or bin fields hold.
            if (this.CurrentMode == RF_SERIAL_EDIT)
            {
                if (!string.IsNullOrEmpty(this.Hot.SerialId))
                {
                    s = string.Format("\r\nSerial ID: {0}", this.Hot.SerialId);
                    hot.Append(s);
                    if (!string.IsNullOrEmpty(this.Hot.AltSerialId))
                    {
                        s = string.Format("\r\nAlt Serial ID: {0}", this.Hot.AltSerialId);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.SerialStatusText))
                    {
                        s = string.Format("\r\nSerial Status: {0}", this.Hot.SerialStatusText);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.SerialCertDate))
                    {
                        s = string.Format("\r\n{0}", this.Hot.SerialCertDate);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.SerialCheckOutEmployeeName))
                    {
                        s = string.Format("\r\nChecked Out To: {0}", this.Hot.SerialCheckOutEmployeeName);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.ItemID))
                    {
                        s = string.Format("\r\nItem: {0} {1}", this.Hot.ItemID, this.Hot.ItemName);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.Description2) && this.fShowDescription2)
                    {
                        s = string.Format("\r\nDesc2: {0}", this.Hot.Description2);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.CribBin))
                    {
                        s = string.Format("\r\nBin: {0}", this.Hot.CribBin);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.TransReasonCode))
                    {
                        s = string.Format("\r\nTrans  Reason Code: {0}", this.Hot.TransReasonCode);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.StatusChangeReasonCode))
                    {
                        s = string.Format("\r\nStatus Reason Code: {0}", this.Hot.StatusChangeReasonCode);
                        hot.Append(s);
                    }
                }
            }

            // The force-order quantity is printed whenever a bin is present, zero included, so a
            // bin with no forced order reads "Current Force Order Quantity: 0". The substitution
            // notice requires ForceOrderAltPrimary.
            if (this.CurrentMode == RF_FORCEORDER)
            {
                if (!string.IsNullOrEmpty(this.Hot.CribBin))
                {
                    s = string.Format("\r\nCribBin: {0}", this.Hot.CribBin);
                    hot.Append(s);

                    s = string.Format("\r\nCurrent Force Order Quantity: {0}", this.Hot.ForceOrderQuantity);
                    hot.Append(s);

                    if (this.Hot.ForceOrderAltPrimary)
                    {
                        s = string.Format("\r\nPrimary CribBin Substituted");
                        hot.Append(s);
                    }
                }
            }

            // Assign mode prints both the current bin and the relocate destination under the same
            // "Assign To" caption.
            if (this.CurrentMode == RF_ASSIGN)
            {
                if (!string.IsNullOrEmpty(this.Hot.ItemID))
                {
                    s = string.Format("\r\nItem: {0} {1}", this.Hot.ItemID, this.Hot.ItemName);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.Description2) && this.fShowDescription2)
                {
                    s = string.Format("\r\nDesc2: {0}", this.Hot.Description2);
                    hot.Append(s);
                }

                if (!string.IsNullOrEmpty(this.Hot.SerialId))
                {
                    s = string.Format("\r\nSerial ID: {0}", this.Hot.SerialId);
                    hot.Append(s);
                    if (!string.IsNullOrEmpty(this.Hot.AltSerialId))
                    {
                        s = string.Format("\r\nAlt Serial ID: {0}", this.Hot.AltSerialId);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.SerialCertDate))
                    {
                        s = string.Format("\r\n{0}", this.Hot.SerialCertDate);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.SerialStatusText))
                    {
                        s = string.Format("\r\nSerial Status: {0}", this.Hot.SerialStatusText);
                        hot.Append(s);
                    }
                    if (this.Hot.SerialHomeCrib == 0)
                    {
                        hot.Append("\r\nNo Serial Home Crib");
                    }
                    else
                    {
                        s = string.Format("\r\nSerial Home Crib: {0}", this.Hot.SerialHomeCrib);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.SerialHomeArea))
                    {
                        s = string.Format("\r\nSerial Home Area: {0}", this.Hot.SerialHomeArea);
                        hot.Append(s);
                    }
                }
                if (this.Hot.ItemTrackLot)
                {
                    hot.Append("\r\nTrack Lot Numbers");
                }
                if (!string.IsNullOrEmpty(this.Hot.CribBin))
                {
                    s = string.Format("\r\nAssign To {0}", this.Hot.CribBin);
                    hot.Append(s);
                }
                // Source space here is shown whenever positive without checking
                // fPromptForStorageSpace. The destination space below requires that option and any
                // non-zero value.
                if (this.Hot.CribBinStorageSpace > 0)
                {
                    s = string.Format("\r\nSpace Used: {0}", this.Hot.CribBinStorageSpace);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.CribBinPrefix))
                {
                    s = string.Format("\r\nCribBin Prefix {0}", this.Hot.CribBinPrefix);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.RelocateDestinationCribBin))
                {
                    s = string.Format("\r\nAssign To {0}", this.Hot.RelocateDestinationCribBin);
                    hot.Append(s);
                }
                if (this.Hot.CribBinStorageSpaceDestination != 0 && this.fPromptForStorageSpace)
                {
                    s = string.Format("\r\nSpace Used: {0}", this.Hot.CribBinStorageSpaceDestination);
                    hot.Append(s);
                }
                if (this.Hot.ItemQuantity != 0)
                {
                    s = string.Format("\r\nQty To Assign: {0}", this.Hot.ItemQuantity);
                    hot.Append(s);
                }
            }

            // fRFIDCountSerial takes precedence over fRFIDCountOneBin. In one-bin counting, the
            // bin and its ItemQuantity as expected quantity appear only once a bin is set.
            if (this.CurrentMode == RF_RFIDTAG)
            {
                if (fRFIDCountSerial)
                {
                    hot.Append("\r\nCounting Serial IDs");
                }
                else if (fRFIDCountOneBin)
                {
                    if (!string.IsNullOrEmpty(this.Hot.CribBin))
                    {
                        s = string.Format("\r\nCounting CribBin: {0}", this.Hot.CribBin);
                        hot.Append(s);
                        s = string.Format("\r\nExpected Quantity: {0}", Hot.ItemQuantity);
                        hot.Append(s);
                    }
                }

                // The tagging-bin line is controlled by RFIDTaggingCribBin. It is tested
                // independently of the counting lines above, so the same bin can be listed twice
                // when both apply.
                if (!string.IsNullOrEmpty(this.Hot.CribBin) && this.Hot.RFIDTaggingCribBin)
                {
                    s = string.Format("\r\nCribBin: {0}", this.Hot.CribBin);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.ItemID))
                {
                    s = string.Format("\r\nItem: {0} {1}", this.Hot.ItemID, this.Hot.ItemName);
                    hot.Append(s);
                }
                if (!string.IsNullOrEmpty(this.Hot.Description2) && this.fShowDescription2)
                {
                    s = string.Format("\r\nDesc2: {0}", this.Hot.Description2);
                    hot.Append(s);
                }
                // LotNumber is shown whenever LotNumberAuto is non-zero, without its own emptiness
                // test, so an empty lot prints "LotNumber: " with nothing after it.
                if (this.Hot.LotNumberAuto != 0)
                {
                    s = string.Format("\r\nLotNumber: {0}", this.Hot.LotNumber);
                    hot.Append(s);
                }

                if (this.Hot.RFIDCountCrib != 0)
                {
                    s = string.Format("\r\nCounting Crib: {0}", this.Hot.RFIDCountCrib);
                    hot.Append(s);
                }
                if (this.Hot.RFIDCountSessionNo != 0)
                {
                    s = string.Format("\r\nPrevious Count Session: {0}", this.Hot.RFIDCountSessionNo);
                    hot.Append(s);
                }
                if (this.Hot.Serialized)
                {
                    s = string.Format("\r\nSerialized Item");
                    hot.Append(s);
                }

                if (!string.IsNullOrEmpty(this.Hot.SerialId))
                {
                    s = string.Format("\r\nSerial ID: {0}", this.Hot.SerialId);
                    hot.Append(s);
                    if (!string.IsNullOrEmpty(this.Hot.AltSerialId))
                    {
                        s = string.Format("\r\nAlt Serial ID: {0}", this.Hot.AltSerialId);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.SerialCertDate))
                    {
                        s = string.Format("\r\n{0}", this.Hot.SerialCertDate);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.SerialStatusText))
                    {
                        s = string.Format("\r\nSerial Status: {0}", this.Hot.SerialStatusText);
                        hot.Append(s);
                    }
                    if (!string.IsNullOrEmpty(this.Hot.SerialCheckOutEmployeeName))
                    {
                        s = string.Format("\r\nChecked Out To: {0}", this.Hot.SerialCheckOutEmployeeName);
                        hot.Append(s);
                    }
                    if (this.Hot.ItemType == (int)ItemTypes.Kit)
                    {
                        if (!string.IsNullOrEmpty(this.Hot.SerialAssemblyStatus))
                        {
                            s = string.Format("\r\nAssembly: {0}", this.Hot.SerialAssemblyStatus);
                            hot.Append(s);
                        }
                    }
                }

                if (!string.IsNullOrEmpty(this.Hot.RFIDTag))
                {
                    s = string.Format("\r\nRFID Tag: {0}", this.Hot.RFIDTag);
                    hot.Append(s);
                }
                // The read count comes from TagMapPerm.Count. One tag gives "1 Tag Read", followed
                // by its display value if RFIDDisplayTagValue is non-empty. Three tags give "3
                // Tags Read" with no individual value.
                int nRFIDCount = 0;
                nRFIDCount = TagMapPerm.Count;
                if (nRFIDCount > 0)
                {
                    if (nRFIDCount == 1)
                    {
                        s = string.Format("\r\n{0} Tag Read", nRFIDCount);
                    }
                    else
                    {
                        s = string.Format("\r\n{0} Tags Read", nRFIDCount);
                    }
                    hot.Append(s);
                    if (nRFIDCount == 1 && !string.IsNullOrEmpty(Hot.RFIDDisplayTagValue))
                    {
                        s = string.Format("\r\nTag: {0}", Hot.RFIDDisplayTagValue);
                        hot.Append(s);
                    }
                }

                // Assigned, reassigned and failed totals each print only when positive and switch
                // to the plural form for any count other than 1. For example, 2 failures give "2
                // Tags Failed".
                if (this.Hot.RFIDTagsAssigned > 0)
                {
                    if (this.Hot.RFIDTagsAssigned == 1)
                    {
                        s = string.Format("\r\n{0} Tag Assigned", this.Hot.RFIDTagsAssigned);
                    }
                    else
                    {
                        s = string.Format("\r\n{0} Tags Assigned", this.Hot.RFIDTagsAssigned);
                    }
                    hot.Append(s);
                }
                if (this.Hot.RFIDTagsReassigned > 0)
                {
                    if (this.Hot.RFIDTagsReassigned == 1)
                    {
                        s = string.Format("\r\n{0} Tag Reassigned", this.Hot.RFIDTagsReassigned);
                    }
                    else
                    {
                        s = string.Format("\r\n{0} Tags Reassigned", this.Hot.RFIDTagsReassigned);
                    }
                    hot.Append(s);
                }
                if (this.Hot.RFIDTagsFailed > 0)
                {
                    if (this.Hot.RFIDTagsFailed == 1)
                    {
                        s = string.Format("\r\n{0} Tag Failed", this.Hot.RFIDTagsFailed);
                    }
                    else
                    {
                        s = string.Format("\r\n{0} Tags Failed", this.Hot.RFIDTagsFailed);
                    }
                    hot.Append(s);
                }
            }

            // The timestamp line closes the text only while LoginID is set. Without a login, the
            // output ends with the last mode line.
            if (!string.IsNullOrEmpty(this.Hot.LoginID))
            {
                string sPrompt;
                DateTime dt = DateTimeHelper.Now;
                // Each part is zero-padded to a fixed width: month, day, hour, minute and second
                // to two digits and the year to four. A month of 3 is shown as "03". The hour is
                // in 24-hour form because DateTime.Hour runs from 0 to 23.
                sPrompt = string.Format("Prompt @ {0:D2}/{1:D2}/{2:D4} {3:D2}:{4:D2}:{5:D2}",
                    dt.Month, dt.Day, dt.Year, dt.Hour, dt.Minute, dt.Second);
                hot.Append("\r\n" + sPrompt);
            }

            // The builder's content becomes the single string the caller displays. None of the
            // appended strings is trimmed or wrapped here, so line width on the device depends
            // entirely on the field values.
            return hot.ToString();
        }

    }
}
