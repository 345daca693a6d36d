<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><title>Please log in</title></head>
<body>
    <p>Your session has ended or you are not logged in. Please <a href="<%= ResolveUrl("~/login.aspx") %>" target="_top">log in</a>.</p>
</body>
</html>
