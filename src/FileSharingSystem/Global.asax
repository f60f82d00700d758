<%@ Application Inherits="ASP.global_asax" ClassName="FileSharingApplication" Language="C#" %>
