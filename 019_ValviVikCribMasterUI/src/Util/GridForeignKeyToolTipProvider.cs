/*
 * Hooks a grid's ToolTipController so that resting the mouse on a cell holding a foreign-key value
 * shows cached text about the referenced entity. GetActiveObjectInfo finds the view and cell under
 * the mouse, matches the column to a foreign-key rule of the entity type, and stores the rule, key
 * and tooltip info in fields. BeforeShow then reads those fields to set the title and fetch the
 * text from a cache shared by all instances. Because the hovered cell is remembered, the rule
 * search runs only when the row or column changes. Detach removes both handlers.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper.Util;
using Csla.WORMapper;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using log4net;

namespace ValviVik.CribMaster.UI.Util
{
	internal class GridForeignKeyToolTipProvider
	{
		private Type _toolTipEntityType;

		/// <summary>
		/// Last hovered cell and what was found for it; GetActiveObjectInfo writes these and
		/// BeforeShow reads them.
		/// </summary>
		ToolTipControlInfo lastInfo;
		GridColumn lastColumn;
		ReferentialIntegrityRule lastRule;
		object lastKey;
		int lastRowHandle = -1;

		public GridForeignKeyToolTipProvider(GridControl grid, Type entityType)
		{
			Grid = grid;
			ToolTipEntityType = entityType;

			if (Grid.ToolTipController == null)
			{
				Grid.ToolTipController = new ToolTipController();
			}
			// Call Detach before discarding the provider so the controller drops these handlers.
			Grid.ToolTipController.GetActiveObjectInfo += ToolTipController_GetActiveObjectInfo;
			Grid.ToolTipController.BeforeShow += ToolTipController_BeforeShow;
		}

		public void Detach()
		{
			if (Grid.ToolTipController != null)
			{
				Grid.ToolTipController.GetActiveObjectInfo -= ToolTipController_GetActiveObjectInfo;
				Grid.ToolTipController.BeforeShow -= ToolTipController_BeforeShow;
			}
		}

		public Type ToolTipEntityType
		{
			get
			{
				// When no type was set, it is taken lazily from a WxGridView main view; otherwise
				// it stays null, which turns the tooltip off for the main view.
				if (_toolTipEntityType == null)
				{
					WxGridView gridView = Grid.MainView as WxGridView;
					if (gridView != null)
					{
						_toolTipEntityType = gridView.ToolTipEntityType;
					}
				}
				return _toolTipEntityType;
			}
			set { _toolTipEntityType = value; }
		}

		public Type DetailToolTipEntityType { get; set; }
		public GridControl Grid { get; protected set; }

		/// <summary>
		/// Every provider reads the same static cache, so reads lock on it.
		/// </summary>
		private ToolTipCache ToolTipCache
		{
			get
			{
				return GridForeignKeyToolTipProvider.ToolTipSingleton._toolTipCache;
			}
		}

		void ToolTipController_BeforeShow(object sender, ToolTipControllerShowEventArgs e)
		{
			// Rewrites the tooltip only while it is empty or still the raw key text stored in
			// lastInfo. Title example: key 42 whose primary type's friendly name is Part becomes
			// Part #42, while string keys get a space instead of #. With no cached text the
			// tooltip is hidden.
			if ((lastRule != null) && (lastKey != null))
			{
				if (string.IsNullOrEmpty(e.ToolTip) || (string.Equals(e.ToolTip, lastKey.ToString())))
				{
					e.Title = FormattingHelper.GetFriendlyName(lastRule.PrimaryType) + (lastKey is string ? " " : " #") + lastKey;
					string text = string.Empty;
					lock (this.ToolTipCache)
					{
						text = this.ToolTipCache.ReadCache(new ToolTipKey(lastKey, lastRule.PrimaryType));
					}

					if (!string.IsNullOrEmpty(text))
					{
						e.ToolTip = text;
						return;
					}
					e.Show = false;
				}
			}
		}

		/// <summary>
		/// Without a detail type only the main view is used; with one, the view under the point is
		/// found.
		/// </summary>
		GridView GetView(Point position)
		{
			// if it is not a detail grid, always return the main view because the tool tip only needs to work in the entity tooltip property
			if (DetailToolTipEntityType == null) return Grid.MainView as GridView;
			// otherwise we need to do the hit test
			return GetViewAt(position) as GridView;
		}

		public BaseView GetViewAt(Point point)
		{
			// Searches from the last view to the first and returns the first visible one whose
			// rectangle contains the point, or null.
			for (int i = Grid.Views.Count - 1; i >= 0; i--)
			{
				BaseView view = Grid.Views[i];
				if (view.IsVisible)
				{
					if (view.ViewRect.Contains(point))
					{
						return view;
					}
				}
			}
			return null;
		}

		public void ToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			// Does nothing when another handler has already supplied info.
			if (e.Info == null)
			{
				GridView thisView = GetView(e.ControlMousePosition);
				if (thisView == null)
				{
					return;
				}

				GridHitInfo hitInfo = thisView.CalcHitInfo(e.ControlMousePosition);
				Type thisEntityType = thisView == Grid.MainView ? ToolTipEntityType : DetailToolTipEntityType;

				if (hitInfo.InRowCell)
				{
					// The lookup runs only on entering a new cell; staying in the same cell reuses
					// lastInfo.
					if ((lastRowHandle != hitInfo.RowHandle) || (lastColumn != hitInfo.Column))
					{
						lastColumn = hitInfo.Column;
						lastRowHandle = hitInfo.RowHandle;

						// if we aren't specifying an entity, this tool tip is useless
						if (thisEntityType != null)
						{
							object value = thisView.GetRowCellValue(hitInfo.RowHandle, hitInfo.Column);
							lastKey = value;
							lastInfo = null;

							// if the value is Null, no association is possible
							if (value != null && !string.IsNullOrEmpty(value.ToString()))
							{
								lastRule = null;
								lastInfo = null;

								// Cells with a validation error get no lookup.
								if (!WxGridView.HasColumnError(thisView, hitInfo.RowHandle, hitInfo.Column))
								{
									IList<ReferentialIntegrityRule> rules = ReferentialIntegrityRules.GetForeignKeyRules(thisEntityType);

									// if we've come up with references do a DB lookup and display the entity
									foreach (ReferentialIntegrityRule rule in rules)
									{
										// ignore rules that don't apply to this type
										if (rule.ForeignType != thisEntityType) continue;
										try
										{
											// A rule matches when the property resolved from its
											// first foreign column equals the column's field name,
											// ignoring case. The first match ends the search even
											// if its primary type lacks IPrimaryDescription, and a
											// resolution error also ends it.
											if (string.Equals(DatabaseHelper.ResolveProperty(thisEntityType, rule.FirstForeignColumnName), hitInfo.Column.FieldName, StringComparison.OrdinalIgnoreCase))
											{
												// only display tooltip if the referenced type provides a primary description
												if(typeof(IPrimaryDescription).IsAssignableFrom(rule.PrimaryType)) 
												{
													// We found a match. No need to check additional rules.
													lastRule = rule;
													lastInfo = new ToolTipControlInfo(new GridToolTipInfo(thisView, new CellToolTipInfo(hitInfo.RowHandle, hitInfo.Column, "Text")), value.ToString(), FormattingHelper.GetFriendlyName(rule.PrimaryType));
												}
												break;
											}
										}
										catch (Exception)
										{
											// can't find a match to the field name
											break;
										}
									}
								}
							}
						}
					}
					// Assigned on every hit inside a cell; it is null when no rule matched.
					e.Info = lastInfo;
				}
			}
		}

		/// <summary>
		/// Holds the one cache shared by all providers, created when this class is first used.
		/// </summary>
		private class ToolTipSingleton
		{
			static internal readonly ToolTipCache _toolTipCache = new ToolTipCache();
		}
	}
}
