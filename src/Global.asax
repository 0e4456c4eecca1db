<%@ Application Codebehind="Global.asax.cs" Inherits="MELLALIN.Global" Language="C#" %>
