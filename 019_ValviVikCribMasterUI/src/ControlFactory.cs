/*
 * Builds and wires WinForms and DevExpress UI pieces: dialogs that host one child control, grid
 * tab pages and MDI child forms loaded from entity lists, and a split grid form whose loading path
 * chooses between a full list, a user-entered filter, paged server mode or a capped first-records
 * fallback. Window placement is stored per section and key in LocalSettingsCache as an
 * "x,y,width,height" string and is restored before the form opens. Recursive helpers search the
 * control tree by type or predicate, push a BindingSource into IWxBindingSource controls, and work
 * out the item type of a data source. Every method is static, and the only shared value is the
 * height fuzz constant.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;

using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraLayout;

using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.Util;
using Editor = ValviVik.CribMaster.UI.Util.ColumnEditHelper.Editor;
using DataHelper = Csla.WORMapper.DataHelper;
using ExceptionHelper = ValviVik.CribMaster.Util.ExceptionHelper;
using ListBindingHelper = System.Windows.Forms.ListBindingHelper;
using Utilities = Csla.Utilities;
using Debug = ValviVik.CribMaster.UI.Diagnostics.Debug;
using WxFilterCriteria = DevExpress.Data.Filtering.CriteriaOperator;

namespace ValviVik.CribMaster.UI
{
	/// <summary>
	/// Creates commonly needed UI components
	/// </summary>
	public class ControlFactory
	{
		/// <summary>
		/// Predicate that FindControls calls on each visited control to decide whether that control
		/// goes into the result list.
		/// </summary>
		public delegate bool ControlCriteriaTest(Control item);


		/// <summary>
		/// Extra pixels added to a layout control's root minimum height in GetIdealControlSize, so
		/// a dialog sized from it ends up slightly taller than that minimum.
		/// </summary>
		private const int LAYOUTHEIGHT_FUZZ = 5;

		/// <param name="bAutoClose">true if final parent control raises Done event</param>
		public static XtraForm CreateControlForm(string caption, Control child, bool bAutoClose, bool bSizeable) {
			Action<Form, EventArgs> closeAction = null;
			// With auto-close, the child's Done event sets the form's DialogResult when it carries
			// NotifyArgs, which ends a modal ShowDialog with that result. Any other event args
			// close the form directly. Without auto-close, no handler is built, so the other
			// overload attaches nothing.
			if (bAutoClose) {
				closeAction = (f, args) => {
					if (args is NotifyArgs) {
						f.DialogResult = ((NotifyArgs)args).DialogResult;
					} else {
						f.Close();
					}
				};
			}
			return CreateControlForm(caption, child, bSizeable, closeAction);
		}

		public static XtraForm CreateControlForm(string caption, Control child, bool bSizeable, Action<Form, EventArgs> closeAction) {
			XtraForm f = new XtraForm();
			f.Text = caption;
			// A DelayedBindingControl is measured through its fill-docked layout control so the
			// dialog fits its content. Other children are measured the same way, by
			// GetIdealControlSize, through the Size overload.
			if (child is DelayedBindingControl) {
				f.Size = GetFormSizeByClientSize(f, (DelayedBindingControl)child);
			} else {
				f.Size = GetFormSizeByClientSize(f, child.Size);
			}
			child.Dock = DockStyle.Fill;
			f.Controls.Add(child);
			f.StartPosition = FormStartPosition.CenterScreen;
			if (!bSizeable) {
				f.FormBorderStyle = FormBorderStyle.Fixed3D;
				f.MinimizeBox = false;
				f.MaximizeBox = false;
			}
			
			// A close action needs a child that raises Done. A child without INotifyWhenDone is
			// rejected with ArgumentException, after the form has already been built.
			if (closeAction != null) {
				if (child is INotifyWhenDone) {
					((INotifyWhenDone)child).Done += (s, e) => { closeAction(f, e); };
				} else {
					throw new ArgumentException("AutoClose requires child that implements INotifyWhenDone");
				}
			}
			// Wires Enter and Escape to the child's OK and Cancel buttons, which may sit anywhere
			// in its control tree.
			SetDefaultButtons(f, child);
			return f;
		}

		public static XtraForm CreateControlForm(string caption, Control child, bool bAutoClose) {
			// This overload always makes the form sizeable.
			return CreateControlForm(caption, child, bAutoClose, true);
		}

		public static void Center(Form form) {
			Screen screen = Screen.FromControl(form);
			if (screen != null) {
				// Centers the form using the screen size. For example, a 1920x1080 screen and an
				// 800x600 form give the location (560, 240).
				form.Location = new Point(screen.Bounds.Size.Width/2 - form.Size.Width/2,
				                      screen.Bounds.Size.Height/2 - form.Size.Height/2);
			}
		}



		private static void SetDefaultButtons(XtraForm f, Control child) {
			// When several buttons share a result, the last one in depth-first order wins, because
			// each match overwrites the previous assignment.
			foreach (var button in FindAllControls<SimpleButton>(child)) {
				if (button.DialogResult == DialogResult.OK) {
					f.AcceptButton = button;
				} else if (button.DialogResult == DialogResult.Cancel) {
					f.CancelButton = button;
				}
			}
		}

		public static XtraTabPage CreateGridTabPage(XtraTabControl tabControl, string strTableName, string strTitle) {
            WxGrid aGrid;
			return CreateGridTabPage(tabControl, strTableName, strTitle, out aGrid);
		}

		public static XtraTabPage CreateGridTabPage(XtraTabControl tabControl, string strTableName, string strTitle, out WxGrid aGrid) {
            // The entity type is resolved from the table name. It is used to build the grid and
            // later to load the list.
            Type aType = WxSystem.DataHelper.GetEntityType(strTableName);

			aGrid = GridViewManager.CreateGrid(aType);
			XtraTabPage aPage = new XtraTabPage();
			tabControl.TabPages.Add(aPage);

			LayoutControl layout = new LayoutControl();
			aPage.Controls.Add(layout);

			aPage.Text = strTitle;
			layout.Dock = DockStyle.Fill;
			layout.Name = "layout";
			layout.AddItem(strTitle, aGrid);
			// Both the grid and the page carry the table name in Tag. FindTabPageForView matches
			// pages by this tag.
			aGrid.Tag = strTableName;
			aPage.Tag = strTableName;

			if (aType != null) {
				// Loads the table's list into a new BindingSource and binds it to the grid, as
				// described at CreateGridBindingSource.
				CreateGridBindingSource(strTableName, aGrid, aType);
			} else {
				throw new ApplicationException("Cannot create object for type " + strTableName);
			}

			return aPage;
		}

		/// <summary>
		/// Returns true when a stored rectangle was applied. Either way, the form's bounds are
		/// saved under the same section and key whenever it closes, so the next call can restore
		/// them.
		/// </summary>
		public static bool RestoreAndSaveFormSize(string section, string key, Form f) {
			Rectangle rect;
			bool bResult = false;

			if (GetSavedFormSize(section, key, out rect)) {
				// Manual start position is required, otherwise the form's default start position
				// would override the restored Location when it is shown.
				f.StartPosition = FormStartPosition.Manual;
				f.Location = rect.Location;
				f.Size = rect.Size;
				bResult = true;
			}
			f.FormClosing += (s, a) => SaveFormSize(section, key, f);
			return bResult;
		}

		public static bool GetSavedFormSize(string section, string key, out Rectangle rect) {
			rect = Rectangle.Empty;
			bool bResult = false;

			// The stored value holds the four integers written by SaveFormSize; for example,
			// "100,50,800,600" gives location (100,50) and size 800x600. A value with other than
			// four parts is ignored. A non-numeric part is logged and rect stays Empty, because
			// the Rectangle is only built after all four parse.
			string locPart = LocalSettingsCache.Get(section, key, string.Empty);

			if (!string.IsNullOrEmpty(locPart)) {
				string[] loc = locPart.Split(new char[]{','});
				if (loc.Length == 4) {
					try {
						rect = new Rectangle(int.Parse(loc[0]),
							                     int.Parse(loc[1]),
							                     int.Parse(loc[2]),
							                     int.Parse(loc[3]));
						bResult = true;
					}
					catch (Exception x) {
						Debug.Logger.Error("Unable to restore form size", x);
					}
				}
			}
			return bResult;
		}

		public static void SaveFormSize(string section, string key, Form f) {
			Point pt = f.Location;
			Size size = f.Size;
			// A maximized or minimized form reports its current bounds, so RestoreBounds is saved
			// instead to keep the normal-window position and size.
			if (f.WindowState != FormWindowState.Normal) {
				pt = f.RestoreBounds.Location;
				size = f.RestoreBounds.Size;
			}

			string[] loc = {pt.X.ToString(), pt.Y.ToString(), size.Width.ToString(), size.Height.ToString()};

			string locPart = String.Join(",", loc);
			LocalSettingsCache.Write(section, key, locPart);
		}

		public static XtraForm CreateGridMDIChild(Form parent, string strTableName, string strTitle) {
            WxGrid aGrid;
			return CreateGridMDIChild(parent, strTableName, strTitle, out aGrid);
		}

		public static XtraForm CreateGridMDIChild(Form parent, string strTableName, string strTitle, out WxGrid aGrid) {
            Type aType = WxSystem.DataHelper.GetEntityType(strTableName);

            // Unlike the tab page variant, no binding source is created in this method; the caller
            // receives the grid through the out parameter.
            aGrid = GridViewManager.CreateGrid(aType);
			XtraForm aPage = new XtraForm {
				Controls = {aGrid},
				Text = strTitle,
				AccessibleName = strTitle
			};

			aGrid.Dock = DockStyle.Fill;
			aGrid.Tag = strTableName;
			aPage.Tag = strTableName;
			// Setting MdiParent before Show makes the form open inside the parent's MDI client
			// area.
			aPage.MdiParent = parent;
			aPage.Show();
			return aPage;
		}

        /// <summary>
        /// Builds the grid-with-properties form for an entity type. A data generator from the
        /// current command is used first. Otherwise the cached row count is compared with a
        /// threshold to choose a full load, server mode or a filter prompt. The generator is then
        /// invoked, with a capped first-records retry if it fails. Returns null when the user
        /// cancels a prompt, and otherwise shows the form as an MDI child of the main form.
        /// </summary>
        public static XtraForm CreateSplitScreenForm(Type entityType, string title, out WxGrid grid) {
            WxGridHost child = new WxGridHost(entityType);
            grid = null;
            IList dataSource = null;
            int tempCount = 0;
            bool enableServerMode = false;
            // The command being invoked, if any, comes from the ambient AutoLocalContext. A
            // command implementing IDataGenerator supplies its own loader, which is the search
            // mode case.
            var currentCommandArgs = AutoLocalContext<UICommand.InvokeEventArgs>.GetCurrent();

		    // check to see if in search mode
		    if (currentCommandArgs != null && currentCommandArgs.Command is IDataGenerator) {
		        child.Grid.DataGenerator = ((IDataGenerator) currentCommandArgs.Command).DataGenerator;
		        child.UseDataGenerator = child.Grid.DataGenerator != null;
		    }

		    if (child.Grid.DataGenerator == null) {
                try {
                    int roundThreshold;
                    // The threshold depends on server mode. When it is on, ServerModeThrehold
                    // decides when to page. When it is off, MaximumRecordsToReturn decides when a
                    // filter is demanded.
                    if (ContextHelper.EnableGridServerMode) {
                        roundThreshold = GridViewManager.ServerModeThrehold;
                    } else {
		            roundThreshold = GridViewManager.MaximumRecordsToReturn;
                    }
		            int cacheCount = ObjectListFactory.GetCachedCount(entityType);
		            WxFilterCriteria criteria;

		            FilterHelpers.FormatHelper whereClause = null;
		            // Example: with a threshold of 1000 and 2500 cached rows, server mode is used
		            // when it is enabled and the host does not add through a new item row;
		            // otherwise the user must enter a filter. With 400 rows, the whole list is
		            // loaded.
		            if (cacheCount >= roundThreshold) {
                        // NOTE: if eanble server mode we will not show filter window at all

                        // server mode in combination with new item row does not play
                        // nice together since the grid is not really editable
                        if (ContextHelper.EnableGridServerMode && !child.UseNewItemRowForAdd){
                            enableServerMode = true;
                        } else {
                        
		                    // the filter window uses keys for related items
		                    string filteringKey = DataHelper.Global.GetPrimaryKey(entityType.Name).FirstOrDefault();
		              
		                    FilterPrompt filterPrompt = new FilterPrompt(entityType, cacheCount);
		                    filterPrompt.MenuManager = child.Grid.MenuManager;
                            XtraForm filterForm = CreateControlForm("Filter required", filterPrompt, false, true);
		                    filterForm.StartPosition = FormStartPosition.CenterScreen;
		                    using (filterForm) {
		                        if (filterForm.ShowDialog() == DialogResult.OK) {
		                            criteria = filterPrompt.Criteria;
		                            // The criteria become a parameterized SQL where clause. The
		                            // generator captures it, so every reload reruns the same
		                            // filter.
		                            whereClause = FilterHelpers.TranslateCriteriaToSql(criteria);
		                            child.Grid.DataGenerator = delegate {
		                                                            return ObjectListFactory.GetEditableRootList(entityType, whereClause.FormattedFilter, filteringKey, whereClause.Parameters);
		                                                        };
		                        } else {
		                            return null; // user cancelled filter && action does not want to proceed
		                        }
		                    }
                        }
                    } else {
		                // Below the threshold, the whole list is loaded with no filter and no key.
		                child.Grid.DataGenerator = delegate {
		                                                return ObjectListFactory.GetEditableRootList(entityType, null, null);
		                                            };
		            }
                } catch (Exception x) {
                    // Setup failures are rethrown unless the entity is table-mapped. For
                    // table-mapped types, the error is logged and the user may fall back to a load
                    // capped at MaximumRecordsToReturn rows.
                    if (!typeof (ITableMappedClass).IsAssignableFrom(entityType)) {
		                    throw;
		                }
		                WxException.LogException(x);
		                // Marks that the capped fallback has already been chosen, so a later load
		                // failure shows the error instead of offering the fallback again.
		                tempCount++; // do not prompt with original filter
                    if (WxMessageBox.Show("Unable to open filtered grid. Press OK to try to load first {0} records", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, ObjectListFactory.MaximumRecordsToReturn) == DialogResult.OK) {
                        child.Grid.DataGenerator = delegate {
                                                       return ObjectListFactory.GetEditableRootList(entityType, null, null,
                                                   ObjectListFactory.MaximumRecordsToReturn, 1);
                                                   };
                    } else {
                        return null;
                    }
                    
                }
            }

                try {
                    // Outside server mode, the generator is invoked here to produce the list.
                    if (!enableServerMode) {
                dataSource = child.Grid.DataGenerator.Invoke();
                // edge case when switching from search mode to server mode
                        if (dataSource is IListServer) {
                            enableServerMode = true;
            }
        } else {
                        string filtering;
                        CriteriaOperator op;
                        // In server mode, any generator is cleared first. The host's grid criteria
                        // then give a filter string and an operator. The operator is applied to
                        // the view, and the string feeds a paged list, which is also kept as the
                        // generator for reloads.
                        child.Grid.DataGenerator = null;
                        child.GetGridCriteria(out filtering, out op);
                        ((ColumnView)child.Grid.MainGridView).ActiveFilterCriteria = op;
                        dataSource = ObjectListFactory.GetPagedEditableRootList(entityType, filtering);
                        child.Grid.DataGenerator = delegate { return ObjectListFactory.GetPagedEditableRootList(entityType, filtering); };
                    }
                } catch (Exception x) {
                    if (!typeof (ITableMappedClass).IsAssignableFrom(entityType)) {
                        throw;
                    }
                    WxException.LogException(x);
                    // If the capped fallback was already chosen, the innermost message is shown
                    // and null is returned. On a first failure, the fallback is offered. If it is
                    // declined, dataSource stays null and the form is still built.
                    if (tempCount > 0) {
                        WxMessageBox.Show(ExceptionHelper.GetInnermostMessage(x), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return null;
                    } else if (WxMessageBox.Show("Unable to open filtered grid. Press OK to try to load first {0} records", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, ObjectListFactory.MaximumRecordsToReturn) == DialogResult.OK) {
                        child.Grid.DataGenerator = delegate {
                            return ObjectListFactory.GetEditableRootList(entityType, null, null,
                        ObjectListFactory.MaximumRecordsToReturn, 1);
                        };

                        dataSource = child.Grid.DataGenerator.Invoke();
                    }
                }

            // Server-binding sources go straight to the grid. Otherwise the grid gets a
            // BindingSource if it lacks one, and both the grid and the host are hooked to it.
            if (enableServerMode) {
                if (entityType != null) {
                    child.Grid.EntityType = entityType;
                }
                if (dataSource is IServerBindingSource) {
                    child.Grid.DataSource = dataSource;
                } else {
                    if (child.Grid.BindingSource == null) {
                        child.Grid.BindingSource = new BindingSource();
                    }
                    string sortColumn = (entityType == null)
                                            ? null
                                            : ObjectListFactory.GetDefaultSortOrderAttribute(entityType)?.ColumnName;
                    child.Grid.DataSource = dataSource;
                    child.Grid.HookServerBindingSource();
                    child.HookBindingSource(child.Grid.BindingSource);
                }
            } else {
                // In client mode, the list is wrapped in a BindingSource and handed to the host
                // rather than directly to the grid.
                BindingSource bs = new BindingSource(dataSource, string.Empty);
                child.Grid.EntityType = entityType;
                child.DataSource = bs;
            }

            // Columns are generated only when the view has none, which keeps any columns already
            // set up when the grid was created.
            if (((ColumnView) child.Grid.MainGridView).Columns.Count == 0)
            GridViewManager.SetColumns(child.Grid.MainGridView);

            // The new item row is shown only when the user may create the entity and the list
            // accepts new items through IBindingList.AllowNew.
            if (SecurityMgrProxy.HasObjectPermission(entityType, PermissionType.Create)
                    && dataSource is IBindingList && ((IBindingList) dataSource).AllowNew) {
                child.Grid.MainGridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
                    }

            GridWithProperties commandControl = null;
            XtraForm commandForm = null;
            grid = null;

            // The host is wrapped in a grid-with-properties control, and the out grid is that
            // control's grid. The form is parented to the application's main form, not to a form
            // passed in by the caller.
            commandControl = new GridWithProperties(child);
            grid = commandControl.Grid;
            commandForm = new XtraForm();
            commandForm.Controls.Add(commandControl);
            commandControl.Parent = commandForm;

            commandForm.Text = title;
            commandForm.AccessibleName = title;
            commandControl.Dock = DockStyle.Fill;
            commandForm.Tag = title;
            commandForm.MdiParent = UIController.MainForm;
            commandForm.Show();
            return commandForm;
		}


		/// <summary>
		/// This overload loads no data; the caller binds the returned grid. The form is parented to
		/// the given form.
		/// </summary>
		public static XtraForm CreateSplitScreenForm(Form parent, Type entityType, string title, out WxGrid grid) {
			
            GridWithProperties commandControl = new GridWithProperties(new WxGridHost(entityType));
			grid = commandControl.Grid;

			XtraForm commandForm = new XtraForm {
				Controls = { commandControl },
				Text = title,
				AccessibleName = title
			};

			commandControl.Dock = DockStyle.Fill;
			commandForm.Tag = title;
			commandForm.MdiParent = parent;
			commandForm.Show();

			return commandForm;
		}

		public static bool HasPropertyPageCreator(Type dataType) {
			return PropertyPageHelper.PropertyPageCreators.ContainsKey(dataType);
		}

		public static Control CreatePropertyControl(Type dataType) {
			PropertyPageControl result;
			Cursor saveCursor = Cursor.Current;
			// Property pages come from a registry keyed by type, so an unregistered or null type
			// yields null. The cursor is restored in finally even if the creator throws.
			if (dataType != null && PropertyPageHelper.PropertyPageCreators.ContainsKey(dataType)) {
				try {
					Cursor.Current = Cursors.WaitCursor;
					result = PropertyPageHelper.PropertyPageCreators[dataType].Invoke();
				}
				finally {
					Cursor.Current = saveCursor;
				}
			} else {
				result = null;
			}
			return result;
		}

		public static BindingSource CreateGridBindingSource(string strTableName, WxGrid aGrid, Type aType) {
			return CreateGridBindingSource(strTableName, aGrid, aType, null);
		}

		public static BindingSource CreateGridBindingSource(string strTableName, WxGrid aGrid, Type  aType, string strFilter) {
			BindingSource aSource = new BindingSource();
			
            // Without a grid generator, the list is loaded by table name and the optional filter.
            // Otherwise the generator's result is used and strFilter plays no part.
            if (aGrid.DataGenerator == null) {
                aSource.DataSource = ObjectListFactory.GetEditableRootList(strTableName, strFilter);
			} else {
                aSource.DataSource = aGrid.DataGenerator.Invoke();
			}

			// An entity type already set on the grid is kept.
			if (aGrid.EntityType == null) {
                aGrid.EntityType = aType;
			}

            // An empty column set goes through SetColumnsAndDataSource, which also sets detail
            // options for child collections. Otherwise only the data source is set.
            if (aGrid.MainGridView.Columns.Count == 0) {
			    SetColumnsAndDataSource(aGrid, aSource);
            } else {
                aGrid.DataSource = aSource;
            }

			return aSource;
		}

		/// <summary>
		/// Tests each direct child, then descends into it when bRecurse is set, so results come in
		/// depth-first pre-order. The starting control itself is never tested.
		/// </summary>
		public static void FindControls(Control c, List<Control> list, ControlCriteriaTest decide, bool bRecurse) {
			foreach (Control child in c.Controls) {
				if (decide(child)) {
					list.Add(child);
				}
				if (bRecurse) {
					FindControls(child, list, decide, bRecurse);
				}
			}
		}

		public static void SetBindingSource(Control c, BindingSource src) {
			SetBindingSource(c, src, true);
		}

		public static void SetBindingSource(Control c, BindingSource src, bool bRecurse) {

            // The root and, when recursing, every descendant implementing IWxBindingSource receive
            // src. Other controls are only passed through.
            bool isWxBindingSource = c is IWxBindingSource;
            if (isWxBindingSource) {
                SubscribeCurrentChangedEvent(c, src);
            }

			if (bRecurse) {
				foreach (Control child in c.Controls) {
					SetBindingSource(child, src, bRecurse);
				}
			}
		}
        /// <summary>
        /// Allows swapping binding source within a control replacig it with a new one
        /// </summary>
        public static void SubscribeCurrentChangedEvent(Control c, BindingSource src) {
            // The cast throws for a control that is not an IWxBindingSource, so callers check
            // first, as SetBindingSource does.
            IWxBindingSource wxb = (IWxBindingSource)c;

            wxb.SetBindingSource(src);

            // The same handler hands src to the control again on each CurrentChanged. It is
            // removed when the handle is destroyed, so the source stops calling into a destroyed
            // control.
            EventHandler handler = (s, args) => wxb.SetBindingSource(src);
            // give child control chance to subscribe to events after it has
            // been created. Command controls do that with addhandler in
            // SetBindingSource
            if (c.Created) {
            src.CurrentChanged += handler;
            } else {
                c.HandleCreated += (s, args) => {
                                    src.CurrentChanged += handler;
                                   };
            }
            
            c.HandleDestroyed += (s, args) => src.CurrentChanged -= handler;
        }



		public static void SetColumnsAndDataSource(WxGrid aGrid, BindingSource bindingSource) {
			// add view to source for grid
            aGrid.DataSource = bindingSource;
            
            // When the bound list has child collections, detail expand buttons are always enabled
            // instead of being decided row by row.
            if (aGrid.MainView is GridView && DataHelper.Global.HasChildCollections(bindingSource)) {
				GridView gridView = aGrid.MainView as GridView;
				gridView.OptionsDetail.SmartDetailExpand = false;
				gridView.OptionsDetail.SmartDetailExpandButtonMode = DetailExpandButtonMode.AlwaysEnabled;
            }
		}

		public static void RemoveTabPage(XtraTabControl ctl, XtraTabPage page) {
			ctl.TabPages.Remove(page);
			// The page is disposed after it is removed, so the caller must not reuse it.
			page.Dispose();
		}

		public static void SaveChildGridColumns(Form f) {

		}

		public static XtraTabControl CreateTabControl(XtraTabControl tabControl1) {
			// Returns a new fill-docked tab control with close buttons in its headers. The value
			// passed in is replaced before it is ever read.
			tabControl1 = new DevExpress.XtraTab.XtraTabControl();
			// tabControl1
			tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			tabControl1.Location = new System.Drawing.Point(0, 0);
			tabControl1.Margin = new System.Windows.Forms.Padding(4);
			tabControl1.Name = "tabControl1";
			tabControl1.HeaderButtons |= TabButtons.Close;

			return tabControl1;
		}

		public static Size GetFormSizeByClientSize(Form f, Size clientSize) {
			// Adds the form's border and caption (outer size minus client size) to the wanted
			// client size. For example, a 316x339 form with a 300x300 client area and a wanted
			// 500x200 client area gives 516x239.
			int formHeight = f.Height + clientSize.Height - f.ClientSize.Height;
			return new Size(f.Width + clientSize.Width - f.ClientSize.Width, formHeight);
		}

		public static Size GetFormSizeByClientSize(Form f, Control client) {
			Size size = GetIdealControlSize(client);
			return GetFormSizeByClientSize(f, size);
		}

		public static Size GetIdealControlSize(Control client) {
			// A nested LayoutControl is searched first, then the control itself. Only a
			// fill-docked layout control is measured: after forcing layout, the height is the root
			// group's minimum plus LAYOUTHEIGHT_FUZZ, so a minimum of 240 gives 245, and the width
			// stays the control's own. Otherwise the current size is used.
			LayoutControl control = FindControl<LayoutControl>(client);
			if (control == null) {
				control = client as LayoutControl;
			}

			Size clientSize;
			if (control != null && control.Dock == DockStyle.Fill) {
				control.PerformLayout();

				// it seems root returns proper size
				clientSize = new Size(client.Width, control.Root.MinSize.Height + LAYOUTHEIGHT_FUZZ);
			} else {
				clientSize = client.Size;
			}
			return clientSize;
		}

		public static void AdjustFormForControlSize(Form f, Control client) {
			Size clientSize = GetIdealControlSize(client);
			// Only grows the form. A smaller ideal height leaves it unchanged.
			if (clientSize.Height > client.Height) {
				f.Size = new Size(f.Width, f.Height + clientSize.Height - client.Height);
			}
		}

		public static T FindParent<T> (Control child) {
			// Starts at the parent, so the child itself never matches. Returns the nearest
			// ancestor assignable to T, or default(T), which is null for reference types, once the
			// top is reached.
			Control parent = child.Parent;
			while (parent != null) {
				if (typeof(T).IsAssignableFrom(parent.GetType())) {
					return (T) (object) parent;
				}
				parent = parent.Parent;
			}
            return default(T);
		}


        /// <summary>
        /// Searches for parent of the type of child being searched e.g. searching for LayoutControl
        /// and child is LayoutControl returns its parent LayoutControl
        /// </summary>
        public static T FindParentControl<T>(Control child) where T: Control {
			return (T)(object)FindParent<T>(child);
		}

		public static Control FindControl(Control parent, System.Type T) {
			Control child = null;
			// Returns the first control assignable to T in depth-first order, testing each child
			// before its subtree, or null. The parent itself is not tested.
			foreach (Control c in parent.Controls) {
				if (T.IsAssignableFrom(c.GetType())) {
					child = c;
					break;
				}
				child = FindControl(c, T);
				if (child != null) {
					return child;
				}
			}
			return child;
		}

		public static T FindControl<T>(Control parent) where T : Control {
			return (T)(object)FindControl(parent, typeof(T));
		}

		public static IEnumerable<T> FindAllControls<T>(Control parent) where T : Control {
			// Evaluated lazily, so the tree is walked only as results are consumed. Order is
			// depth-first pre-order, and the parent is excluded.
			foreach (Control control in parent.Controls) {
				if (control is T) {
					yield return (T) control;
				}

				foreach (T child in FindAllControls<T>(control)) {
					yield return child;
				}
			}
		}

		public static IEnumerable<Control> FindAllControls(Control parent) {
			foreach (Control control in parent.Controls) {
				yield return control;

				foreach (Control child in FindAllControls(control)) {
					yield return child;
				}
			}
		}

		public static void ShowFirstItemAsNullDefault(LookUpEdit editor) {
			ShowFirstItemAsNullDefault(editor.Properties);
		}

		public static void ShowFirstItemAsNullDefault(RepositoryItemLookUpEdit editor) {
			// NullText shows the first list item's text while the value is null. Nothing changes
			// when the source is not an IList or is empty.
			IList lookup = editor.DataSource as IList;
			if (lookup != null && lookup.Count > 0) {
				editor.NullText = lookup[0].ToString();
			}
		}
		public static Control FindTabControl(Form parent) {
			return FindControl<XtraTabControl>(parent);
		}

		public static XtraTabPage FindTabPageForView(XtraTabControl tabControl1, string viewName) {
			// Matches on Tag, which the grid tab pages set to the table name. Every page's Tag
			// must be null or a string, or the cast throws.
			foreach (XtraTabPage p in tabControl1.TabPages) {
				if ((string) p.Tag == viewName) {
					return p;
				}
			}
			return null;
		}


		public static void SetDefaultTabLocation(XtraTabControl xtraTabControl1) {
			// Reads the current user's profile. "Left" and "Right" also make header text
			// horizontal, and any other value puts headers on top. With no current user, the
			// control is left unchanged.
			if (WxSystem.UserManager.CurrentUser != null) {
				switch (WxSystem.UserManager.CurrentUser.Profile.TabHeaderLocation) {
					case "Left":
						xtraTabControl1.HeaderLocation = TabHeaderLocation.Left;
						xtraTabControl1.HeaderOrientation = TabOrientation.Horizontal;
						break;
					case "Right":
						xtraTabControl1.HeaderLocation = TabHeaderLocation.Right;
						xtraTabControl1.HeaderOrientation = TabOrientation.Horizontal;
						break;
					default:
						xtraTabControl1.HeaderLocation = TabHeaderLocation.Top;
						break;
				}
			}
		}

		public static Type GetDataSourceListObjectType(object dataSource) {
			var bs = dataSource as BindingSource;
			// A BindingSource contributes its own DataMember. Other sources use no member.
			string memberName = bs != null ? bs.DataMember : null;
			return GetDataSourceListObjectType(dataSource, memberName);
		}

		public static Type GetDataSourceListObjectType(object dataSource, string memberName) {
			Type result = null;
			try {
				// ListBindingHelper is tried first and its exceptions are swallowed. A null or
				// object result falls back to the unwrapping lookup, and an object result from
				// either step becomes null.
				result = ListBindingHelper.GetListItemType(dataSource, memberName);
			} catch (Exception) {}

			if (result == null || result == typeof (object)) {
				result = SafeGetDataSourceListObjectType(dataSource, memberName);
			}

			return result == typeof (object) ? null : result;
		}


		public static Type SafeGetDataSourceListObjectType(object dataSource) {
			return SafeGetDataSourceListObjectType(dataSource, null);
		}

		public static Type SafeGetDataSourceListObjectType(object dataSource, string memberName) {
			// Unwraps nested BindingSources down to the underlying source. A member name is tried
			// first. Then a list gives its child item type, a Type is returned as is, and any
			// other object gives its own type. A null source gives null.
			object firstNonBindingSource = dataSource;
			while (firstNonBindingSource is BindingSource) {
				firstNonBindingSource = ((BindingSource) firstNonBindingSource).DataSource;
			}
			Type result = null;
			if (!string.IsNullOrEmpty(memberName)) {
				result = ListBindingHelper.GetListItemType(firstNonBindingSource, memberName);
				if (result != null && result != typeof(object)) {
					return result;
				}
			}
			if (firstNonBindingSource != null) {
				if (firstNonBindingSource is IList) {
					result = Utilities.GetChildItemType(firstNonBindingSource.GetType());
				} else if (firstNonBindingSource is System.Type) {
					result = (System.Type) firstNonBindingSource;
				} else  {
					result = firstNonBindingSource.GetType();
				}
			}
			return result;
		}

		internal static void SetCustomTableColumns(WxGridView view, DataDictionary dd) {
			// Rebuilds the columns: Code and Description first, then one column per custom field
			// of the table, placed in order after them.
			view.Columns.Clear();

            view.AddColumn("Code", "Code", 0);
            view.AddColumn("CodeDescription", "Description", 1);

			List<DataDictionary> list = ContextHelper.CustomFieldManager.GetFieldList(dd.GetUDTTableName());

			if (list != null) {
				int pos = view.Columns.Count;
				foreach (DataDictionary aDDRow in list) {
					GridColumn col = view.AddColumn(aDDRow.ColumnName, aDDRow.ColumnLabel, pos++);
					
                    // Fields bound to another custom table get a lookup editor filled through
                    // GetDataEvent. Fields naming a known entity table get a popup grid editor. In
                    // both cases the column is placed in the ambient context while its editor is
                    // built.
                    if (!string.IsNullOrEmpty(aDDRow.GetUDTTableName())) {
						using (new AutoLocalContext<GridColumn>(col)) {
							Editor aCusEdit = new Editor(aDDRow.ColumnName, null, ColumnEditHelper.GetCustomTableLookupEditor);
							aCusEdit.Tag = aDDRow;
						    aCusEdit.GetDataEvent += new GetDataEventHandler(ColumnEditHelper.CustomTableDataEdtor_GetDataEvent);
					        RepositoryItem custEdit = aCusEdit.GetCustomEditor();
							if (custEdit != null)
								col.ColumnEdit = custEdit;
						}
                        continue;
                    } else if (!string.IsNullOrEmpty(aDDRow.DataSrcTable) && DataHelper.Global.GetEntityType(aDDRow.DataSrcTable) != null) {
						using (new AutoLocalContext<GridColumn>(col)) {
							string aField = aDDRow.DataSrcField;
							var repo = ColumnEditHelper.GetPopupGridEdit(aDDRow.DataSrcTable, aField);
							col.ColumnEdit = repo;
						}
                    }
				}
			}

			// Runs after all columns exist, checking best fit and then applying the view's column
			// editors.
			view.CheckAutoBestFit();

			view.SetColumnEdits(); // exposing this enables outside to inject editors	
		}

		public static void HandleFormClosing(Form f, object sender, FormClosingEventArgs e) {
			// Only direct children of the form are checked. For each dirty ISavableControl, the
			// user is asked to confirm: No cancels the close, and Yes discards that control's
			// changes. An earlier No stays in effect even if a later control gets a Yes.
			foreach (Control c in f.Controls) {
				if (c is ISavableControl) {
					ISavableControl ctl = c as ISavableControl;
					if (ctl.IsDirty()) {
						if (WxMessageBox.Show("There are unsaved changes. Are you sure you want to close the window?",
								MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
							e.Cancel = true;
						} else {
							ctl.UndoChanges();
						}
					}
				}
			}
		}
	}
}
