<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DBStatus.aspx.cs" Inherits="CribMasterWebService.DBStatus" %>
<!DOCTYPE html>
<html>
<head>
    <title>DB Status</title>
</head>
<body>
    <form id="form1" runat="server">
        <% ShowDBStatus(); %>
        <asp:Label ID="statusLabel" runat="server" /><br />
        <asp:Label ID="errorMessage" runat="server" />
    </form>
</body>
</html>
