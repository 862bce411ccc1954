using System;
using System.Collections.Generic;
using Csla.WORMapper;

namespace ValviVik.CribMaster.BOL.Managers.Receiving
{
    /// <summary>
    /// Which purchase order lines are to be received: the lines not yet received, of the current
    /// crib unless AllCribs. The filter names the columns of the receive list (ID, PONUMBER,
    /// ITEM, CRIBBIN, CRIB, QUANTITY, RECEIVED).
    /// </summary>
    [Serializable]
    public class ReceiveSelector
    {
        private ReceiveSelector()
        {
        }

        public static ReceiveSelector Create()
        {
            return new ReceiveSelector();
        }

        public bool AllCribs { get; set; }

        public string GetReceiveFilter()
        {
            string filter = "RECEIVED IS NULL";
            if (!AllCribs)
                filter += string.Format(" AND CRIB = {0}", ContextHelper.CurrentCrib);
            return filter;
        }
    }

    /// <summary>One purchase order line to receive: what was ordered and how many come in.</summary>
    [Serializable]
    public class ReceiveOneItem
    {
        internal ReceiveOneItem(object[] row)
        {
            ID = Convert.ToInt32(row[0]);
            PONumber = row[1] == null || row[1] is DBNull ? (int?)null : Convert.ToInt32(row[1]);
            Item = row[2] as string;
            CribBin = row[3] as string;
            Crib = row[4] == null || row[4] is DBNull ? (int?)null : Convert.ToInt32(row[4]);
            Quantity = row[5] == null || row[5] is DBNull ? 0 : Convert.ToInt32(row[5]);
            RecdQuantity = Quantity;
        }

        public int ID { get; private set; }
        public int? PONumber { get; private set; }
        public string Item { get; private set; }
        public string CribBin { get; private set; }
        public int? Crib { get; private set; }
        public int Quantity { get; private set; }
        public int RecdQuantity { get; set; }
    }

    /// <summary>
    /// The purchase order lines (PODETAIL, with the crib of their bin) the filter keeps, by
    /// purchase order and line.
    /// </summary>
    [Serializable]
    public class ReceiveOneItemList : List<ReceiveOneItem>
    {
        public static ReceiveOneItemList GetList(string filter)
        {
            string sql = "SELECT ID, PONUMBER, ITEM, CRIBBIN, CRIB, QUANTITY FROM (SELECT P.ID AS ID, P.PONumber AS PONUMBER, P.Item AS ITEM, P.CribBin AS CRIBBIN, S.Crib AS CRIB, P.Quantity AS QUANTITY, P.Received AS RECEIVED"
                + " FROM PODETAIL P LEFT JOIN STATION S ON S.CribBin = P.CribBin) R"
                + (string.IsNullOrEmpty(filter) ? string.Empty : " WHERE " + filter)
                + " ORDER BY PONUMBER, ID";
            var list = new ReceiveOneItemList();
            foreach (object[] row in SQLDataListParams.Execute(sql))
                list.Add(new ReceiveOneItem(row));
            return list;
        }
    }
}
