<%@ Page Title="Proveedores no activos" Language="C#" MasterPageFile="~/Menu.Master" AutoEventWireup="true" CodeBehind="ListadoNoActivo.aspx.cs" Inherits="MELLALIN.proveedor.ListadoNoActivo" ClientIDMode="Static" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Proveedores no activos</h2>
    <p>Haga clic en un proveedor para ver sus datos.</p>
    <asp:GridView ID="grvListadoGeneral" runat="server" />
    <h3>Proveedor elegido</h3>
    <p>Tipo de documento <input type="text" id="txtTipoDocumento" runat="server" readonly="readonly" />
        Nro. <input type="text" id="txtNroDoc" runat="server" readonly="readonly" />
        Estado <input type="text" id="txtPerfil" runat="server" readonly="readonly" /></p>
    <script type="text/javascript">
        seleccionarFila('grvListadoGeneral', function (fila) {
            document.getElementById('txtTipoDocumento').value = fila.tipoDoc;
            document.getElementById('txtNroDoc').value = fila.nroDocumento;
            document.getElementById('txtPerfil').value = fila.estado;
        });
    </script>
</asp:Content>
