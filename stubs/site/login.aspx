<%@ Page Language="C#" %>
Login page
