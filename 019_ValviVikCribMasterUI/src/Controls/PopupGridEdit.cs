using System.ComponentModel;
using System;
using System.Drawing;
using System.Linq.Expressions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.Utils.Controls;

namespace ValviVik.CribMaster.UI.Controls
{

  /// <summary>
  /// User Control to allow a user to search a database table for an item to select.
  /// </summary>
  /// <remarks>
  /// <para>
  /// This User Control performs the following actions:
  /// appears as a TextBox
  /// When the user button is clicked a Drop
  /// When the user enters text into the TextBox, or clicks the Drop Down button, a drop down appears with the contents of the table.
  /// The data loads as the user scrolls the table and a busy indicator is displayed.
  /// The busy indicator consists of the word "Loading" and a spinner wheel.
  /// Both the drop downs for Filter Rows and Filter Column are automatically loaded, requiring
  /// no additional configuration to use the filter.
  /// </para>
  /// </remarks>
  [DefaultBindingProperty("DisplayText")]
  public partial class PopupGridEdit : XtraUserControl, ICustomErrorProvider, ISupportInitialize, INotifyPropertyChanged, IXtraResizableControl
  {
    private PopupGrid _popupGrid;
    private string _displayText;  // text that the description will display when the text has 
    private bool _autoMinPopupSize = true; // control will set the min size of popup
    private bool _autoWidth = true;
    private float _nAverageCharWidth = -1f;
    private bool _autoUpdateOnPopupClosed;
    private object _dataSource;

    /// <summary>
    /// Constructor for PopupGridEdit object.  
    /// </summary>
    public PopupGridEdit()
    {
      // The grid is created before anything else, so TableName, Filter, DisplayMember and the
      // other forwarding members have a target from the start.
      this._popupGrid = new PopupGrid();

      InitializeComponent();
      // I am using a seperate popup grid because I needed to have more control over the popups.
      // Also it allows me to reuse the code when creating a popup grid dialog
      if (!DesignMode)
      {
        this._popupGrid.Attach(popupContainerEdit1);
        popupContainerEdit1.QueryDisplayText += new QueryDisplayTextEventHandler(popupContainerEdit1_QueryDisplayText);
        popupContainerEdit1.EditValueChanged += popupContainerEdit1_EditValueChanged;
      }
      // The outer control takes the inner editor's height, since the editor fills it.
      this.Height = this.popupContainerEdit1.Height;
    }

    #region Changes

    /// <summary>
    /// Event called after the drop down closes. 
    /// </summary>
    public event CancelEventHandler OnAutoUpdate;

    /// <summary>
    /// Auto update the DataBindings when the popup closes
    /// </summary>
    private void popupContainerEdit1_Closed(object sender, ClosedEventArgs e)
    {
      // Values are written back only when the popup was not cancelled and AutoUpdateOnPopupClosed
      // is on. An OnAutoUpdate handler can still veto the write by setting Cancel.
      if (e.CloseMode != PopupCloseMode.Cancel && this.AutoUpdateOnPopupClosed)
      {
        CancelEventArgs ca = new CancelEventArgs();
        if (this.OnAutoUpdate != null)
        {
          this.OnAutoUpdate(this, ca);
        }

        if (!ca.Cancel)
        {
          // Every binding is written, not only DisplayText.
          foreach (Binding binding in this.DataBindings)
          {
            binding.WriteValue();
          }
        }
      }
      // This runs on every close, including a cancelled one, so the column customization window
      // never stays open after the popup.
      this._popupGrid.Grid.MainGridView.HideCustomization();
    }


    /// <summary>
    /// handle the <see cref="Control.HandleDestroyed(EventArgs)"/> event.
    /// </summary>
    /// <param name="e"><see cref="EventArgs"/></param>
    protected override void OnHandleDestroyed(EventArgs e)
    {
      // Errors are cleared before the base handler runs, so the provider holds no entries for an
      // editor whose handle is gone.
      this.dxErrorProvider1.ClearErrors();
      base.OnHandleDestroyed(e);
    }

