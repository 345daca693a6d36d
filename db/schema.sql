-- The site's SQL Server schema and the first rows a new site needs.
-- The administrator: user name admin, password admin (change it once logged in).
CREATE TABLE User_Master (
    User_Id INT IDENTITY(1,1) PRIMARY KEY,
    User_Name VARCHAR(50) NOT NULL,
    User_Pwd VARBINARY(MAX),
    Project_Id INT,
    Disabled_User BIT NOT NULL DEFAULT 0,
    Full_Control BIT NOT NULL DEFAULT 0,
    User_State VARCHAR(50),
    Login_Time VARCHAR(50),
    State_Time DATETIME,
    Break_Time DATETIME,
    Logout_Time DATETIME,
    Last_State VARCHAR(50),
    Last_State_Start_Time DATETIME,
    Last_Update_time DATETIME
)
GO
CREATE TABLE AMS_Log (
    AMS_LOG_ID INT IDENTITY(1,1) PRIMARY KEY,
    Log_Date DATETIME,
    User_ID INT,
    UserState VARCHAR(20),
    Break_ID INT,
    Start_Time DATETIME,
    End_Time DATETIME,
    Ip_Add VARCHAR(50),
    time_stamp TIMESTAMP
)
GO
CREATE TABLE Agent_Break_Master (
    Break_ID INT IDENTITY(1,1) PRIMARY KEY,
    Break_Name VARCHAR(50) NOT NULL
)
GO
CREATE TABLE Project_Master (
    Project_ID INT IDENTITY(1,1) PRIMARY KEY,
    Project_Name VARCHAR(100) NOT NULL,
    IsActive BIT NOT NULL DEFAULT 1,
    time_stamp TIMESTAMP
)
GO
CREATE TABLE Menu_Master (
    Form_Id INT IDENTITY(1,1) PRIMARY KEY,
    Form_Url VARCHAR(100) NOT NULL,
    Menu_Name VARCHAR(100),
    Menu_Type VARCHAR(50),
    Sub_Menu_Type INT,
    Show_In_Menu BIT,
    Order_No INT
)
GO
CREATE TABLE Rights_Master (
    Rights_Id INT IDENTITY(1,1) PRIMARY KEY,
    Form_Id INT NOT NULL,
    User_Id INT NOT NULL,
    Form_Open BIT NOT NULL DEFAULT 0,
    Form_Insert BIT NOT NULL DEFAULT 0,
    Form_Update BIT NOT NULL DEFAULT 0,
    Form_Delete BIT NOT NULL DEFAULT 0
)
GO
CREATE TABLE User_Log (
    Log_Id INT IDENTITY(1,1) PRIMARY KEY,
    User_Id INT,
    Log_Date DATETIME,
    Log_Desc VARCHAR(500),
    IP_ADD VARCHAR(50)
)
GO
INSERT INTO User_Master (User_Name, User_Pwd, Disabled_User, Full_Control)
VALUES ('admin', ENCRYPTBYPASSPHRASE('YOUR_PASSPHRASE', 'admin'), 0, 1)
GO
INSERT INTO Agent_Break_Master (Break_Name) VALUES ('Lunch');
INSERT INTO Agent_Break_Master (Break_Name) VALUES ('Tea');
INSERT INTO Agent_Break_Master (Break_Name) VALUES ('Meeting')
GO
INSERT INTO Menu_Master (Form_Url, Menu_Name, Menu_Type, Sub_Menu_Type, Show_In_Menu, Order_No) VALUES ('LiveMonitor.aspx', 'Live Monitor', 'Master', 1, 1, 1);
INSERT INTO Menu_Master (Form_Url, Menu_Name, Menu_Type, Sub_Menu_Type, Show_In_Menu, Order_No) VALUES ('AddLog.aspx', 'Log Editor', 'Master', 1, 1, 2);
INSERT INTO Menu_Master (Form_Url, Menu_Name, Menu_Type, Sub_Menu_Type, Show_In_Menu, Order_No) VALUES ('AgentBreakMaster.aspx', 'Agent Break Log', 'Master', 1, 1, 3);
INSERT INTO Menu_Master (Form_Url, Menu_Name, Menu_Type, Sub_Menu_Type, Show_In_Menu, Order_No) VALUES ('projectmaster.aspx', 'Projects', 'Master', 1, 1, 4);
INSERT INTO Menu_Master (Form_Url, Menu_Name, Menu_Type, Sub_Menu_Type, Show_In_Menu, Order_No) VALUES ('report.aspx', 'Report', 'Master', 1, 1, 5)
GO
