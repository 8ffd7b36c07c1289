<%@ Application Inherits="FinalProjectAshyiana.MvcApplication" Language="C#" %>
