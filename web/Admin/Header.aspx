<%@ Page Language="C#" AutoEventWireup="true" Inherits="Header" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>Header</title></head>
<body>
    <form id="form1" runat="server">
        <b>Attendance Management System</b> &nbsp; <asp:LoginName ID="LoginName1" runat="server" />
        &nbsp; <asp:HyperLink ID="Home" runat="server" Target="_top" Text="Home" />
        | <asp:HyperLink ID="Logout" runat="server" Target="_top" NavigateUrl="~/logout.aspx" Text="Log out" />
    </form>
</body>
</html>
