<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_Report" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Report</title></head>
<body>
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h3>Attendance Report</h3>
    <p>Date (MM/dd/yyyy) <asp:TextBox ID="From_Date" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="From_Date" ErrorMessage="Date Required." /></p>
    <asp:RadioButtonList ID="rbDisposed" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Selected="True">Weekly</asp:ListItem><asp:ListItem>Monthly</asp:ListItem><asp:ListItem>Day</asp:ListItem>
    </asp:RadioButtonList>
    <p>User <asp:DropDownList ID="User_Name" runat="server" /> Project <asp:DropDownList ID="Project_Name" runat="server" /></p>
    <asp:Button ID="btnSearch" runat="server" Text="Show Report" OnClick="btnSearch_Click" />
    </form>
</body>
</html>