    /// <summary>
    /// Control will automatically set the minimum size of the popup to shown when
    /// opening.  Default is True
    /// </summary>
    public bool AutoMinPopupSize
    {
      get
      {
        return this._autoMinPopupSize;
      }
      set
      {
        // Turning this on applies the minimum size at once. Turning it off keeps whatever minimum
        // size was already applied.
        this._autoMinPopupSize = value;
        if (this._autoMinPopupSize)
        {
          this.SetDefaultPopupMinSize();
        }
      }
    }

    /// <summary>
    /// Update the DataBindings when the popup closes
    /// </summary>
    public bool AutoUpdateOnPopupClosed
    {
      get
      {
        return this._autoUpdateOnPopupClosed;
      }
      set
      {
        this._autoUpdateOnPopupClosed = value;
      }
    }

    /// <summary>
    /// This control will adjust the width of a text box to display the contents of the text box.
    /// It will then limit the input to the characters of the underlying.    
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool AutoWidth
    {
      get
      {
        return this._autoWidth;
      }
      set
      {
        this._autoWidth = value;
      }
    }

    /// <summary>
    /// The key for persisting the column width, order, and visibility.
    /// </summary>
    public string ColumnProfileKey
    {
      get
      {
        return this.PopupGrid.ColumnProfileKey;
      }
      set
      {
        this.PopupGrid.ColumnProfileKey = value;
      }
    }

    /// <summary>
    /// Gets or sets the Minimum Size of the control.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MinimumSize
    {
      get
      {
        return base.MinimumSize;
      }
      set
      {
        base.MinimumSize = value;
      }
    }

    /// <summary>
    /// Returns the Maximum Size of the control, the width is based upon the maximum length of the text.
    /// Control is fixed height.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MaximumSize
    {
      get
      {
        // The height is always the editor's best height. A width of 0 leaves the width unlimited,
        // which is the result until the handle exists and a binding is active.
        Size pSize = this.popupContainerEdit1.CalcBestSize();
        // Don't change the size unless the handle is created 
        // and the binding is active
        if (this.IsHandleCreated && this.IsBindingActive())
        {
          // If MaxLength is set, don't change the
          // MaximumSize                
          int nMaxLength = this.Properties.MaxLength;
          // A MaxLength of 0 means it has not been set. It is filled from the column the first
          // time the size is queried, so this getter has a side effect on Properties.
          if (nMaxLength == 0)
          {
            nMaxLength = this.GetMaxChars();
            if (nMaxLength > 0)
            {
              this.Properties.MaxLength = nMaxLength;
            }
          }
          if (this._autoWidth && nMaxLength > 0)
          {
            // Each visible button is counted as a square whose side is the editor height.
            int nButtonsWidth = this.popupContainerEdit1.Properties.Buttons.VisibleCount * pSize.Height;
            // -1 marks the average width as not yet measured. It is measured once on first need
            // and the cached value is reused afterwards.
            if (this._nAverageCharWidth < 0)
            {
              this.CalcAverageCharWidth();
            }
            // Worked example: an average width of 6.3 px rounds up to 7, so MaxLength 10 with one
            // visible button and a 22 px height gives 7 * 10 + 22 = 92 px. Rounding up before
            // multiplying keeps the box from being too narrow for the widest allowed text.
            return new Size((int)Math.Ceiling(this._nAverageCharWidth) * nMaxLength + nButtonsWidth, pSize.Height);
          }
        }
        return new Size(0, pSize.Height);
      }
      set
      {
        // Mono bounds a control by the stored maximum, not by the getter above (as .NET does): the stored width stays unlimited
        base.MaximumSize = new Size(0, value.Height);
      }
    }
    #region IXtraResizableControl
    event EventHandler IXtraResizableControl.Changed
    {
      add
      {
        this.Changed += value;
      }
      remove
      {
        this.Changed -= value;
      }
    }
    /// <summary>
    /// Triggers the Changed event
    /// </summary>
    protected void RaiseChanged()
    {
      if (Changed == null) return;
      Changed(this, EventArgs.Empty);
    }

