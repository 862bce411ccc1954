/*
 * Checks whether the database can be reached by making one EMPLOYEE.GetFirst call with an empty
 * argument. If any exception is thrown, a failure status is shown and the exception message goes
 * in errorMessage.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using ValviVik.CribMaster.Data;

namespace CribMasterWebService
{
    public partial class DBStatus : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public void ShowDBStatus()
        {
            try
            {
                EMPLOYEE.GetFirst("");
                statusLabel.Text = "DB connection is good";
            }
            catch (Exception ex)
            {
                statusLabel.Text = "Connection Failed!";
                errorMessage.Text = ex.Message;
            }
        }
    }
}
