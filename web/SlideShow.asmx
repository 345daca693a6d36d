<%@ WebService Language="C#" Class="SlideShow" %>
