/*
 * Wraps a WebBrowser that opens the CatalogUrl setting on Load and on Home, and steps through its
 * history on Back and Forward. It passes each DocumentCompleted outward.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Browses the online catalog (the CatalogUrl setting); the main toolbar's home, back and
    /// forward buttons drive it.
    /// </summary>
    public class CatalogScreen : XtraUserControl, IHaveState
    {
        private readonly WebBrowser _browser = new WebBrowser();

        public event WebBrowserDocumentCompletedEventHandler DocumentCompleted;

        public CatalogScreen()
        {
            Name = "CatalogScreen";
            _browser.Dock = DockStyle.Fill;
            _browser.ScriptErrorsSuppressed = true;
            // The sender passed on is the inner browser, not this control.
            _browser.DocumentCompleted += (s, e) => { if (DocumentCompleted != null) DocumentCompleted(s, e); };
            Controls.Add(_browser);
            Load += (s, e) => Home();
        }

        public UIController.States MyState
        {
            get { return UIController.States.Catalog; }
        }

        public void Home()
        {
            string url = ValviVik.ATR.BOL.Properties.Settings.Default.CatalogUrl;
            // An empty or missing URL leaves the current page as it is.
            if (!string.IsNullOrEmpty(url))
                _browser.Navigate(url);
        }

        public void Back()
        {
            _browser.GoBack();
        }

        public void Forward()
        {
            _browser.GoForward();
        }
    }
}
