<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><title>Unauthorized</title></head>
<body>
    <p>You are not authorized to open this page.</p>
</body>
</html>
