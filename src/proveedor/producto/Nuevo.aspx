<%@ Page Title="Nuevo producto" Language="C#" MasterPageFile="~/Menu.Master" AutoEventWireup="true" CodeBehind="Nuevo.aspx.cs" Inherits="MELLALIN.proveedor.producto.Nuevo" ClientIDMode="Static" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Nuevo producto</h2>
    <p>Proveedor <asp:DropDownList ID="drpdProveedor" runat="server" />
        Tipo de producto <asp:DropDownList ID="drpTipoProducto" runat="server" />
        Producto <input type="text" id="txtProducto" runat="server" /></p>
    <asp:Button ID="BtnAceptar" runat="server" Text="Aceptar" OnClick="BtnAceptar_Click" />
    <asp:Button ID="BtnCancelar" runat="server" Text="Cancelar" OnClientClick="limpiarControles(); return false;" />
</asp:Content>
