<%@ Page Title="Ordenes de compra autorizadas" Language="C#" MasterPageFile="~/Menu.Master" AutoEventWireup="true" CodeBehind="ListadoAutorizado.aspx.cs" Inherits="MELLALIN.compra.ListadoAutorizado" ClientIDMode="Static" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Ordenes de compra autorizadas</h2>
    <asp:GridView ID="grvListadoGeneral" runat="server" EmptyDataText="No hay ordenes de compra." />
</asp:Content>
