<%@ Page Title="Empleados no activos" Language="C#" MasterPageFile="~/Menu.Master" AutoEventWireup="true" CodeBehind="ListadoNoActivos.aspx.cs" Inherits="MELLALIN.empleado.ListadoNoActivos" ClientIDMode="Static" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Empleados no activos</h2>
    <asp:GridView ID="grvListadoGeneral" runat="server" />
</asp:Content>
