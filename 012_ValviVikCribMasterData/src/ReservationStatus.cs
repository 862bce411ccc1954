/*
 * Represents one reservation status code and its description as a persisted lookup object. It
 * converts to a byte-to-string name-value pair for lists. The Statuses enum and the byte constants
 * name the codes in code, and several names are aliases for the same value. The class registers an
 * enforced referential-integrity rule naming Reservation and ReservationStatus. The mapper reads
 * and writes both fields through the member-name indexer, and the code serves as both the primary
 * key and the sort order.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Serialization;
using Csla.WORMapper;
using Csla.WORMapper.Util;

namespace ValviVik.CribMaster.Data
{
    [Serializable]
    [DataObject(true)]
    public class ReservationStatus :
        PersistBase<ReservationStatus>,
        INameValueBase<byte, string>,
        Wilson.ORMapper.IObjectHelper,
        IComparable<ReservationStatus>
    {

        /// <summary>
        /// The key is the status byte and the value is the description, so a status whose
        /// description was never loaded yields a null value.
        /// </summary>
        public NameValueListBase<byte, string>.NameValuePair ToNameValuePair()
        {
            return new NameValueListBase<byte, string>.NameValuePair(_reservationStatusMember, _reservationStatusDesc);
        }

        /// <summary>
        /// The byte backing lets values cast straight to ReservationStatusMember and to
        /// ReservationHistory.ReservationStatusNo. Because names share values, Enum.ToString on 1
        /// may give Approved, Reserved or Exported, so compare numbers, not names.
        /// </summary>
        public enum Statuses : byte
        {
            Open = 0,
            Approved = 1,
            Partial = 2,
            Closed = 3,
            Rejected = 4,
            Deferred = 5,
            Expired = 6,
            /// <summary>
            /// Filling is 2, the same value as Partial.
            /// </summary>
            Filling = Partial,
            // the names the handheld server uses: a reservation not yet (or already) approved
            Tentative = Open,
            NotExported = Open,
            Reserved = Approved,
            Exported = Approved,
        }

        /// <summary>
        /// These constants let callers compare against stored byte codes without casting the enum.
        /// </summary>
        public const byte Closed = (byte)Statuses.Closed;
        // the agent's names: Open is not yet approved, New is approved and waiting, Expired is past its date
        public const byte Open = (byte)Statuses.Open;
        /// <summary>
        /// New is 1, the same as Approved; there is no constant for Rejected (4) or Deferred (5).
        /// </summary>
        public const byte New = (byte)Statuses.Approved;
        public const byte Partial = (byte)Statuses.Partial;
        public const byte Expired = (byte)Statuses.Expired;


        /// <summary>
        /// The rule is static, so it is the same for every instance; the override below only
        /// forwards here.
        /// </summary>
        private static void AddClassReferentialIntegrityRules()
        {
            IMPLEMENT_RELATEDTABLEEX("Reservation", "ReservationStatus", Csla.WORMapper.Util.IntegrityRule.Enforce);
        }

        protected override void AddReferentialIntegrityRules()
        {
            AddClassReferentialIntegrityRules();
        }


        /// <summary>
        /// DataObjectField marks this as the primary key but not an identity column.
        /// </summary>
        private byte _reservationStatusMember;
        [DataObjectField(true, false)]
        [ReadOnly(true)]
        public byte ReservationStatusMember
        {
            get { return _reservationStatusMember; }
            internal set {
                if (_reservationStatusMember != value)
                {
                    OnPropertyChanging("ReservationStatusMember", _reservationStatusMember, "_reservationStatusMember");
                    _reservationStatusMember = value;
                    OnPropertyChanged("ReservationStatusMember");
                }
            }
        }

        private string _reservationStatusDesc;
        [ReadOnly(true)]
        public string ReservationStatusDesc
        {
            get { return _reservationStatusDesc; }
            internal set {
                if (_reservationStatusDesc != value)
                {
                    OnPropertyChanging("ReservationStatusDesc", _reservationStatusDesc, "_reservationStatusDesc");
                    _reservationStatusDesc = value;
                    OnPropertyChanged("ReservationStatusDesc");
                }
            }
        }



        /// <summary>
        /// With only a protected constructor, code outside the class hierarchy cannot create an
        /// instance with new.
        /// </summary>
        protected ReservationStatus()
        {
        }

        public override object GetPrimaryKeyValue()
        {
            return _reservationStatusMember;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_reservationStatusMember";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_reservationStatusMember": return _reservationStatusMember;
                    case "_reservationStatusDesc": return _reservationStatusDesc;

                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // During load, a null is skipped, so a null code leaves 0. Outside loading, null
                // for the byte key throws on unboxing, while the description accepts null.
                if (value == null && IsLoading)
                    return;
                switch (memberName)
                {
                    case "_reservationStatusMember": _reservationStatusMember = (byte)value; break;
                    case "_reservationStatusDesc": _reservationStatusDesc = (string)value; break;

                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        #region IComparable<ReservationStatus> Members

        public int CompareTo(ReservationStatus other)
        {
            // Statuses sort by code, so Open (0) comes before Approved (1), which comes before
            // Expired (6).
            if (_reservationStatusMember == other._reservationStatusMember)
                return 0;
            else if (_reservationStatusMember > other._reservationStatusMember)
                return 1;
            else
                return -1;
        }

        #endregion
    }
}
