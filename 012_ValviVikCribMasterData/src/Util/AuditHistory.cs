/*
 * Wraps an audited record and reads its add and update user IDs and dates through the record's
 * indexer, using member names the record itself supplies. Display names for those users are looked
 * up as the "NAME" field of EMPLOYEE and cached next to the UID they were fetched for. A name is
 * fetched again only when the current UID differs from that cached UID.
 */
using System;

using Wilson.ORMapper;

using Csla.WORMapper;
using Csla.Core;

namespace ValviVik.CribMaster.Data.Util
{
/// <summary>
/// Represents an audit history for an Audit object in CribMaster or SO
/// System. Can be used to generated common controls for displaying audit
/// history.
/// </summary>
public class AuditHistory
{
    private IAuditRecordLevelDetail _object;
    private string _addedByName;
    private string _addedByNameUID;
    private string _UpdatedByName;
    private string _UpdatedByNameUID;

    public IAuditRecordLevelDetail Source { get { return _object; } }

    protected AuditHistory() { }
    public AuditHistory(IAuditRecordLevelDetail auditObject) { _object = auditObject; }

    public string AddedBy
    {
        get{ return (string)_object[_object.AddUIDMemberName]; }
    }

    public string UpdatedBy
    {
        get{ return (string)_object[_object.UpdateUIDMemberName]; }
    }

    public DateTime? AddDate
    {
        get { return (DateTime?)_object[_object.AddDateMemberName]; }
    }

    public DateTime? UpdateDate
    {
        get { return (DateTime?)_object[_object.UpdateDateMemberName]; }
    }

    public string AddedByName
    {
        get 
        { 
            // The cached UID starts as null, so the first read fetches the name. If AddedBy is
            // itself null, no lookup happens and null is returned. Example: AddedBy "E1" fetches
            // once; later reads with "E1" reuse the name.
            if (_addedByNameUID!= AddedBy)
            {
                _addedByName = EMPLOYEE.GetField<string>("NAME",AddedBy);
                _addedByNameUID = AddedBy;
            }
            return _addedByName; 
        }
    }

    public string UpdatedByName
    {
        get
        {
            // Same caching as AddedByName, keyed on UpdatedBy.
            if (_UpdatedByNameUID != UpdatedBy)
            {
                _UpdatedByName = EMPLOYEE.GetField<string>("NAME", UpdatedBy);
                _UpdatedByNameUID = UpdatedBy;
            }
            return _UpdatedByName;
        }
    }
}
}
