/*
 * Generic base for int-keyed, string-valued lists read from SystemValue records, where each
 * subclass picks one category by overriding SVType. The fetch opens the object space for
 * DatabaseKey, builds a query filtered on that SVType and adds every row the reader returns. The
 * constraint on L ties the base to its concrete subclass.
 */
using System;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable()]
    public abstract class SystemValueList<L> : Csla.WORMapper.WORMapperNameValueListBase<int, string, SystemValue, L>
        where L: SystemValueList<L>
    {
        protected abstract int SVType { get; }

        protected override void DataPortal_Fetch(object criteria)
        {
            var os = Cfg.GetObjectSpace(DatabaseKey);
            Criteria crit = new Criteria(this.SVType);
            Wilson.ORMapper.Internals.Parameter[] param = null;
            Wilson.ORMapper.ObjectQuery q = crit.GetParameterizedObjectQuery(out param);
            // The using block disposes the reader after all rows are added, even if Add throws.
            using (var reader = os.GetObjectReader(q, param))
            {
                Add(reader);
            }
        }

		[Serializable()]
        private class Criteria : ObjectQueryCriteria
        {  
            /// <summary>
            /// The {0} placeholder is filled from Parameters, so the type code is passed as a query
            /// parameter, not pasted into the text.
            /// </summary>
            public Criteria(int nSVType)
                : base("SVType={0}", "SVNumber")
            {
                Parameters = new object[] {nSVType};
                
            }


            /// <summary>
            /// The object type represented by this criteria object
            /// </summary>
            public override Type DataObjectType
            {
                get { return typeof(SystemValue); }
            }
        }
    }
}