    bool IXtraResizableControl.IsCaptionVisible
    {
      get
      {
        // The layout caption and size limits come from the inner editor.
        return ((IXtraResizableControl)(this.popupContainerEdit1)).IsCaptionVisible;
      }
    }

    Size IXtraResizableControl.MaxSize
    {
      get
      {
        return ((IXtraResizableControl)(this.popupContainerEdit1)).MaxSize;
      }
    }

    Size IXtraResizableControl.MinSize
    {
      get
      {
        return ((IXtraResizableControl)(this.popupContainerEdit1)).MinSize;
      }
    }
    #endregion

    /// <summary>
    /// Determines the average character size for a 62 character string
    /// This algorithm produces better results than the string.length * Character Size
    /// because different characters have different widths.
    /// </summary>
    private void CalcAverageCharWidth()
    {
      // This needs a window handle. The MaximumSize getter only calls it after checking
      // IsHandleCreated.
      using (Graphics g = Graphics.FromHwnd(this.Handle))
      {
        string sText = "AaBbCcDdEeFfGgHhIiJjKkLlMmNnOoPpQqRrSsTtUuVvWwXxYyZz0123456789";
        SizeF objSize = this.Appearance.CalcTextSize(g, sText, 0);
        // 62 is the length of sText: 26 upper case letters, 26 lower case letters and 10 digits.
        // For example, a measured width of 434 px gives an average of 7 px.
        this._nAverageCharWidth = objSize.Width / 62f;
      }
    }

    /// <summary>
    /// Returns True is this control is using data binding       
    /// </summary>
    /// <returns></returns>
    private bool IsBindingActive()
    {
      bool bBindingActive = false;
      // Only the first binding is checked.
      if (this.DataBindings.Count > 0)
      {
        if (this.DataBindings[0].IsBinding)
        {
          bBindingActive = true;
        }
      }
      return bBindingActive;
    }
    /// <summary>
    /// Clear out the max length and recalculate it when the control is next displayed.
    /// This is useful if you allow the user select a new table.
    /// </summary>
    /// <remarks>
    /// If the underlying field is changed for the underlying table, the client program must still call ForceReload,
    /// however the text box max length may not be allowed to adjust to the new size.
    /// </remarks>
    public void ResetMaxLength()
    {
      this.Properties.MaxLength = 0;
      // Setting MaxLength to 0 makes the next MaximumSize query measure it again. Changed tells a
      // layout control to query the size again.
      RaiseChanged();
    }

    /// <summary>
    /// Returns a number between 1 and 255 as the width of the TextBox based upon the type of the Field.
    /// </summary>
    /// <returns>Maximum number of character text box can hold</returns>
    public int GetMaxChars()
    {
      Csla.WORMapper.Util.DataColumnInfo objColInfo;
      Type objType;
      string sPrimaryKey;
      // -1 means the length is unknown. Callers treat any value of 0 or less as "no limit" and
      // leave MaxLength and the width alone.
      int nMaxLength = -1;  // imply unknow string length

      if (!string.IsNullOrEmpty(this.TableName))
      {
        objType = Csla.WORMapper.DataHelper.Global.GetEntityType(this.TableName);

        // DisplayMember takes precedence. The table's primary key is used only when no
        // DisplayMember is set.
        sPrimaryKey = this.DisplayMember;
        if (string.IsNullOrEmpty(sPrimaryKey))
        {
          sPrimaryKey = ValviVik.CribMaster.Util.DataHelper.GetPrimaryKey(objType);
        }
        if (!string.IsNullOrEmpty(sPrimaryKey))
        {
          objColInfo = Csla.WORMapper.DatabaseHelper.GetColumnInfo(objType, sPrimaryKey);
          if (objColInfo != null)
          {
            if (objColInfo.IsString)
            {
              nMaxLength = objColInfo.ColumnSize;
              // limit the width to 255 characters.
              if (nMaxLength > 255)
              {
                // Strings wider than 255 characters are capped, which keeps the auto width
                // bounded.
                nMaxLength = 255;
              }
            }
            else
            {
              if (objColInfo.IsInteger)
              {
                // int.MaxValue has 10 digits; one more character leaves room for a minus sign,
                // giving 11.
                nMaxLength = int.MaxValue.ToString().Length + 1;
              }
              else
              {
                nMaxLength = -1;  // imply unknow string length  
              }
            }
          }
        }
      }
      return nMaxLength;
    }
    public event PropertyChangedEventHandler PropertyChanged;
    #endregion

