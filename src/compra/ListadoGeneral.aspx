<%@ Page Title="Todas las ordenes de compra" Language="C#" MasterPageFile="~/Menu.Master" AutoEventWireup="true" CodeBehind="ListadoGeneral.aspx.cs" Inherits="MELLALIN.compra.ListadoGeneral" ClientIDMode="Static" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Todas las ordenes de compra</h2>
    <asp:GridView ID="grvListadoGeneral" runat="server" EmptyDataText="No hay ordenes de compra." />
</asp:Content>
