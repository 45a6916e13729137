<%@ Application Codebehind="Global.asax.cs" Inherits="CoreWeb.MvcApplication" Language="C#" %>
