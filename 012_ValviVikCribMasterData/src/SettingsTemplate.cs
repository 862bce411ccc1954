/*
 * Represents a settings option template keyed by an integer number, with an id, description,
 * comments and an optional inactive flag. Its OptionValueList is loaded on first read using the
 * template number and then kept in the managed fields. Through ISettingsTemplate it exposes that
 * number read-only and attaches ATRSettings by copying the number onto them. Related-table rules
 * govern ATRSettings, SiteProfile and Crib rows that reference the template, and setters notify
 * only on real changes, using field names shared with the IObjectHelper indexer and
 * GetPrimaryKeyMember.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Csla;
using Csla.Serialization;
using Wilson.ORMapper;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Options;

namespace ValviVik.CribMaster.Data
{
    [Serializable]
    [DisplayName("ATR Option Template")]
    [System.ComponentModel.DataObject(true)]
    public class SettingsTemplate : PersistBase<SettingsTemplate>, ISettingsTemplate, IObjectHelper, IComparable<SettingsTemplate>
    {
        #region Dependency Objects
        /// <summary>
        /// Managed property that holds the list once loaded; its absence from the field manager is
        /// what triggers loading.
        /// </summary>
        private static PropertyInfo<OptionValueList> OptionValueListProperty =
            RegisterProperty(new PropertyInfo<OptionValueList>("OptionValueList"));

        public OptionValueList OptionValueList
        {
            get
            {
                // If we don't have a child, lazy load one:
                if (!FieldManager.FieldExists(OptionValueListProperty))
                {
                    // Loads with whatever SettingsTemplateNo holds at that moment and caches the
                    // result, so a first read on a new template numbered 0 keeps that list even
                    // after the number changes.
                    OptionValueList DependentObject = OptionValueList.GetOptionListForTemplate(this.SettingsTemplateNo);
                    LoadProperty(OptionValueListProperty, DependentObject);
                }
                // Later reads skip the load and return the cached list.
                return GetProperty(OptionValueListProperty);
            }
        }

        #endregion
        
        #region Per Instance Extension Methods
        /// <summary>
        /// Delegates straight to base.Update with the same transaction and adds no steps of its
        /// own.
        /// </summary>
        public override void Update(TransactionContext transaction)
        {
            base.Update(transaction);
        }

        #endregion

        #region Factory Methods
        #endregion

        #region Private Members
        private Int32 _settingsTemplateNo;
        private String _templateID;
        private String _templateDescription;
        private String _templateComments;
        private Boolean? _templateInactive;
        #endregion

        #region Relationship Rules

        #region Class


        /// <summary>
        /// Each call pairs a table with its column holding this template's number and the
        /// IntegrityRule for it; ATRSettings gets Restrict, while the other two get Cascade.
        /// </summary>
        private static void AddClassReferentialIntegrityRules()
        {
            //ATRSettings Restrict Deletes
            IMPLEMENT_RELATEDTABLEEX("ATRSettings", "SettingsTemplateNo", IntegrityRule.Restrict);
            //SiteProfile Cascade Delete
            IMPLEMENT_RELATEDTABLEEX("SiteProfile", "SiteSettingsTemplateNo", IntegrityRule.Cascade);
            //Crib Cascade Delete
            IMPLEMENT_RELATEDTABLEEX("Crib", "CribSettingsTemplateNo", IntegrityRule.Cascade);
        }


        #endregion

        protected override void AddReferentialIntegrityRules()
        {
            AddClassReferentialIntegrityRules();
        }


        #region Instance

        #endregion


        #endregion

        #region ISettingsTemplate

        //For SettingsTemplate objects, the primary key is the settings template no.
        int? ISettingsTemplate.SettingsTemplateNo
        {
            get
            {
                // Widened from Int32, so this accessor never yields null.
                return SettingsTemplateNo;
            }
            set
            {
                // The number is read-only through the interface, and any assignment throws.
                throw new NotSupportedException();
            }
        }

        void ISettingsTemplate.AttachOption(ATRSettings value)
        {
            // Copies the number as it is now, so an option attached before the template has its
            // number receives the old value.
            value.SettingsTemplateNo = this.SettingsTemplateNo;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Key and identity column, read-only in bindings and settable only within the assembly.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        [System.ComponentModel.ReadOnly(true)]
        [DisplayColumn("No.", 4)]
        public Int32 SettingsTemplateNo
        {
            get
            {
                return _settingsTemplateNo;
            }
            internal set
            {
                if (_settingsTemplateNo != value)
                {
                    OnPropertyChanging("SettingsTemplateNo", _settingsTemplateNo, "_settingsTemplateNo");
                    _settingsTemplateNo = value;
                    OnPropertyChanged("SettingsTemplateNo");
                }
            }
        }
        [DisplayColumn("Template ID", 0)]
        public String TemplateID
        {
            get
            {
                return _templateID;
            }
            set
            {
                if (_templateID != value)
                {
                    OnPropertyChanging("TemplateID", _templateID, "_templateID");
                    _templateID = value;
                    OnPropertyChanged("TemplateID");
                }
            }
        }
        [DisplayColumn("Description", 1)]
        public String TemplateDescription
        {
            get
            {
                return _templateDescription;
            }
            set
            {
                if (_templateDescription != value)
                {
                    OnPropertyChanging("TemplateDescription", _templateDescription, "_templateDescription");
                    _templateDescription = value;
                    OnPropertyChanged("TemplateDescription");
                }
            }
        }
        [DisplayColumn("Comments", 2)]
        public String TemplateComments
        {
            get
            {
                return _templateComments;
            }
            set
            {
                if (_templateComments != value)
                {
                    OnPropertyChanging("TemplateComments", _templateComments, "_templateComments");
                    _templateComments = value;
                    OnPropertyChanged("TemplateComments");
                }
            }
        }
        [DisplayColumn("Inactive", 3)]
        public Boolean? TemplateInactive
        {
            get
            {
                return _templateInactive;
            }
            set
            {
                // Lifted comparison on Boolean?, so moving between null and a value counts as a
                // change and notifies, e.g. null to false or true to null.
                if (_templateInactive != value)
                {
                    OnPropertyChanging("TemplateInactive", _templateInactive, "_templateInactive");
                    _templateInactive = value;
                    OnPropertyChanged("TemplateInactive");
                }
            }
        }
        #endregion

        #region Maintenance

        /// <summary>
        /// Parameterless and protected; callers outside the hierarchy use the startTracking
        /// overload.
        /// </summary>
        protected SettingsTemplate()
        {
        }

        public SettingsTemplate(Boolean startTracking)
            : base(startTracking)
        {
        }

        public override object GetPrimaryKeyValue()
        {
            return _settingsTemplateNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_settingsTemplateNo";
        }


        #endregion

        #region IObjectHelper Members

        /// <summary>
        /// Name-based raw field access for the five columns; the option list has no case, and any
        /// other name throws.
        /// </summary>
        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    
                    case "_settingsTemplateNo":
                        return _settingsTemplateNo;
                    
                    case "_templateID":
                        return _templateID;
                    
                    case "_templateDescription":
                        return _templateDescription;
                    
                    case "_templateComments":
                        return _templateComments;
                    
                    case "_templateInactive":
                        return _templateInactive;
                    
                    default:
                        throw new Exception(String.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));

                }
            }
            set
            {
			
                // If value is null, and we are being loaded the most likely cause
                //      is C#/VB nullable to non-nullable.  In this case, ignore
                //      the value and let the C#/VB handle the default.
                if (value == null && IsLoading) return;
                // Outside loading, a null is stored for the strings and _templateInactive but
                // fails the unboxing for _settingsTemplateNo.
                switch (memberName)
                {
                    
                    case "_settingsTemplateNo":
                        _settingsTemplateNo = (Int32) value;
                        break;
                    
                    case "_templateID":
                        _templateID = (String) value;
                        break;
                    
                    case "_templateDescription":
                        _templateDescription = (String) value;
                        break;
                    
                    case "_templateComments":
                        _templateComments = (String) value;
                        break;
                    
                    case "_templateInactive":
                        // The cast to Boolean? lets a null column value be stored.
                        _templateInactive = (Boolean?) value;
                        break;
                    
                    default:
                        throw new Exception(String.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        
        /// <summary>
        /// Numeric order on SettingsTemplateNo, e.g. 3 against 7 gives -1; other must be non-null.
        /// </summary>
        public int CompareTo(SettingsTemplate other)
        {
            if (_settingsTemplateNo == other._settingsTemplateNo)
                return 0;
            else if (_settingsTemplateNo > other._settingsTemplateNo)
                return 1;
            else
                return -1;
        }
       

        #endregion
    }
}
