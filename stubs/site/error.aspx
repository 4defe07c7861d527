<%@ Page Language="C#" %>
Error page
