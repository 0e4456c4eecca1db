<%@ Page Title="Autorizar ordenes de compra" Language="C#" MasterPageFile="~/Menu.Master" AutoEventWireup="true" CodeBehind="Autorizacion.aspx.cs" Inherits="MELLALIN.compra.Autorizacion" ClientIDMode="Static" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Autorizar o rechazar ordenes de compra</h2>
    <p>Orden de compra Nro. <asp:DropDownList ID="drpdNroOrdenCompra" runat="server" onchange="verOrden();" /></p>
    <p>Proveedor <input type="text" id="txtProveedor" runat="server" readonly="readonly" />
        Generada por <input type="text" id="txtGeneradoUsuario" runat="server" readonly="readonly" />
        Estado <input type="text" id="txtEstado" runat="server" readonly="readonly" /></p>
    <ul id="listaLineas" class="lista"></ul>
    <asp:Button ID="btnGenerarOrden" runat="server" Text="Autorizar" OnClick="btnGenerarOrden_Click" />
    <asp:Button ID="btnRechazar" runat="server" Text="Rechazar" OnClick="btnRechazar_Click" />
    <h3>Lineas pendientes de autorizar</h3>
    <asp:GridView ID="grvListadoGeneral" runat="server" EmptyDataText="No hay ordenes de compra pendientes." />
    <script type="text/javascript">
        function mostrarLineas(lineas) {
            var primera = (lineas || [])[0];
            document.getElementById('txtProveedor').value = primera && document.getElementById('drpdNroOrdenCompra').selectedIndex > 0 ? primera.Proveedor.RazonSocial : '';
            document.getElementById('txtGeneradoUsuario').value = primera && document.getElementById('drpdNroOrdenCompra').selectedIndex > 0 ? primera.Empleado.Nombre : '';
            document.getElementById('txtEstado').value = primera && document.getElementById('drpdNroOrdenCompra').selectedIndex > 0 ? primera.Estado.Descripcion : '';
            mostrarLista('listaLineas', lineas, function (l) {
                return 'Orden ' + l.IdOrdenCompra + ': ' + l.Cantidad + ' ' + l.UnidadMedida.Descripcion + ' de ' + l.Producto.Descripcion + ' (' + l.TipoProducto.Descripcion + ')';
            });
        }

        /* sin orden elegida muestra todas las lineas pendientes */
        function verOrden() {
            var combo = document.getElementById('drpdNroOrdenCompra');
            if (combo.selectedIndex < 1) {
                PageMethods.ListadoTodo('', mostrarLineas, mostrarError);
            } else {
                PageMethods.ListDetalleCompraXNroOrdenCompra(combo.value, mostrarLineas, mostrarError);
            }
        }
    </script>
</asp:Content>
