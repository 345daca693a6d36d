<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_Home" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Home</title></head>
<body>
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <p><asp:Label ID="lblTime" runat="server" /></p>
            <p><asp:Label ID="loginTime" runat="server" /></p>
            <p><asp:Label ID="WorkingHr" runat="server" /></p>
            <p>State : <asp:Label ID="lblState" runat="server" /></p>
            <p>Total Break Time (minutes) : <asp:Label ID="TotalBreakTime" runat="server" /></p>
            <asp:Panel ID="Panel1" runat="server">
                Break Type <asp:DropDownList ID="Break_Type" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="Break_Type" InitialValue="0" ErrorMessage="Break Type Required." />
                <asp:Button ID="btnBreak" runat="server" Text="Break" OnClick="btnBreak_Click" />
                <p>Break Started : <asp:Label ID="BreakStartFrom" runat="server" /></p>
            </asp:Panel>
            <asp:Timer ID="Timer1" runat="server" Interval="60000" OnTick="Timer1_Tick" />
        </ContentTemplate>
    </asp:UpdatePanel>
    </form>
</body>
</html>
