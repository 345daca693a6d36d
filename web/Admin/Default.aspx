<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><title>Attendance Management System</title></head>
<frameset rows="70,*">
    <frame name="header" src="Header.aspx" />
    <frameset cols="200,*">
        <frame name="left" src="Left.aspx" />
        <frame name="main" src="home.aspx" />
    </frameset>
</frameset>
</html>
