<%@ Application Inherits="calrilio.WebApiApplication" Language="C#" %>
