<%@ Application Codebehind="Global.asax.cs" Inherits="menu_digital_sql.MvcApplication" Language="C#" %>
