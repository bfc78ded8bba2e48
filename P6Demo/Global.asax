<%@ Application Codebehind="Global.asax.cs" Inherits="P6Demo.MvcApplication" Language="C#" %>
