public partial class Admin_AgentBreakMaster
{
    protected global::System.Web.UI.WebControls.ImageButton imgBtnAdd;
    protected global::System.Web.UI.WebControls.ImageButton imgBtnSave;
    protected global::System.Web.UI.WebControls.ImageButton imgBtnCancel;
    protected global::System.Web.UI.WebControls.ImageButton imgBtnDelete;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    protected global::System.Web.UI.WebControls.ImageButton imgBtnFirst;
    protected global::System.Web.UI.WebControls.ImageButton imgBtnPrevious;
    protected global::System.Web.UI.WebControls.ImageButton imgBtnNext;
    protected global::System.Web.UI.WebControls.ImageButton imgBtnLast;
    protected global::System.Web.UI.WebControls.DropDownList ddSearch;
    protected global::System.Web.UI.WebControls.DropDownList Search_Opr1;
    protected global::System.Web.UI.WebControls.TextBox txtSearch;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
    protected global::System.Web.UI.WebControls.DropDownList ddSearch1;
    protected global::System.Web.UI.WebControls.DropDownList Search_Opr2;
    protected global::System.Web.UI.WebControls.TextBox txtSearch1;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
    protected global::System.Web.UI.WebControls.Button BtnSearch;
    protected global::System.Web.UI.WebControls.Panel Panel2;
    protected global::System.Web.UI.UpdatePanel UpdatePanel2;
    protected global::System.Web.UI.WebControls.Label lblUniqueId;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
    protected global::AjaxControlToolkit.ValidatorCalloutExtender RequiredFieldValidator4_ValidatorCalloutExtender;
    protected global::System.Web.UI.WebControls.DropDownList User_Name;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected global::System.Web.UI.WebControls.DropDownList User_State;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
    protected global::AjaxControlToolkit.ValidatorCalloutExtender RequiredFieldValidator3_ValidatorCalloutExtender;
    protected global::System.Web.UI.WebControls.TextBox Log_Time;
    protected global::AjaxControlToolkit.CalendarExtender Log_Time_CalendarExtender;
    protected global::System.Web.UI.WebControls.DropDownList FromHour;
    protected global::System.Web.UI.WebControls.DropDownList FromMinut;
    protected global::System.Web.UI.WebControls.TextBox Break_Off_Time;
    protected global::AjaxControlToolkit.CalendarExtender Break_Off_Time_CalendarExtender;
    protected global::System.Web.UI.WebControls.DropDownList BreakHR;
    protected global::System.Web.UI.WebControls.DropDownList BreakMin;
    protected global::System.Web.UI.WebControls.DropDownList Break_Type;
    protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender1;
    protected global::System.Web.UI.WebControls.Label lblCurrentPosition;
    protected global::System.Web.UI.WebControls.Label lblRowId;
    protected global::System.Web.UI.WebControls.Label lblMode;
    protected global::System.Web.UI.WebControls.Label lblAddRight;
    protected global::System.Web.UI.WebControls.Label lblEditRight;
    protected global::System.Web.UI.WebControls.Label lblDelRight;
    protected global::AjaxControlToolkit.TabPanel TabPanel1;
    protected global::System.Web.UI.WebControls.TextBox From_Date;
    protected global::AjaxControlToolkit.CalendarExtender From_Date_CalendarExtender;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
    protected global::AjaxControlToolkit.ValidatorCalloutExtender RequiredFieldValidator5_ValidatorCalloutExtender;
    protected global::System.Web.UI.WebControls.TextBox To_Date;
    protected global::AjaxControlToolkit.CalendarExtender To_Date_CalendarExtender;
    protected global::System.Web.UI.WebControls.DropDownList Search_User;
    protected global::System.Web.UI.WebControls.DropDownList Search_Break;
    protected global::System.Web.UI.WebControls.Button SearchBtn;
    protected global::System.Web.UI.WebControls.ImageButton printButton;
    protected global::System.Web.UI.WebControls.ImageButton printExcel;
    protected global::System.Web.UI.WebControls.ImageButton printWord;
    protected global::System.Web.UI.WebControls.DataGrid dgvSearchGrid;
    protected global::AjaxControlToolkit.TabPanel TabPanel2;
    protected global::AjaxControlToolkit.TabContainer TabContainer1;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::System.Web.UI.UpdateProgress UpdateProgress1;

    public new Administrator_MasterPage Master
    {
        get
        {
            return ((Administrator_MasterPage)(base.Master));
        }
    }
}
