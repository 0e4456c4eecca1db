<%@ Page Title="Nuevo empleado" Language="C#" MasterPageFile="~/Menu.Master" AutoEventWireup="true" CodeBehind="Nuevo.aspx.cs" Inherits="MELLALIN.empleado.Nuevo" ClientIDMode="Static" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Nuevo empleado</h2>
    <input type="hidden" id="hdTelefono" runat="server" />
    <input type="hidden" id="hdCorreo" runat="server" />
    <p>Nombre <input type="text" id="txtNombre" runat="server" />
        Apellido <input type="text" id="txtApellido" runat="server" />
        Fecha de nacimiento <input type="text" id="txtFechaNacimiento" runat="server" placeholder="aaaa-mm-dd" />
        Sexo <asp:DropDownList ID="drpdSexo" runat="server" /></p>
    <p>Tipo de documento <asp:DropDownList ID="drpdTipoDocumento" runat="server" />
        Nro. <input type="text" id="txtNroDocumento" runat="server" /></p>
    <p>Domicilio <input type="text" id="txtDomicilio" runat="server" />
        Nro. <input type="text" id="txtNroDomicilio" runat="server" />
        Codigo postal <input type="text" id="txtCodigoPostal" runat="server" />
        Pais <asp:DropDownList ID="drpdPais" runat="server" /></p>
    <p>Telefono <input type="text" id="txtNroTelefono" runat="server" />
        <asp:DropDownList ID="drpdTipoTelefono" runat="server" />
        <input type="button" value="Agregar telefono" onclick="agregarTelefono();" /></p>
    <ul id="listaTelefono" class="lista"></ul>
    <p>Correo electronico <input type="text" id="txtCorreoELectronico" runat="server" placeholder="nombre@dominio" />
        <input type="button" value="Agregar correo" onclick="agregarCorreo();" /></p>
    <ul id="listaCorreo" class="lista"></ul>
    <p>Usuario <input type="text" id="txtLogin" runat="server" />
        Clave <input type="password" id="txtClave" runat="server" />
        Perfil <asp:DropDownList ID="drpdPerfil" runat="server" /></p>
    <asp:Button ID="BtnAceptar" runat="server" Text="Aceptar" OnClick="BtnAceptar_Click" />
    <asp:Button ID="BtnCancelar" runat="server" Text="Cancelar" OnClientClick="limpiarControles(); return false;" />
</asp:Content>
