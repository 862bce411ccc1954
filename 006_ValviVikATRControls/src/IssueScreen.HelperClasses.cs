/*
 * Holds helper types and static settings for the issue screen: layout and default-image file
 * names, a card model that summarizes the screen's items by class, a view-sequence record that
 * steps through a list of buttons in a loop, a comparer for stations, and card-grid limits.
 * ItemClassCardList builds its cards from the screen's _allItems and GetImage. ViewSequenceInfo
 * equality rests only on ButtonId, which is what lets List.IndexOf find the current entry when
 * stepping to the next one.
 */
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Layout.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraPdfViewer;
using log4net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using ValviVik.ATR.Controls.Properties;
using ValviVik.ATR.Data;
using DevExpress.Skins;
using Newtonsoft.Json;
using System.Windows.Forms;

namespace ValviVik.ATR.Controls {
    public partial class IssueScreen : XtraUserControl, IHaveState, IHandleBarcodes, ISearchBar {
        internal static readonly string layoutFile = "IssueScreenLayout.xml";
        internal static readonly string itemLayoutFile = "ItemIssueLayout.xml";
        internal static readonly string defaultImageFile = "Resources.cm_logo.png";
        /// <summary>
        /// Static, so one list is shared by every IssueScreen instance.
        /// </summary>
        static List<string> _barCodesWeWant = new List<string>();
        public class ItemClassCard {
            /// <summary>
            /// Private, so cards can only be made by code inside this class, such as the nested
            /// ItemClassCardList.
            /// </summary>
            private ItemClassCard() {
            }

            public string ItemClassDesc { get; set; }
            public Image Image { get; set; }
            public int NumberOfItems { get; set; }

            public class ItemClassCardList : Collection<ItemClassCard> {
                public ItemClassCardList(IssueScreen screen) {
                    // One card per distinct ItemClassDescription; a null or empty description
                    // becomes the "N/A" card.
                    var list = from inv in screen._allItems.Values
                               group inv by inv.ItemClassDescription;
                    foreach (var invgroup in list) {
                        // The query is lazy, so FirstOrDefault stops calling GetImage at the first
                        // item whose image is not FillerImage.
                        var img = (from a in (from inv in invgroup
                                              select new { inv, im = screen.GetImage(inv) })
                                   where a.im != FillerImage
                                   select a.im).FirstOrDefault();
                        // A group where no item has a real image still gets FillerImage.
                        if (img == null)
                            img = FillerImage;
                        var x = new ItemClassCard() { Image = img, ItemClassDesc = string.IsNullOrEmpty(invgroup.Key) ? "N/A" : invgroup.Key, NumberOfItems = invgroup.Count() };
                        this.Add(x);
                    }
                }
            }
        }

        internal class ViewSequenceInfo {
            public string ButtonId { get; set; }
            public bool HasViewMode { get; set; }
            public DevExpress.XtraGrid.Views.Layout.LayoutViewMode ViewMode { get; set; }
            public string SearchTerm { get; set; }
            public string KeywordItemFilter { get; set; }
            public string SelectedKeywords { get; set; }
            public bool Favorites { get; set; }
            public string SortField { get; set; }
            public DevExpress.Data.ColumnSortOrder SortOrder { get; set; }

            public override bool Equals(object obj) {
                // Only ButtonId is compared, ordinally and ignoring case; all other settings are
                // ignored.
                return obj is ViewSequenceInfo && this.ButtonId.Equals(((ViewSequenceInfo)obj).ButtonId, StringComparison.OrdinalIgnoreCase);
            }

            public override int GetHashCode() {
                return this.ButtonId.GetHashCode();
            }

            /// <summary>
            /// Steps through the list in a loop. With three entries and this one at index 2, the
            /// result is index 0. A list of zero or one entry returns this instance. If this
            /// instance is not in the list, IndexOf gives -1 and the increment makes it 0, so the
            /// first entry is returned.
            /// </summary>
            public ViewSequenceInfo GetNextViewSequenceInfo(List<ViewSequenceInfo> theSequence) {
                if (theSequence.Count <= 1)
                    return this;
                int i = theSequence.IndexOf(this);
                if (i == theSequence.Count - 1) {
                    i = 0;
                }
                else
                    ++i;
                return theSequence[i];
            }

            public string GetNextButtonId(List<ViewSequenceInfo> theSequence) {
                return GetNextViewSequenceInfo(theSequence).ButtonId;
            }
        }

        private class StationComparer : IEqualityComparer<STATION> {
            public bool Equals(STATION x, STATION y) {
                // Stations match when their Item strings are equal under current-culture,
                // case-insensitive rules. Two null Items are equal.
                return string.Equals(x.Item, y.Item, StringComparison.CurrentCultureIgnoreCase);
            }

            public int GetHashCode(STATION obj) {
                // A null Item hashes to 0.
                return obj.Item == null ? 0 : StringComparer.CurrentCultureIgnoreCase.GetHashCode(obj.Item);
            }
        }


        /// <summary>
        /// Read once from the main form's client size when the static fields are set up, so
        /// resizing the form later does not change these limits: height up to 600 gives 2 rows,
        /// otherwise 3.
        /// </summary>
        private static readonly int MaxCardsVertical = UIController.Global.MainForm.ClientRectangle.Height <= 600 ? 2 : 3;
        /// <summary>
        /// Width up to 800 gives 3 columns, otherwise 4.
        /// </summary>
        private static readonly int MaxCardsHorizontal = UIController.Global.MainForm.ClientRectangle.Width <= 800 ? 3 : 4;
    }
}
