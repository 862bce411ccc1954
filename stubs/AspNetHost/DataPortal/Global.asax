<%@ Application Language="C#" %>
<script runat="server">
    // Stand-in for the data portal server application (not in the repository): the server role,
    // and the suite's security manager for permission checks.
    void Application_Start(object sender, EventArgs e)
    {
        ValviVik.CribMaster.BOL.ContextHelper.ApplicationRole = ValviVik.CribMaster.BOL.ContextHelper.ApplicationRoleType.Server;
        ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = ValviVik.CribMaster.BOL.WxUser.SecurityManager.Global;
    }
</script>
