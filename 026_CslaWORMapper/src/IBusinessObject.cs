/*
 * Merges the CSLA editable, undo and status-tracking contracts with ISyncEditLevel, and adds
 * access to broken rules.
 */
using Csla;
using Csla.Core;
using Csla.Validation;
using Wilson.ORMapper;

using Csla.WORMapper.Util;

namespace Csla.WORMapper
{
   public interface IBusinessObject : Csla.Core.IEditableBusinessObject, Csla.Core.IBusinessObject, Csla.Core.ISupportUndo, Csla.Core.IUndoableObject, Csla.Core.ITrackStatus, ISyncEditLevel
   {
      BrokenRulesCollection BrokenRulesCollection { get; }
   }
}
