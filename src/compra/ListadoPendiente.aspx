<%@ Page Title="Ordenes de compra pendientes" Language="C#" MasterPageFile="~/Menu.Master" AutoEventWireup="true" CodeBehind="ListadoPendiente.aspx.cs" Inherits="MELLALIN.compra.ListadoPendiente" ClientIDMode="Static" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Ordenes de compra pendientes</h2>
    <asp:GridView ID="grvListadoGeneral" runat="server" EmptyDataText="No hay ordenes de compra." />
</asp:Content>
