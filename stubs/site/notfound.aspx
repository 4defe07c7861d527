<%@ Page Language="C#" %>
Not found page
