<%@ Page Title="Proveedores activos" Language="C#" MasterPageFile="~/Menu.Master" AutoEventWireup="true" CodeBehind="ListadoActivo.aspx.cs" Inherits="MELLALIN.proveedor.ListadoActivo" ClientIDMode="Static" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Proveedores activos</h2>
    <p>Haga clic en un proveedor para ver sus datos.</p>
    <asp:GridView ID="grvListadoGeneral" runat="server" />
    <h3>Proveedor elegido</h3>
    <p>Direccion <input type="text" id="txtDireccion" runat="server" readonly="readonly" />
        Nro. <input type="text" id="txtDireccionNro" runat="server" readonly="readonly" />
        Fecha de alta <input type="text" id="txtFechaAlta" runat="server" readonly="readonly" /></p>
    <h4>Correos electronicos</h4>
    <ul id="listaCorreo" class="lista"></ul>
    <h4>Telefonos</h4>
    <ul id="listaTelefono" class="lista"></ul>
    <h4>Cuentas bancarias</h4>
    <ul id="listaBanco" class="lista"></ul>
    <script type="text/javascript">
        seleccionarFila('grvListadoGeneral', function (fila) {
            document.getElementById('txtDireccion').value = fila.direccion;
            document.getElementById('txtDireccionNro').value = fila.direccionNro;
            document.getElementById('txtFechaAlta').value = fila.fechaAlta;
            mostrarCorreosYTelefonos(fila.idProveedor);
            PageMethods.ListadoBanco(fila.idProveedor, function (bancos) {
                mostrarLista('listaBanco', bancos, function (b) { return b.RazonSocial + ' CBU ' + b.Cbu + ' alias ' + b.Alias; });
            }, mostrarError);
        });
    </script>
</asp:Content>
