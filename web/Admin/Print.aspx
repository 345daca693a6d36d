<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><title>Print</title></head>
<body onload="window.print()">
    <%= Session["PrintMe"] %>
</body>
</html>