    #region Properties

    /// <summary>
    /// Gets & Sets the name of the data table
    /// </summary>
    public string TableName
    {
      get
      {
        return this._popupGrid.TableName;
      }
      set
      {
        this._popupGrid.TableName = value;
      }
    }

    /// <summary>
    /// Gets settings specific to the current RepositoryItemPopupContainerEdit object.
    /// </summary>
    [Category("Properties")]
    [Description("Gets settings specific to the current RepositoryItemPopupContainerEdit object.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public RepositoryItemPopupContainerEdit Properties
    {
      get
      {
        return this.popupContainerEdit1.Properties;
      }
    }

    /// <summary>
    /// The StyleController property value.
    /// </summary>
    public virtual IStyleController StyleController
    {
      get
      {
        return this.popupContainerEdit1.StyleController;
      }
      set
      {
        this.popupContainerEdit1.StyleController = value;
      }
    }

    /// <summary>       
    /// Gets underlying PopupContainerEdit Control         
    /// </summary>
    /// <remarks>
    /// To use all features, Use this if you absolutely have to.  Be aware that
    /// most control properties will operate on the underlying text box.
    /// </remarks>
    /// <see cref="DevExpress.XtraEditors.PopupContainerEdit"/>
    public PopupContainerEdit EditControl
    {
      get
      {
        return this.popupContainerEdit1;
      }
    }

    /// <summary>
    /// Filter used for Popup Grid Column
    /// </summary>
    public string Filter
    {
      get
      {
        return this._popupGrid.Filter;
      }
      set
      {
        this._popupGrid.Filter = value;
      }
    }

    /// <summary>
    /// Event to allow the client to specify how to get the data.
    /// </summary>
    public event GetDataEventHandler GetDataEvent
    {
      add
      {
        this._popupGrid.GetDataEvent += value;
      }
      remove
      {
        this._popupGrid.GetDataEvent -= value;
      }
    }
    /// <summary>
    /// Event to allow the client to specify a custom action when a requery is forced.
    /// </summary>
    public event GetResultEventHandler OnGetForceReload
    {
      add
      {
        this._popupGrid.OnGetForceReload += value;
      }
      remove
      {
        this._popupGrid.OnGetForceReload -= value;
      }
    }
    /// <summary>
    /// Call ForceReload to reload the underlying table used by the popup grid.
    /// </summary>
    /// <remarks>
    /// You should call this if you change the conditions in the filter or your GetDataEvent that needs to
    /// reload the underlying table.  This will force the control to requery or reload the data.
    /// </remarks>
    /// <see cref="GetMaxChars"/>
    /// <seealso cref="ResetMaxLength"/>
    public void ForceReload()
    {
      this._popupGrid.ForceReload();
    }

    /// <summary>
    /// Occurs when a button editor's button is clicked.
    /// </summary>
    [Category("Events")]
    [Description("Occurs when a button editor's button is clicked.")]
    public event ButtonPressedEventHandler ButtonClick
    {
      add
      {
        this.popupContainerEdit1.ButtonClick += value;
      }
      remove
      {
        this.popupContainerEdit1.ButtonClick -= value;
      }
    }

    /// <summary>
    /// Returns the first button that has the type EditorButtonKind.Ellipsis
    /// </summary>
    /// <see cref="FindEditorButton"/>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EditorButton EditorButton
    {
      get
      {
        // Reading this property adds an Ellipsis button to Buttons when none exists, so the result
        // is not null.
        return this.FindEditorButton(true);
      }
    }

    /// <summary>
    /// Gets or sets whether an empty display text is stored as null.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UseNullForEmptyString
    {
      get;

      set;
    }

    /// <summary>
    /// Returns an <see cref="EditorButton"/> object representing the first button that has the type <see cref="ButtonPredefines.Ellipsis"/>.
    /// </summary>
    /// <param name="bAddIfMissing">
    /// <see cref="Boolean"/> value indicating if the button should be automatically added when not found.
    /// </param>
    /// <see cref="DevExpress.XtraEditors.Controls.ButtonPredefines"/>
    /// <returns><see cref="EditorButton"/></returns>
    /// <remarks><para>
    /// If the button is not found and AddIfMissing is set to <b>true</b>,
    /// the button is added to the 'Buttons' collection and returned to the caller.
    /// </para></remarks>
    public EditorButton FindEditorButton(bool bAddIfMissing)
    {
      return FindEditorButton(ButtonPredefines.Ellipsis, bAddIfMissing);
    }


    /// <summary>
    /// Searches the repository Button Editor collection and finds the first button that has the type sType.  
    /// </summary>
    /// <param name="kind">Type of editor button to search for</param>
    /// <param name="bAddIfMissing">
    /// <see cref="Boolean"/> value indicating if the indicated button should be automatically added when not found in 'Buttons' collection.
    /// </param>
    /// <see cref="DevExpress.XtraEditors.Controls.ButtonPredefines"/>
    /// <returns><see cref="EditorButton"/>Editor Button of Type EditorButtonKind sType Or Null if not found.</returns>
    /// <remarks><para>If the button is not found and AddIfMissing is set to <b>true</b>,
    /// the button is added to the 'Buttons' collection and returned to the caller.</para>
    /// </remarks>
    public EditorButton FindEditorButton(ButtonPredefines kind, bool bAddIfMissing)
    {
      EditorButton btn = null;
      foreach (EditorButton btnSearch in this.popupContainerEdit1.Properties.Buttons)
      {
        if (btnSearch.Kind == kind)
        {
          btn = btnSearch;
          break;
        }
      }
      if ((btn == null) && bAddIfMissing)
      {
        btn = new EditorButton();
        btn.Kind = kind;
        this.popupContainerEdit1.Properties.Buttons.Add(btn);
      }
      return btn;
    }
    /// <summary>
    /// Returns the style of the Text Box.  Style determines if control is Fixed, DropDown, or allows the user to enter entry into Text Box.
    /// </summary>
    public TextEditStyles TextEditStyle
    {
      get
      {
        return this.EditControl.Properties.TextEditStyle;
      }
      set
      {
        this.EditControl.Properties.TextEditStyle = value;
      }
    }

    /// <summary>
    /// A <see cref="String"/> array of column <b>fieldnames</b> to be included in the Popup Grid.
    /// </summary>
    /// <remarks>
    /// An empty list indicates all columns will be included in the grid
    /// </remarks>
    public string[] ColumnNames
    {
      get
      {
        return this._popupGrid.ColumnNames;
      }
      set
      {
        this._popupGrid.ColumnNames = value;
      }
    }
    /// <summary>
    /// Object used to generate the popup grid dialog displayed to the user  
    /// </summary>
    /// <see cref="PopupGrid"/>
    public PopupGrid PopupGrid
    {
      get
      {
        return this._popupGrid;
      }
    }
    
    /// <summary>
    /// Specifies the back-end object the <b>PopupGridEdit</b> is bound to.
    /// </summary>
    /// <see cref="Object"/>
    /// <remarks>
    /// This is an optional property. 
    /// Typically, you will just use <see cref="TableName">TableName</see> and bind this control to the object return by the DataAccess method.
    /// </remarks>
    public object DataSource
    {
      get
      {
        return this._dataSource;
      }
      set
      {
        this._dataSource = value;
      }
    }


    /// <summary>
    /// Gets or Sets the field or property to display.
    /// </summary>      
    public string DisplayMember
    {
      get
      {
        return this._popupGrid.DisplayMember;
      }
      set
      {
        this._popupGrid.DisplayMember = value;
      }
    }

    /// <summary>
    /// Text that will be displayed to the user. DataSource is notified when text changes.
    /// </summary>
    [System.ComponentModel.Bindable(true)]
    public string DisplayText
    {
      get
      {
        return this._displayText;
      }
      set
      {
        // The equality guard stops the loop between this setter and the EditValueChanged handler,
        // which writes Text back into DisplayText. It also keeps PropertyChanged from firing for
        // repeated identical values.
        if (value != this._displayText)
        {
          // With UseNullForEmptyString, an empty string is stored as null, so the bound source
          // receives null rather than "".
          if (UseNullForEmptyString)
            this._displayText = string.IsNullOrEmpty(value) ? null : value;
          else
            this._displayText = value;
          this.Invalidate(true);
          // Text is pushed into the editor only when the control is disabled, when the value is
          // typed text, or when the shown text differs. A selected object whose text already
          // matches is left untouched.
          if (!this.Enabled || this.EditControl.EditValue is string || string.Compare(this.EditControl.Text, this._displayText) != 0)
          {
            this.EditControl.Text = this._displayText;
          }

          if (this.PropertyChanged != null)
          {
            // DisplayText is the default binding property, so this notification is what lets a
            // binding see the new text.
            this.PropertyChanged(this, new PropertyChangedEventArgs("DisplayText"));
          }
        }
      }
    }


    /// <summary>
    /// Returns The Text that the value that the user actually typed in.
    /// </summary>
    public object EditValue
    {
      get
      {
        return popupContainerEdit1.EditValue;
      }
      set
      {
        popupContainerEdit1.EditValue = value;
      }
    }
    #endregion

    #region Events

    /// <summary>
    /// The EditValue  of this control has changed.
    /// </summary>
    public event EventHandler EditValueChanged;

    private void popupContainerEdit1_EditValueChanged(object sender, EventArgs e)
    {
      // A typed or selected value becomes the new DisplayText, which raises PropertyChanged for
      // any binding.
      this.DisplayText = this.popupContainerEdit1.Text;
      if (this.EditValueChanged != null)
        this.EditValueChanged(this, e);
    }

    #region QueryDisplayText event code
    /// <summary>
    /// Supplies the text shown in the edit control for its current value.
    /// </summary>
    /// <param name="sender"><see cref="Object"/></param>
    /// <param name="e"><see cref="QueryDisplayTextEventArgs"/></param>
    /// <remarks>
    /// Because we use PopupGridEdit to edit data which presents itself differently just depending upon weither
    /// the user typed it in or the user selected it; this event must do some special manipulation. There are several cases:
    /// Because the user should always be able to enter text i.e., the control is identical to a dropdown and search control:
    /// 1) The user defines the filter and fills in the underlying string but the native value is not set from the grid.  The user is searching.
    /// 2) The user clicks on the grid to set the native values of the control which could be of various types because the native value
    /// is an object and the string showing in the control is the concatenation of the properties defined by the designer
    /// 3) When loading the control: the native value is filled by the client, but the text isn't yet filled out
    /// If the native value is of type string, then we can assume the user typed it in, in all other cases the native value
    /// can not allow the user to type in the text.
    /// </remarks>
    private void popupContainerEdit1_QueryDisplayText(object sender, QueryDisplayTextEventArgs e)
    {
      object objNativeValue;
      string sDisplayText;
      // Scenerio 1: User typed in name, No native value defined
      //  or the user typed in name, and it changed the native value
      if (e.EditValue is string)
      {
        // Typed text is stored as DisplayText as well as shown, so it survives until a record is
        // picked.
        this.DisplayText = (string)e.EditValue;
        if (string.IsNullOrEmpty((string)e.EditValue))
        {
          e.DisplayText = this.popupContainerEdit1.Properties.NullText;
        }
        else
        {
          e.DisplayText = this.DisplayText;
        }
      }
      // Case 2: The native value is set.
      else if (e.EditValue != null)
      {
        if (!string.IsNullOrEmpty(this.DisplayMember))
        {
          // The shown text is the DisplayMember property of the picked object. Without a
          // DisplayMember, the object's own ToString is used.
          objNativeValue = ValviVik.CribMaster.Util.ReflectHelper.GetPropertyValue(e.EditValue, this.DisplayMember);
        }
        else
        {
          objNativeValue = e.EditValue;
        }
        if (objNativeValue != null)
        {
          sDisplayText = objNativeValue.ToString();
        }
        else
        {
          sDisplayText = null;
        }
        if (string.IsNullOrEmpty(sDisplayText))
        {
          e.DisplayText = this.popupContainerEdit1.Properties.NullText;
        }
        else
        {
          e.DisplayText = sDisplayText;
        }
      }
      // Scenario 3 either the control is loading the text or we are waiting on the user to select a value.
      else
      {
        // With no value, the last DisplayText is shown. This keeps text supplied by the client
        // while the value is still empty.
        sDisplayText = this.DisplayText;
        if (string.IsNullOrEmpty(sDisplayText))
        {
          e.DisplayText = this.popupContainerEdit1.Properties.NullText;
        }
        else
        {
          e.DisplayText = sDisplayText;
        }
      }
    }
    #endregion

    #endregion

    #region ICustomErrorProvider Members

    void ICustomErrorProvider.SetError(Control control, string errorText, ErrorType errorType)
    {
      // The control argument is ignored. Errors are always attached to the inner editor, so the
      // icon sits beside the edit box.
      this.dxErrorProvider1.SetError(this.EditControl, errorText, errorType);
    }

    #endregion

    #region ISupportInitialize Members

    public void BeginInit()
    {
    }
    public void EndInit()
    {
      if (this.EditorButton == null)
      {
        this.popupContainerEdit1.Properties.Buttons.AddRange(new EditorButton[] {
        new EditorButton()});
      }
      if (this.AutoMinPopupSize)
      {
        this.SetDefaultPopupMinSize();
      }
      if (string.IsNullOrEmpty(this.ColumnProfileKey) && !string.IsNullOrEmpty(this.TableName))
      {
        // The default profile key is built only when none was set and a table is known. For
        // example, TableName "Item" with Name "pgeItem" gives "ITEM-PGEITEM".
        string sProfileKey = this.TableName + "-" + this.Name;
        this.ColumnProfileKey = sProfileKey.ToUpperInvariant();
      }
    }
    #endregion
    public static void SetDefaultPopupMinSize(Control ctl, RepositoryItemPopupContainerEdit editor)
    {
      // Nothing is applied until the control has a parent.
      if (ctl.Parent != null)
      {
        editor.PopupFormMinSize = GetDefaultPopupMinSize();
      }
    }
    public static Size GetDefaultPopupMinSize()
    {
      Size scSize = Screen.PrimaryScreen.WorkingArea.Size;
      // One third of the width and half of the height of the primary screen's working area. For
      // example, 1920 x 1040 gives 640 x 520, whichever monitor the form is on.
      return new Size(scSize.Width / 3, scSize.Height / 2);
    }
    private void SetDefaultPopupMinSize()
    {
      SetDefaultPopupMinSize(this, this.Properties);
    }

    /// <summary>
    /// This event is exposed only through IXtraResizableControl.Changed.
    /// </summary>
    private event EventHandler Changed;
  }
}
