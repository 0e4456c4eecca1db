<%@ Page Title="Nuevo proveedor" Language="C#" MasterPageFile="~/Menu.Master" AutoEventWireup="true" CodeBehind="Nuevo.aspx.cs" Inherits="MELLALIN.proveedor.Nuevo" ClientIDMode="Static" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Nuevo proveedor</h2>
    <input type="hidden" id="hdTelefono" runat="server" />
    <input type="hidden" id="hdCorreo" runat="server" />
    <input type="hidden" id="hdBanco" runat="server" />
    <p>Razon social <input type="text" id="txtRazonSocial" runat="server" />
        Tipo de documento <asp:DropDownList ID="drpdTipoDocumento" runat="server" />
        Nro. <input type="text" id="txtNroDocumento" runat="server" /></p>
    <p>Domicilio <input type="text" id="txtDomicilio" runat="server" />
        Nro. <input type="text" id="txtNroDomicilio" runat="server" />
        Codigo postal <input type="text" id="txtCodigoPostal" runat="server" /></p>
    <p>Telefono <input type="text" id="txtNroTelefono" runat="server" />
        <asp:DropDownList ID="drpdTipoTelefono" runat="server" />
        <input type="button" value="Agregar telefono" onclick="agregarTelefono();" /></p>
    <ul id="listaTelefono" class="lista"></ul>
    <p>Correo electronico <input type="text" id="txtCorreoELectronico" runat="server" placeholder="nombre@dominio" />
        <input type="button" value="Agregar correo" onclick="agregarCorreo();" /></p>
    <ul id="listaCorreo" class="lista"></ul>
    <p>Banco <asp:DropDownList ID="drpBancos" runat="server" />
        CBU <input type="text" id="txtCbu" runat="server" />
        Alias <input type="text" id="txtAlias" runat="server" />
        <input type="button" value="Agregar cuenta" onclick="agregarBanco();" /></p>
    <ul id="listaBanco" class="lista"></ul>
    <asp:Button ID="BtnAceptar" runat="server" Text="Aceptar" OnClick="BtnAceptar_Click" />
    <asp:Button ID="BtnCancelar" runat="server" Text="Cancelar" OnClientClick="limpiarControles(); return false;" />
</asp:Content>
