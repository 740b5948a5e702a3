<%@ WebHandler Language="C#" Class="DemoZipTelerik.Web.ReportsGenerator" %>
