/*
 * Defines a grid lookup editor and its repository item that build their drop-down from WxGrid and
 * WxGridView instead of the stock grid and view. Both static constructors call
 * RegisterWxGridLookUpEdit, so the editor name is tied to this class pair once either type is
 * first used. Disposing the item unregisters its WxGridView from GridViewManager.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraGrid.Services;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Data.Filtering;

using Csla.Core;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
	public partial class WxGridHost : DelayedBindingControl, IDataGenerator
	{


	

	}

	[UserRepositoryItem("RegisterWxGridLookUpEdit")]
	public class RepositoryItemWxGridLookUpEdit : RepositoryItemGridLookUpEdit
	{
		/// <summary>
		/// Shared key that links the editor's EditorTypeName to its registration entry.
		/// </summary>
		public const string WxGridLookUpEditName = "WxGridLookUpEdit";
		static RepositoryItemWxGridLookUpEdit() {
			RegisterWxGridLookUpEdit();
		}

		public RepositoryItemWxGridLookUpEdit() {
		}

		protected override void OnLoaded() {
			base.OnLoaded();
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				// The "as" cast returns null for views that are not WxGridView, and those are not
				// unregistered.
				WxGridView view = View as WxGridView;
				if (view != null) {
					GridViewManager.UnregisterGridView(view);
				}
			}
			base.Dispose(disposing);
		}

		public override string EditorTypeName { get { return WxGridLookUpEditName; } }

		public static void RegisterWxGridLookUpEdit() {
			Image img = null;
			EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(WxGridLookUpEditName, typeof(WxGridLookUpEdit), typeof(RepositoryItemWxGridLookUpEdit),
				typeof(DevExpress.XtraEditors.ViewInfo.GridLookUpEditBaseViewInfo),
				new DevExpress.XtraEditors.Drawing.ButtonEditPainter(), true, img));
		}
	

		/// <summary>
		/// Overriding the factories makes the lookup's popup use WxGrid and WxGridView.
		/// </summary>
		protected override DevExpress.XtraGrid.GridControl CreateGrid() {
			return new WxGrid();
		}
		protected override DevExpress.XtraGrid.Views.Grid.GridView CreateViewInstance() {
			return new WxGridView();
		}

		public override void Assign(RepositoryItem item) {
			// Copying settings runs inside an update batch, and the finally block closes the batch
			// even if base.Assign throws.
			BeginUpdate();
			try {
				base.Assign(item);
			}
			finally {
				EndUpdate();
			}
		}

	}

	public class WxGridLookUpEdit : GridLookUpEdit
	{
		static WxGridLookUpEdit() {
			RepositoryItemWxGridLookUpEdit.RegisterWxGridLookUpEdit();
		}

		public WxGridLookUpEdit() {
		}

		public override string EditorTypeName {
			get { return RepositoryItemWxGridLookUpEdit.WxGridLookUpEditName; }
		}

		/// <summary>
		/// Content serialization makes the designer write the nested settings of Properties rather
		/// than a reference to the object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemWxGridLookUpEdit Properties {
			get { return base.Properties as RepositoryItemWxGridLookUpEdit; }
		}
	}
}
