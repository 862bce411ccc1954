/*
 * Lists the SchemaCategory enum members with int keys. It overrides the per-member description so
 * that each of the six handled categories shows a readable database name instead of its enum name.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;
using Wilson.ORMapper.Internals;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable()]
    public class SchemaCategoryList : Csla.WORMapper.EnumNameValueListBase<SchemaCategory, int, SchemaCategoryList>
    {
        /// <summary>
        /// Maps each handled category to a fixed label. Any enum value without a case falls through
        /// the switch and gets an empty string as its description.
        /// </summary>
        protected override string GetKeyDescription(SchemaCategory key)
        {
            string desc = string.Empty;

            switch (key)
            {
                case SchemaCategory.Base:
                    desc = "Primary CribMaster Database";
                    break;
                case SchemaCategory.CNS:
                    desc = "Common Numbering System Database";
                    break;
                case SchemaCategory.WH:
                    desc = "Data Warehouse Database";
                    break;
                case SchemaCategory.Pending:
                    desc = "Data Manager Database";
                    break;
                case SchemaCategory.WebDshBrd:
                    desc = "Web Dashboard Database";
                    break;
                case SchemaCategory.WebDshBrdExt:
                    desc = "Web Dashboard Database Ext";
                    break;
            }
            return desc;
        }
    }
}
