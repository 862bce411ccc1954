/*
 * Debug access to the edit level, its output, and parent-child level agreement.
 */
using Csla.Core;

namespace Csla.WORMapper
{
   public interface IDebuggable
   {
      int DebugGetEditLevel { get; }
      void DebugOutputEditLevel();
      bool DebugParentEditLevelMatchesChildren();
	}
}
