<%@ Page Language="C#" AutoEventWireup="true" Inherits="login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Login</title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2><asp:Label ID="LblCompanyName" runat="server" Text="Attendance Management System" /></h2>
            <div id="ShowError" runat="server" visible="false"><asp:Label ID="ErrorMessage" runat="server" ForeColor="Red" /></div>
            <p>User Name <asp:TextBox ID="UserName" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldAdminUserName" runat="server" ControlToValidate="UserName" ErrorMessage="User Name Required." /></p>
            <p>Password <asp:TextBox ID="Password" runat="server" TextMode="Password" />
                <asp:RequiredFieldValidator ID="RequiredFieldAdminPassword" runat="server" ControlToValidate="Password" ErrorMessage="Password Required." /></p>
            <asp:Button ID="Login" runat="server" Text="Login" OnClick="AdminLogin_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
    </form>
</body>
</html>
