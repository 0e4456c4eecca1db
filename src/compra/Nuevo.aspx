<%@ Page Title="Nueva orden de compra" Language="C#" MasterPageFile="~/Menu.Master" AutoEventWireup="true" CodeBehind="Nuevo.aspx.cs" Inherits="MELLALIN.compra.Nuevo" ClientIDMode="Static" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Nueva orden de compra</h2>
    <p>Proveedor <asp:DropDownList ID="drpdProveedor" runat="server" onchange="elegirProveedor();" /></p>
    <p>Producto <select id="drpdProducto" onchange="elegirProducto();"><option value="">Seleccione...</option></select>
        Tipo <input type="text" id="txtTipo" runat="server" readonly="readonly" />
        Unidad <asp:DropDownList ID="drpUnidadMedida" runat="server" />
        Cantidad <input type="text" id="txtCantidad" runat="server" />
        <input type="button" value="Agregar" onclick="agregarLinea();" /></p>
    <ul id="listaLineas" class="lista"></ul>
    <input type="button" value="Guardar orden de compra" onclick="guardarOrden();" />
    <asp:Button ID="BtnCancelar" runat="server" Text="Cancelar" OnClientClick="cancelarOrden(); return false;" />
    <script type="text/javascript">
        var productos = [];
        var lineas = [];

        function elegirProveedor() {
            var proveedor = document.getElementById('drpdProveedor');
            var combo = document.getElementById('drpdProducto');
            combo.options.length = 1;
            productos = [];
            lineas = [];
            mostrarLista('listaLineas', lineas);
            document.getElementById('txtTipo').value = '';
            if (proveedor.selectedIndex < 1) { return; }
            PageMethods.ListProveedorProducto(proveedor.value, function (lista) {
                productos = lista || [];
                productos.forEach(function (p) { combo.add(new Option(p.Descripcion, p.IdProducto)); });
            }, mostrarError);
        }

        function elegirProducto() {
            var id = document.getElementById('drpdProducto').value;
            var producto = productos.filter(function (p) { return String(p.IdProducto) === id; })[0];
            document.getElementById('txtTipo').value = '';
            if (!producto) { return; }
            PageMethods.ProductoTipoProducto(String(producto.IdTipoProducto), function (tipo) {
                document.getElementById('txtTipo').value = tipo.Descripcion;
            }, mostrarError);
        }

        function agregarLinea() {
            var producto = document.getElementById('drpdProducto');
            var unidad = document.getElementById('drpUnidadMedida');
            var cantidad = parseInt(document.getElementById('txtCantidad').value, 10);
            if (producto.selectedIndex < 1 || unidad.selectedIndex < 1 || !(cantidad > 0)) { return; }
            lineas.push({
                IdProducto: parseInt(producto.value, 10), IdUnidadMedida: parseInt(unidad.value, 10), Cantidad: cantidad,
                Texto: cantidad + ' ' + unidad.options[unidad.selectedIndex].text + ' de ' + producto.options[producto.selectedIndex].text
            });
            mostrarLista('listaLineas', lineas, function (l) { return l.Texto; });
            document.getElementById('txtCantidad').value = '';
        }

        function cancelarOrden() {
            limpiarControles();
            elegirProveedor();
        }

        function guardarOrden() {
            var proveedor = document.getElementById('drpdProveedor');
            if (proveedor.selectedIndex < 1 || lineas.length === 0) { return; }
            PageMethods.GuardarProveedorOrdenCompra({ IdProveedor: parseInt(proveedor.value, 10) },
                JSON.stringify(lineas), function (nro) {
                    if (nro > 0) {
                        alert('Se genero la orden de compra Nro. ' + nro);
                        cancelarOrden();
                    } else {
                        alert('No se pudo generar la orden de compra');
                    }
                }, mostrarError);
        }
    </script>
</asp:Content>
