/*
 * Runs the item-details panel of the issue screen: it styles each tile in the bin grid, swaps the
 * details panel in and out with the active grid, and fills the detail text boxes from the focused
 * row. It also gathers that row's linked files (PDFs and images) and pages through them. The
 * ListByItem setting decides whether rows are Inventry or STATION objects. Opening the panel runs
 * ToggleItemDetails, then UpdateItemDetailFields, SetLinks and LoadLink(0). The image buttons move
 * _currentIdx within _links, and the zoom track bar adds to originalZoomPercent, which LoadLink
 * sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Tile.ViewInfo;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Data;
using DevExpress.XtraGrid.Views.Tile;
using DevExpress.XtraPdfViewer;
using Support = DevExpress.XtraEditors.Controls;
using ATRBOL = ValviVik.ATR.BOL;
using Csla.WORMapper;
using System.Drawing;
using ValviVik.ATR.Controls.Properties;
using CribMasterData = ValviVik.CribMaster.Data;


namespace ValviVik.ATR.Controls
{
	public partial class IssueScreen : DevExpress.XtraEditors.XtraUserControl, IHaveState
	{
        /// <summary>
        /// Runs once per tile; every element position is recomputed from the current settings, so
        /// the tile's stored layout is not relied on.
        /// </summary>
        private void binTile_ItemCustomize(object sender, TileViewItemCustomizeEventArgs e)
        {
            TileViewItem viewItem = e.Item as TileViewItem;

            //Workaround. I was not able to set the settings in the grid component properties.
            // As a consequence I need to use the properties to change different settings.
            viewItem.Elements[0].ImageSize = new Size(binTile.OptionsTiles.ItemSize.Width,
                binTile.OptionsTiles.ItemSize.Height * ATRBOL.Properties.Settings.Default.CardImageSize / 100);

            // With CardImageSize 0 the image height is 0, so the text is pushed 10 pixels down
            // from the top. For any other size the text starts right under the image: a
            // 200-pixel-high tile at 40 percent gives an 80-pixel image and text at y 80.
            int fieldsOffsetPlus = ATRBOL.Properties.Settings.Default.CardImageSize == 0 ? 10 : 0;

            // Elements 2 and 3 share one row at the same y, with their x offsets at 2 and -2.
            viewItem.Elements[2].TextLocation = new Point(2, viewItem.Elements[0].ImageSize.Height + fieldsOffsetPlus);
            viewItem.Elements[3].TextLocation = new Point(-2, viewItem.Elements[0].ImageSize.Height + fieldsOffsetPlus);
            if (!string.IsNullOrEmpty(ATRBOL.Properties.Settings.Default.CardLine1Field1) && !string.IsNullOrEmpty(ATRBOL.Properties.Settings.Default.CardLine1Field2))
            {
                // Only when both card fields are configured is each capped at half the tile width
                // (for example 90 of 180), so the two stay side by side on one row.
                viewItem.Elements[2].MaxWidth = (binTile.OptionsTiles.ItemSize.Width / 2);
                viewItem.Elements[3].MaxWidth = (binTile.OptionsTiles.ItemSize.Width / 2);
            }

            // An empty element hands its anchor to the next one, so the following text moves up
            // into the empty slot. Element 5 is checked before element 6, so two empty slots in a
            // row collapse in turn.
            if (string.IsNullOrEmpty(viewItem.Elements[4].Text))
            {
                viewItem.Elements[5].AnchorElement = viewItem.Elements[4].AnchorElement;
            }
            if (string.IsNullOrEmpty(viewItem.Elements[5].Text))
            {
                viewItem.Elements[6].AnchorElement = viewItem.Elements[5].AnchorElement;
            }

            // A ghost row is greyed with the configured color and disabled. The row is cast to
            // whichever type matches the ListByItem mode.
            if ((!ATRBOL.Properties.Settings.Default.ListByItem && Ghost(CurrentView.GetRow(e.RowHandle) as STATION)) || (ATRBOL.Properties.Settings.Default.ListByItem && Ghost(CurrentView.GetRow(e.RowHandle) as Inventry)))
            {
                viewItem.AppearanceItem.Normal.ForeColor = 
                    Color.FromName(ATRBOL.Properties.Settings.Default.ItemGhostColor);
                viewItem.Enabled = false;
            }   
        }
		private void buttonCloseDetails_Click(object sender, EventArgs e)
		{
			// Zoom is reset before hiding, so the next image opens without the old track bar
			// offset.
			zoomTrackBarControl1.Value = 0;
			ToggleItemDetails(false);
		}

		/// <summary>
		/// The details panel and the active grid (item grid or station grid) are never visible
		/// together. Fields are refreshed only when the panel opens.
		/// </summary>
		private void ToggleItemDetails(bool show = true)
		{
			layoutControlItemDetails.Visibility = show ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			if (ATRBOL.Properties.Settings.Default.ListByItem)
			{
				itemGridLayoutItem.Visibility = layoutControlItemDetails.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
			}
			else
			{
				stationGridLayoutItem.Visibility = layoutControlItemDetails.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
			}
			if (layoutControlItemDetails.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always)
			{
				UpdateItemDetailFields();
			}
			// layoutControlItemToken is null-checked and, when present, follows the grid's
			// visibility.
			if (layoutControlItemToken != null)
			{
				layoutControlItemToken.Visibility = layoutControlItemDetails.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
			}
		}

		private void zoomTrackBarControl1_EditValueChanged(object sender, EventArgs e)
		{
			// Each track bar step adds 10 percent to the fitted zoom. With a fitted zoom of 45 and
			// a value of 3, the zoom is 75.
			pictureEdit1.Properties.ZoomPercent = originalZoomPercent + (zoomTrackBarControl1.Value * 10);
		}

		private void UpdateItemDetailFields()
		{
			List<string> links = new List<string>();
			zoomTrackBarControl1.Value = 0;
			// Only one of station and item is filled, depending on the mode. If no row is focused,
			// both are null and itemNumber becomes empty.
			STATION station = ATRBOL.Properties.Settings.Default.ListByItem ? null : CurrentView.GetRow(CurrentView.FocusedRowHandle) as STATION;
			Inventry item = ATRBOL.Properties.Settings.Default.ListByItem ? CurrentView.GetRow(CurrentView.FocusedRowHandle) as Inventry : null;
			string itemNumber = station != null ? station.Item : (item != null ? item.ItemNumber : String.Empty);
			string cribBin = station != null ? station.CribBin : String.Empty;

			// The crib bin, primary bin and alternate bin description fields apply only to station
			// rows, so they are hidden in item mode.
			layoutControlItemCribBin.Visibility = ATRBOL.Properties.Settings.Default.ListByItem ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always; ;
			layoutControlItemPrimaryBin.Visibility = ATRBOL.Properties.Settings.Default.ListByItem ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always; ;
			layoutControlItemAltBinDescription.Visibility = ATRBOL.Properties.Settings.Default.ListByItem ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always; ;

			pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
			pictureEdit1.Image = Resources.cm_logo;
			txtItemNumber.Text = itemNumber;
			txtCribBin.Text = cribBin;
			if (ATRBOL.Properties.Settings.Default.ListByItem)
			{
				// In item mode, any bin comment is added after the item's own comments. In station
				// mode (below), a bin comment replaces the station comment.
				txtComments.Text = $"{item.Comments} {(_itemBinComments != null && _itemBinComments.ContainsKey(itemNumber) ? _itemBinComments[itemNumber] : string.Empty)}";
				txtDefaultIssueQty.Text = $"{(item.DefaultQty ?? 0).ToString()}";
				txtManufacturer.Text = item.Manufacturer;
				txtMfrNumber.Text = item.MfrNumber;
				txtQuantity.Text = $"{(item.QuantityString)}";
				// Description 2 is added after " / " only when it is present, for example "Drill /
				// 6mm"; otherwise Description 1 is shown alone.
				txtDescription.Text = $"{item.Description1}{(string.IsNullOrEmpty(item.Description2) ? "" : " / " + item.Description2)}";
			}
			else
			{
				txtComments.Text = _itemBinComments != null && _itemBinComments.ContainsKey(itemNumber) ? _itemBinComments[itemNumber] : station.Comments;
				txtDefaultIssueQty.Text = $"{station.DefaultQty ?? 0}";
				txtManufacturer.Text = station.Manufacturer;
				txtMfrNumber.Text = station.MfrNumber;
				txtQuantity.Text = $"{(station.PackageQuantityString)}";
				txtDescription.Text = $"{station.Description1}{(string.IsNullOrEmpty(station.Description2) ? string.Empty : " / " + station.Description2)}";
				// If no primary crib bin is set, the row's own crib bin is shown instead.
				txtPrimaryBin.Text = string.IsNullOrEmpty(station.PrimaryCribBin) ? station.CribBin : station.PrimaryCribBin;
				txtAltBinDesc.Text = station.AltBinDescription;
			}
			txtAltDescription.Text = AltDescriptionHelper.GetPreferredDescription(_allItems, itemNumber);
			// If the item is not in _allItems, the group box is cleared to null.
			txtGroup.Text = _allItems.ContainsKey(itemNumber) ? _allItems[itemNumber].ItemClassDescription : null;

			// Station files are added first, so the bin's own attachment is the first one shown,
			// at index 0.
			if (!string.IsNullOrEmpty(cribBin))
			{
				links.AddRange(ATRLiteManager.Global.GetLinkedFiles(cribBin, CribMasterData.LinkedFiles.TableTypes.STATION));
			}
			if (!string.IsNullOrEmpty(itemNumber))
			{
				// In station mode the item is read by its number so that its ItemType can be
				// checked.
				if (item == null)
				{
					item = Inventry.Get(itemNumber);
				}
				if (item != null)
				{
					// For ItemType 4, the item adds its first linked file and then one file per
					// KIT row whose kit number matches. Each one that has no file gets
					// defaultImageFile instead, so every component keeps a slot. Three components
					// with no files give four placeholder entries.
					if (item.ItemType == 4)
					{
						var images = ATRLiteManager.Global.GetLinkedFiles(item.ItemNumber, CribMasterData.LinkedFiles.TableTypes.ITEM).FirstOrDefault();
						if (!string.IsNullOrEmpty(images))
						{
							links.Add(images);
						}
						else
						{
							links.Add(defaultImageFile);
						}
						var kitComponents = new List<CribMasterData.KIT>(CribMasterData.KIT.GetReadOnlyList(@"KITNUMBER = {0}", @"ITEMNUMBER", itemNumber));
						foreach (var item2 in kitComponents)
						{
							var attachment = ATRLiteManager.Global.GetLinkedFiles(item2.ItemNumber, CribMasterData.LinkedFiles.TableTypes.ITEM).FirstOrDefault();
							if (!string.IsNullOrEmpty(attachment))
							{
								links.Add(attachment);
							}
							else
							{
								links.Add(defaultImageFile);
							}
						}
					}
					else
					{
						// Other item types add all of their linked files, in the order returned.
						links.AddRange(ATRLiteManager.Global.GetLinkedFiles(itemNumber, CribMasterData.LinkedFiles.TableTypes.ITEM));
					}
				}
				else
				{
					links.AddRange(ATRLiteManager.Global.GetLinkedFiles(itemNumber, CribMasterData.LinkedFiles.TableTypes.ITEM));
                }
			}
            // Replaces the viewer's list and shows its first entry.
            SetLinks(links);
		}

        /// <summary>
        /// A null argument leaves _links and the current display unchanged. Otherwise the sequence
        /// is copied into a new list and entry 0 is loaded.
        /// </summary>
        public void SetLinks(IEnumerable<string> links)
		{                
			if (links != null)
			{
				_links = new List<string>(links);
				LoadLink(0);
			}

		}

		/// <summary>
		/// Loads a link into the image display viewer
		/// </summary>
		/// <param name="idx">
		/// index into _links of the image we are trying to load
		/// </param>
		private void LoadLink(int idx)
		{
			zoomTrackBarControl1.Value = 0;
			// Both navigation buttons are hidden until the list is known to hold more than one
			// entry.
			layoutControlItemPreviousImage.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			layoutControlItemNextImage.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

			// bounds checking done here for convenience since 
			// the buttons and getting link from the array
			// are done right after this function call
			if (idx >= _links.Count)
			{
				// With an empty list, idx becomes -1, but the count check below then skips the
				// rest, leaving the display and _currentIdx as they were.
				idx = _links.Count - 1;
			}
			else if (idx < 0)
			{
				idx = 0;
			}

			if (_links != null && _links.Count > 0)
			{
				if (_links.Count > 1)
				{
					layoutControlItemPreviousImage.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
					layoutControlItemNextImage.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
				}

				string link = _links[idx];

				// link is pdf
				if (!string.IsNullOrEmpty(link) && link.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
				{
					layoutControlItemPDFViewer.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
					layoutControlItemPicture.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
					layoutControlItemZoomTrackBar.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
					pdfViewer1.LoadDocument(link);
				}
				// otherise it's an image, we are trying to load into the picture edit item
				else if (ATRLiteManager.Global.IsSupportedImage(link))
				{
					layoutControlItemPDFViewer.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
					layoutControlItemPicture.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
					layoutControlItemZoomTrackBar.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
					// The placeholder path shows the built-in logo instead of reading a file from
					// disk.
					if (link.Equals(defaultImageFile))
					{
						pictureEdit1.Image = Resources.cm_logo;
					}
					else
					{
						pictureEdit1.Image = Image.FromFile(link);
					}
					// The picture is set to 100 percent and refreshed first, so the view info
					// reports bounds for this image before the ratios are read.
					pictureEdit1.Properties.ShowScrollBars = true;
					pictureEdit1.Properties.ZoomPercent = 100;
					pictureEdit1.Refresh();
					// The ratios start at 1 and are replaced only when the source bounds are
					// positive, which keeps the zoom at 100 percent when the bounds are empty.
					float aspectRatioWidth = 1;
					float aspectRatioHeight = 1;
					var pv = pictureEdit1.GetViewInfo() as DevExpress.XtraEditors.ViewInfo.PictureEditViewInfo;
					if (pictureEdit1.Image != null)
					{
						if (pv.PictureSourceBounds.Width > 0) {
							aspectRatioWidth = pv.PictureScreenBounds.Width / pictureEdit1.Image.Width;
						}

					}

					if (pictureEdit1.Image != null)
					{

						if (pv.PictureSourceBounds.Height > 0) {
							aspectRatioHeight = pv.PictureScreenBounds.Height / pictureEdit1.Image.Height;
						}
					}

					// The smaller of the two screen-to-image ratios is used so that both
					// dimensions fit. The result is stored as the base that the track bar adds to.
					originalZoomPercent = pictureEdit1.Properties.ZoomPercent = 100 * (aspectRatioWidth < aspectRatioHeight ? aspectRatioWidth : aspectRatioHeight);
					// Clip mode is set after the fitted zoom is applied, so that ZoomPercent, not
					// auto-fit, controls the size from here on.
					pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Clip;
				}
				// else nothing
				_currentIdx = idx;
				// The buttons mark the ends of the list: with three links at index 2, Next is
				// disabled; at index 0, Previous is disabled.
				nextImageButton.Enabled = _currentIdx + 1 != _links.Count;
				previousImageButton.Enabled = _currentIdx != 0;                
			}
		}

		private void buttonPreviousRecord_Click(object sender, EventArgs e)
		{
			// The view moves its focused row first, so ClickTile and the refresh both work on the
			// new row.
			CurrentView.MovePrev();
			ClickTile();
			UpdateItemDetailFields();
		}

		private void buttonNextRecord_Click(object sender, EventArgs e)
		{
			CurrentView.MoveNext();
			ClickTile();
			UpdateItemDetailFields();
		}

		/// <summary>
		/// Instruct the viewier to show the previous item image
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void previousImageButton_Click(object sender, EventArgs e)
		{
			// The pre-decrement changes _currentIdx before the call. LoadLink then clamps the
			// index and stores it back.
			LoadLink(--_currentIdx);
		}

		/// <summary>
		/// Instruct the viewer to show the next image
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void nextImageButton_Click(object sender, EventArgs e)
		{
			// The pre-increment works the same way; LoadLink clamps any index past the end to the
			// last entry.
			LoadLink(++_currentIdx);
		}

		protected override void Dispose(bool disposing)
		{
			// The component container is disposed only on an explicit dispose, not during
			// finalization.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
