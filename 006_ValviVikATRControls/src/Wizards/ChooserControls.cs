/*
 * Grid pickers for the set-up wizards. Each subclass fills the shared binding source, and typing
 * in the search box filters the grid through GridSearcher. AllowNext loads the record by its key
 * and asks IsGhosted whether it may go further. IsGhosted calls the subclass's OnGhost: for bins
 * and transactions, OnGhost wraps the selection in its own event args, raises GhostHandler, and
 * copies Ghost and GhostMessage back. Items are refused only when null. TransChooserControl also
 * passes cancelled transactions on to its owner.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.CribMaster.Data;

namespace ValviVik.ATR.Controls.Wizards
{
    /// <summary>
    /// The list a set-up wizard picks its record from: a searchable grid over a binding source.
    /// A row the owner ghosts (GhostHandler) is greyed and cannot be taken further.
    /// </summary>
    public abstract class ChooserControl<T> : XtraUserControl where T : class
    {
        private readonly GridControl _grid = new GridControl();
        private readonly GridView _view;
        private readonly TextEdit _search = new TextEdit();

        protected ChooserControl()
        {
            // The view is built on the grid before it becomes MainView; with editing off, rows can
            // be picked but not changed.
            _view = new GridView(_grid);
            _grid.MainView = _view;
            _grid.Dock = DockStyle.Fill;
            _view.OptionsBehavior.Editable = false;
            _search.Dock = DockStyle.Top;
            // Every change to the search text runs the search again over the view, using the whole
            // current text.
            _search.EditValueChanged += (s, e) => GridSearcher.Search(_view, _search.Text);
            // Created in the base constructor so subclass constructors, which run after it, can
            // set its DataSource.
            BindingSource = new BindingSource();
            _grid.DataSource = BindingSource;
            // Added before the top-docked search box so that, in WinForms dock order, the search
            // box takes the top edge and the grid fills the rest.
            Controls.Add(_grid);
            Controls.Add(_search);
        }

        protected BindingSource BindingSource { get; private set; }

        /// <summary>Asks the owner whether a row is ghosted, and why.</summary>
        protected bool IsGhosted(T selected, out string message)
        {
            message = null;
            // A null record counts as ghosted without asking the owner, so AllowNext is false with
            // no message.
            if (selected == null) return true;
            var args = new ChooserGhostEventArgs<T>(selected);
            // With no GhostHandler attached, Ghost stays false and the row is allowed.
            OnGhost(args);
            message = args.GhostMessage;
            return args.Ghost;
        }

        /// <summary>
        /// Overrides set Ghost and GhostMessage on the args; one that sets nothing allows every
        /// non-null row.
        /// </summary>
        protected abstract void OnGhost(ChooserGhostEventArgs<T> args);
    }

    public class ChooserGhostEventArgs<T> : EventArgs
    {
        public ChooserGhostEventArgs(T selected)
        {
            Selected = selected;
        }

        public T Selected { get; private set; }
        public bool Ghost { get; set; }
        public string GhostMessage { get; set; }
    }

    /// <summary>Picks a bin: the kiosk's bins, or those the owner's fetch returns.</summary>
    public class BinChooserControl : ChooserControl<STATION>
    {
        /// <summary>
        /// Gives GhostHandler subscribers a bin-specific args type; OnGhost copies their answer
        /// back into the base args.
        /// </summary>
        public class ChooserGhostEventArgs : ChooserGhostEventArgs<STATION>
        {
            public ChooserGhostEventArgs(STATION selected) : base(selected)
            {
            }
        }

        public event EventHandler<ChooserGhostEventArgs> GhostHandler;

        /// <summary>
        /// The default fetch loads the editable STATION list under the downloader's station filter.
        /// </summary>
        public BinChooserControl() : this(() => WORMapperBusinessBase<STATION>.GetEditableRootList(BOL.DataDownloader.GetStationFilter(), "CRIBBIN"))
        {
        }

        public BinChooserControl(Func<IList> fetch)
        {
            // The fetch runs once, here; this class never reloads the list.
            BindingSource.DataSource = fetch();
        }

        public BindingSource StationBindingSource
        {
            get { return BindingSource; }
        }

        /// <summary>Whether the bin may be taken further (it is not ghosted).</summary>
        public bool AllowNext(string cribBin)
        {
            string message;
            // The bin is loaded again by its key rather than taken from the grid row, and the
            // ghost message is dropped.
            return !IsGhosted(WORMapperBusinessBase<STATION>.Get(cribBin), out message);
        }

        protected override void OnGhost(ChooserGhostEventArgs<STATION> args)
        {
            var e = new ChooserGhostEventArgs(args.Selected);
            if (GhostHandler != null) GhostHandler(this, e);
            args.Ghost = e.Ghost;
            args.GhostMessage = e.GhostMessage;
        }
    }

    /// <summary>Picks an item of the suite.</summary>
    public class ItemChooserControl : ChooserControl<INVENTRY>
    {
        public ItemChooserControl()
        {
            // Loads the editable item list once at construction, passing an empty filter string.
            BindingSource.DataSource = WORMapperBusinessBase<INVENTRY>.GetEditableRootList(string.Empty, "ITEMNUMBER");
        }

        public BindingSource ItemBindingSource
        {
            get { return BindingSource; }
        }

        /// <summary>
        /// Sets nothing, so Ghost stays false and only a null item is refused.
        /// </summary>
        protected override void OnGhost(ChooserGhostEventArgs<INVENTRY> args)
        {
        }
    }

    /// <summary>Picks a transaction of a bin; the owner fills TransBindingSource.</summary>
    public class TransChooserControl : ChooserControl<TRANS>
    {
        public class TransChooserGhostEventArgs : ChooserGhostEventArgs<TRANS>
        {
            public TransChooserGhostEventArgs(TRANS selected) : base(selected)
            {
            }
        }

        public class TransCancelledEventArgs : EventArgs
        {
            public TransCancelledEventArgs(TRANS cancelled)
            {
                Cancelled = cancelled;
            }

            public TRANS Cancelled { get; private set; }
        }

        public event EventHandler<TransChooserGhostEventArgs> GhostHandler;
        public event EventHandler<TransCancelledEventArgs> TransactionCancelled;

        /// <summary>
        /// Nothing is loaded here; the owner sets this source's DataSource.
        /// </summary>
        public BindingSource TransBindingSource
        {
            get { return BindingSource; }
        }

        /// <summary>Whether the transaction may be taken further (it is not ghosted).</summary>
        public bool AllowNext(int transNumber)
        {
            string message;
            // The transaction is loaded again by its number, and the ghost message is dropped.
            return !IsGhosted(WORMapperBusinessBase<TRANS>.Get(transNumber), out message);
        }

        /// <summary>Reports a transaction cancelled, so the owner reloads its bin.</summary>
        public void OnTransactionCancelled(TRANS cancelled)
        {
            // Only raises the event; reloading the bin's list is left to the handler.
            if (TransactionCancelled != null) TransactionCancelled(this, new TransCancelledEventArgs(cancelled));
        }

        protected override void OnGhost(ChooserGhostEventArgs<TRANS> args)
        {
            var e = new TransChooserGhostEventArgs(args.Selected);
            // The handler sees its own args object, so the answer must be copied back into the
            // base args for IsGhosted to read it.
            if (GhostHandler != null) GhostHandler(this, e);
            args.Ghost = e.Ghost;
            args.GhostMessage = e.GhostMessage;
        }
    }
}
