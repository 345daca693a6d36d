<%@ Page Language="C#" MasterPageFile="~/Admin/MasterPage.master" AutoEventWireup="true" Inherits="Admin_ProjectMaster" Title="Projects" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<div>
    <asp:ImageButton ID="imgBtnAdd" runat="server" AlternateText="Add" OnClick="imgBtnAdd_Click" />
    <asp:ImageButton ID="imgBtnSave" runat="server" AlternateText="Save" CausesValidation="false" OnClientClick="if (!Page_ClientValidate('Entry')) return false;" OnClick="imgBtnSave_Click" />
    <asp:ImageButton ID="imgBtnCancel" runat="server" AlternateText="Cancel" OnClick="imgBtnCancel_Click" />
    <asp:ImageButton ID="imgBtnDelete" runat="server" AlternateText="Delete" OnClientClick="return confirm('Delete this record?');" OnClick="imgBtnDelete_Click" />
    <asp:ImageButton ID="imgBtnFirst" runat="server" AlternateText="First" OnClick="imgBtnFirst_Click" />
    <asp:ImageButton ID="imgBtnPrevious" runat="server" AlternateText="Previous" OnClick="imgBtnPrevious_Click" />
    <asp:ImageButton ID="imgBtnNext" runat="server" AlternateText="Next" OnClick="imgBtnNext_Click" />
    <asp:ImageButton ID="imgBtnLast" runat="server" AlternateText="Last" OnClick="imgBtnLast_Click" />
</div>
<ajaxToolkit:TabContainer ID="TabContainer1" runat="server" OnActiveTabChanged="TabContainer1_ActiveTabChanged">
    <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Entry"><ContentTemplate>
        <p>Project Name <asp:TextBox ID="Project_Name" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="Project_Name" ValidationGroup="Entry" ErrorMessage="Project Name Required." /></p>
        <p><asp:CheckBox ID="IsActive" runat="server" Text="Active" Checked="true" /></p>
        <div style="display:none">
            <asp:Label ID="lblBreakId" runat="server" /><asp:Label ID="lblCurrentPosition" runat="server" Text="0" /><asp:Label ID="lblRowId" runat="server" Text="0" />
            <asp:Label ID="lblMode" runat="server" Text="Edit" /><asp:Label ID="lblAddRight" runat="server" />
            <asp:Label ID="lblEditRight" runat="server" /><asp:Label ID="lblDelRight" runat="server" />
        </div>
    </ContentTemplate></ajaxToolkit:TabPanel>
    <ajaxToolkit:TabPanel ID="TabPanel2" runat="server" HeaderText="Search"><ContentTemplate>
        <p><asp:DropDownList ID="ddSearch" runat="server">
                <asp:ListItem>--Select--</asp:ListItem><asp:ListItem Value="nProject_ID">Project Id</asp:ListItem><asp:ListItem Value="sProject_Name">Project Name</asp:ListItem>
            </asp:DropDownList>
            <asp:DropDownList ID="Search_Opr1" runat="server"><asp:ListItem>=</asp:ListItem><asp:ListItem>Start With</asp:ListItem><asp:ListItem>End With</asp:ListItem><asp:ListItem>Like</asp:ListItem></asp:DropDownList>
            <asp:TextBox ID="txtSearch" runat="server" /></p>
        <p><asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal"><asp:ListItem Selected="True">AND</asp:ListItem><asp:ListItem>OR</asp:ListItem></asp:RadioButtonList></p>
        <p><asp:DropDownList ID="ddSearch1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddSearch1_SelectedIndexChanged">
                <asp:ListItem>--Select--</asp:ListItem><asp:ListItem Value="nProject_ID">Project Id</asp:ListItem><asp:ListItem Value="sProject_Name">Project Name</asp:ListItem>
            </asp:DropDownList>
            <asp:DropDownList ID="Search_Opr2" runat="server"><asp:ListItem>=</asp:ListItem><asp:ListItem>Start With</asp:ListItem><asp:ListItem>End With</asp:ListItem><asp:ListItem>Like</asp:ListItem></asp:DropDownList>
            <asp:TextBox ID="txtSearch1" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtSearch1" Enabled="false" ValidationGroup="Search" ErrorMessage="Second Search Value Required." />
            <asp:Button ID="BtnSearch" runat="server" Text="Search" ValidationGroup="Search" OnClick="BtnSearch_Click" /></p>
        <p><asp:ImageButton ID="printButton" runat="server" AlternateText="Print" OnClick="printButton_Click" />
            <asp:ImageButton ID="printExcel" runat="server" AlternateText="Excel" OnClick="printExcel_Click" />
            <asp:ImageButton ID="printWord" runat="server" AlternateText="Word" OnClick="printWord_Click" /></p>
        <asp:DataGrid ID="dgvSearchGrid" runat="server" OnItemCommand="dgvSearchGrid_ItemCommand">
            <Columns><asp:ButtonColumn CommandName="Edit" Text="Edit" /></Columns>
        </asp:DataGrid>
    </ContentTemplate></ajaxToolkit:TabPanel>
</ajaxToolkit:TabContainer>
</ContentTemplate></asp:UpdatePanel>
</asp:Content>
