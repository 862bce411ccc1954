using System.ComponentModel;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.Util
{
	/// <summary>
	/// Class in which actual components of a kit are merged with expected components of a kit
	/// </summary>
	public class KitComponentMerger : INotifyPropertyChanged
	{
		private string _sourceItemNumber;
		private string _destItemNumber;
		private bool _duplicatesExist;
		private MergedKitComponentOption _mergeOption;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>The kit whose components are merged.</summary>
		public string SourceItemNumber
		{
			get { return _sourceItemNumber; }
			set { _sourceItemNumber = value; OnPropertyChanged("SourceItemNumber"); CheckDuplicates(); }
		}

		/// <summary>The kit the components are merged into.</summary>
		public string DestItemNumber
		{
			get { return _destItemNumber; }
			set { _destItemNumber = value; OnPropertyChanged("DestItemNumber"); CheckDuplicates(); }
		}

		public string SourceDescription1 { get { INVENTRY item = Item(_sourceItemNumber); return item == null ? string.Empty : item.Description1; } }
		public string SourceDescription2 { get { INVENTRY item = Item(_sourceItemNumber); return item == null ? string.Empty : item.Description2; } }
		public string DestDescription1 { get { INVENTRY item = Item(_destItemNumber); return item == null ? string.Empty : item.Description1; } }
		public string DestDescription2 { get { INVENTRY item = Item(_destItemNumber); return item == null ? string.Empty : item.Description2; } }

		public bool CreateXREF { get; set; }
		public bool InactivateSourceItem { get; set; }

		/// <summary>How a component that both kits hold is merged.</summary>
		public MergedKitComponentOption MergeOption
		{
			get { return _mergeOption; }
			set { _mergeOption = value; OnPropertyChanged("MergeOption"); }
		}

		/// <summary>Whether the two kits hold a component of the same item.</summary>
		public bool DuplicatesExist
		{
			get { return _duplicatesExist; }
		}

		private void CheckDuplicates()
		{
			bool duplicates = !string.IsNullOrEmpty(_sourceItemNumber) && !string.IsNullOrEmpty(_destItemNumber) &&
				WORMapperBusinessBase<KIT>.Count("KITNUMBER = {0} AND ITEMNUMBER IN (SELECT ITEMNUMBER FROM KIT WHERE KITNUMBER = {1})", _destItemNumber, _sourceItemNumber) > 0;
			if (duplicates != _duplicatesExist)
			{
				_duplicatesExist = duplicates;
				OnPropertyChanged("DuplicatesExist");
			}
		}

		private static INVENTRY Item(string itemNumber)
		{
			return string.IsNullOrEmpty(itemNumber) ? null : WORMapperBusinessBase<INVENTRY>.Get(itemNumber);
		}

		private void OnPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}

	/// <summary>
	/// The merge choices, numbered as the merge screen's options: no duplicates, add the source
	/// quantity, add it only where the destination lacks quantity, separate items, skip.
	/// </summary>
	public enum MergedKitComponentOption
	{
		NoDuplicates = 0,
		AddToDestKitCompQty = 1,
		AddToDestKitCompQtyIfInsufficient = 2,
		CreateSeparateKitComp = 3,
		Skip = 4,
	}
}
