<%@ Page Language="C#" AutoEventWireup="true" Inherits="Left" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>Menu</title></head>
<body>
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <ajaxToolkit:Accordion ID="Accordion1" runat="server">
        <ajaxToolkit:AccordionPane ID="AccordionPane1" runat="server">
            <Header><b>Masters</b></Header>
            <Content>
                <asp:DataList ID="dlMaster" runat="server">
                    <ItemTemplate>
                        <asp:HyperLink runat="server" NavigateUrl='<%# Eval("Form_Url") %>' Text='<%# Eval("Menu_Name") %>' Target="main" />
                    </ItemTemplate>
                </asp:DataList>
            </Content>
        </ajaxToolkit:AccordionPane>
    </ajaxToolkit:Accordion>
    </form>
</body>
</html>
