namespace CribMasterWebService
{
    public partial class DBStatus
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label statusLabel;

        protected global::System.Web.UI.WebControls.Label errorMessage;
    }
}
