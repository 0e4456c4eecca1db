<%@ Page Title="Empleados activos" Language="C#" MasterPageFile="~/Menu.Master" AutoEventWireup="true" CodeBehind="ListadoActivos.aspx.cs" Inherits="MELLALIN.empleado.ListadoActivos" ClientIDMode="Static" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Empleados activos</h2>
    <p>Haga clic en un empleado para ver sus datos.</p>
    <asp:GridView ID="grvListadoGeneral" runat="server" />
    <h3>Empleado elegido</h3>
    <p>Tipo de documento <input type="text" id="txtTipoDocumento" runat="server" readonly="readonly" />
        Nro. <input type="text" id="txtNroDoc" runat="server" readonly="readonly" />
        Perfil <input type="text" id="txtPerfil" runat="server" readonly="readonly" /></p>
    <h4>Correos electronicos</h4>
    <ul id="listaCorreo" class="lista"></ul>
    <h4>Telefonos</h4>
    <ul id="listaTelefono" class="lista"></ul>
    <script type="text/javascript">
        seleccionarFila('grvListadoGeneral', function (fila) {
            document.getElementById('txtTipoDocumento').value = fila.tipDocDescrip;
            document.getElementById('txtNroDoc').value = fila.nroDocumento;
            document.getElementById('txtPerfil').value = fila.rolDescrip;
            mostrarCorreosYTelefonos(fila.IdEmpleado);
        });
    </script>
</asp:Content>
