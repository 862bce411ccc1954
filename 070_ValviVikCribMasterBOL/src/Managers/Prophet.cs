/*
 * Turns the node lists of an ERP document into database rows, each row written as soon as its node
 * is read. For an advance shipment notice, each node first saves an ASN header and then one detail
 * row per Line child linked to it. For an order response, each Line updates its PODETAIL row by ID
 * in place. Both methods report Success once every node has been processed.
 */
using System;
using System.Globalization;
using System.Xml;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// Documents an ERP interface drops for the agent. An AdvanceShipmentNotice (VendorNumber,
    /// PackingListNumber and Line elements with PODOriginalSeqNo, Quantity, UnitCost, ScanCode)
    /// becomes an ASN with its detail lines, to be received by scan code (AsnManager). An
    /// OrderResponse (Line elements with PODetailID, ConfirmNumber, PromisedDate) confirms PO lines.
    /// </summary>
    public static class Prophet
    {
        public static JobDispensation ProcessAsnList(WxXmlDocument xdoc, XmlNodeList asnList, string fileName)
        {
            // An empty list writes nothing and still returns Success.
            foreach (XmlNode node in asnList)
            {
                ASN asn = WORMapperBusinessBase<ASN>.Create();
                asn.VendorNumber = xdoc.GetStringFromNode(node, "VendorNumber");
                asn.PackingListNumber = xdoc.GetIntFromNode(node, "PackingListNumber");
                // The saved instance returned here supplies the ASNID that each detail line below
                // points to.
                asn = asn.Save();
                foreach (XmlNode line in node.SelectNodes("Line"))
                {
                    ASNDETAIL detail = WORMapperBusinessBase<ASNDETAIL>.Create();
                    detail.ASNID = asn.ASNID;
                    detail.PODOriginalSeqNo = xdoc.GetIntFromNode(line, "PODOriginalSeqNo");
                    detail.Quantity = xdoc.GetIntFromNode(line, "Quantity");
                    decimal cost;
                    // Parsed with the invariant culture, so "12.50" reads as 12.5 on any machine;
                    // a missing or unparseable value leaves UnitCost unset.
                    if (decimal.TryParse(xdoc.GetStringFromNode(line, "UnitCost"), NumberStyles.Number, CultureInfo.InvariantCulture, out cost))
                        detail.UnitCost = cost;
                    detail.ScanCode = xdoc.GetStringFromNode(line, "ScanCode");
                    // Each line starts in AsnManager's open status.
                    detail.CurrentStatus = AsnManager.DetailOpen;
                    detail.Save();
                }
            }
            return JobDispensation.Success;
        }

        public static JobDispensation ProcessOrderResponseList(WxXmlDocument xdoc, XmlNodeList responseList, string fileName)
        {
            foreach (XmlNode node in responseList)
            {
                foreach (XmlNode line in node.SelectNodes("Line"))
                {
                    int id = xdoc.GetIntFromNode(line, "PODetailID");
                    string confirm = xdoc.GetStringFromNode(line, "ConfirmNumber");
                    DateTime promised;
                    // A parseable PromisedDate updates both columns; otherwise only ConfirmNumber
                    // is written, so the row's existing PromisedDate is kept.
                    if (DateTime.TryParse(xdoc.GetStringFromNode(line, "PromisedDate"), CultureInfo.InvariantCulture, DateTimeStyles.None, out promised))
                        SQLCommandParams.Execute("UPDATE PODETAIL SET ConfirmNumber = {0}, PromisedDate = {1} WHERE ID = {2}", "Base", confirm, promised, id);
                    else
                        SQLCommandParams.Execute("UPDATE PODETAIL SET ConfirmNumber = {0} WHERE ID = {1}", "Base", confirm, id);
                }
            }
            return JobDispensation.Success;
        }
    }
}
