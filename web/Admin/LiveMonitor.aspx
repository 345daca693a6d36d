<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_LiveMonitor" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Live Monitor</title></head>
<body>
    <form id="form1" runat="server">
        <h3>Live Monitor</h3>
        <asp:GridView ID="GridView1" runat="server" />
        <div style="display:none"><asp:Label ID="lblAddRight" runat="server" /><asp:Label ID="lblEditRight" runat="server" /><asp:Label ID="lblDelRight" runat="server" /></div>
    </form>
</body>
</html>
