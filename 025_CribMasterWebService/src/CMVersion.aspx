<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CMVersion.aspx.cs" Inherits="CribMasterWebService.CMVersion" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Versions</title>
</head>
<body>
    <form id="form1" runat="server">
        <% ShowFileVersions(); %>
        <asp:Table ID="Table1" runat="server" />
    </form>
</body>
</html>
