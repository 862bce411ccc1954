/*
 * Adds to ISimpleTransaction a foreign-key setter driven by referential-integrity rules, and the
 * object's Type.
 */
using System;
using System.Collections.Generic;
using Csla.Core;
using Csla.Security;
using Csla.WORMapper.Util;

namespace Csla.WORMapper
{
	public interface ITransactionable : ISimpleTransaction, Csla.Core.ITrackStatus
	{
		void SetForeignKey(List<ReferentialIntegrityRule> rules, object key);
		Type ObjectType { get; }
	}
}
