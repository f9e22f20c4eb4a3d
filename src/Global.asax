<%@ Application Codebehind="Global.asax.cs" Inherits="companyproject.MvcApplication" Language="C#" %>
