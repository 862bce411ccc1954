using System;
using System.ComponentModel;
using Csla.WORMapper;

namespace ValviVik.ATR.Data
{
	/// <summary>
	/// Generic Business Object class.
	/// </summary>
	[Serializable]
  public class PersistBase<T> : RetrieveBase<T>, INotifyPropertyChanged, IDataErrorInfo
    where T : PersistBase<T>
	{
    private SchemaCategory _schemaCategory;

    // Track what schema the auto-generated object methods will use for retrieve and persist
    public PersistBase()
    {
      // The parameterless path always selects the ATR schema.
      _schemaCategory = SchemaCategory.ATR;
    }

    public PersistBase(SchemaCategory category)
    {
      _schemaCategory = category;
    }

		/// <summary>
		/// This overload neither sets the schema category nor passes the flag on, so the category
		/// stays at its default.
		/// </summary>
		public PersistBase(bool StartTracking)
		{
		}
	}
}
