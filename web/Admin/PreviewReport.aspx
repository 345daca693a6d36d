<%@ Page Language="C#" AutoEventWireup="true" Inherits="ASP.Admin_PreviewReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Report Preview</title></head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="getdate" runat="server" />
        <asp:Button ID="btntoExcel" runat="server" Text="Export to Excel" OnClick="btntoExcel_Click" />
        <asp:PlaceHolder ID="PlaceHolder1" runat="server" />
    </form>
</body>
</html>
