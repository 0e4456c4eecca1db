<%@ Page Title="Buscar empleados" Language="C#" MasterPageFile="~/Menu.Master" AutoEventWireup="true" CodeBehind="ModificarEmpleado.aspx.cs" Inherits="MELLALIN.empleado.ModificarEmpleado" ClientIDMode="Static" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Buscar empleados</h2>
    <p>Nombre <input type="text" id="txtNombreFiltro" runat="server" />
        Apellido <input type="text" id="txtApellidoFiltro" runat="server" />
        Tipo de documento <asp:DropDownList ID="drpdTipoDocumento" runat="server" />
        Nro. <input type="text" id="txtNroDocFiltro" runat="server" /></p>
    <p>Sexo <asp:DropDownList ID="drpdSexo" runat="server" />
        Estado <asp:DropDownList ID="drpdEstado" runat="server" />
        Pais <asp:DropDownList ID="drpdPais" runat="server" />
        Perfil <asp:DropDownList ID="drpdPerfil" runat="server" />
        <input type="button" value="Buscar" onclick="buscarEmpleados();" /></p>
    <div id="grilla"><asp:GridView ID="grvListadoGeneral" runat="server" /></div>
    <h3>Empleado elegido</h3>
    <p>Tipo de documento <input type="text" id="txtTipoDocumento" runat="server" readonly="readonly" />
        Nro. <input type="text" id="txtNroDoc" runat="server" readonly="readonly" />
        Direccion <input type="text" id="txtDireccion" runat="server" readonly="readonly" />
        Nro. <input type="text" id="txtDireccionNro" runat="server" readonly="readonly" />
        Codigo postal <input type="text" id="txtCodPostal" runat="server" readonly="readonly" /></p>
    <p>Nacionalidad <input type="text" id="txtNacionalidad" runat="server" readonly="readonly" />
        Perfil <input type="text" id="txtPerfil" runat="server" readonly="readonly" />
        Estado <input type="text" id="txtEstado" runat="server" readonly="readonly" />
        <input type="button" value="Dar de baja" onclick="darDeBaja();" /></p>
    <h4>Correos electronicos</h4>
    <ul id="listaCorreo" class="lista"></ul>
    <h4>Telefonos</h4>
    <ul id="listaTelefono" class="lista"></ul>
    <h3>Datos para editar</h3>
    <p>Sexo <asp:DropDownList ID="drpdSexoEdit" runat="server" />
        Tipo de documento <asp:DropDownList ID="drpdTipoDocumentoEdit" runat="server" />
        Nro. <input type="text" id="txtNroDocEdit" runat="server" /></p>
    <p>Direccion <input type="text" id="txtDireccionEdit" runat="server" />
        Nro. <input type="text" id="txtDireccionNroEdit" runat="server" />
        Codigo postal <input type="text" id="txtCodPostalEdit" runat="server" /></p>
    <p>Nacionalidad <asp:DropDownList ID="drpdNacionalidadEdit" runat="server" />
        Perfil <asp:DropDownList ID="drpdPerfilEdit" runat="server" />
        Estado <asp:DropDownList ID="drpdEstadoEdit" runat="server" /></p>
    <script type="text/javascript">
        var idEmpleado = 0;

        function valor(id) { return document.getElementById(id).value; }
        function poner(id, texto) { document.getElementById(id).value = texto; }

        function llenarCombo(id, items, campoValor) {
            var combo = document.getElementById(id);
            combo.options.length = 0;
            items.forEach(function (item) { combo.add(new Option(item.Descripcion, item[campoValor])); });
        }
        PageMethods.ComboSexo(function (l) { llenarCombo('drpdSexoEdit', l, 'IdSexo'); }, mostrarError);
        PageMethods.ComboTipoDocumento(function (l) { llenarCombo('drpdTipoDocumentoEdit', l, 'IdTipoDocumento'); }, mostrarError);
        PageMethods.ComboPais(function (l) { llenarCombo('drpdNacionalidadEdit', l, 'IdPais'); }, mostrarError);
        PageMethods.ComboRol(function (l) { llenarCombo('drpdPerfilEdit', l, 'IdTipoRol'); }, mostrarError);
        PageMethods.ComboEstado(function (l) { llenarCombo('drpdEstadoEdit', l, 'IdEstado'); }, mostrarError);

        function elegirEmpleado(fila) {
            idEmpleado = fila.IdEmpleado;
            poner('txtTipoDocumento', fila.tipDocDescrip); poner('txtNroDoc', fila.nroDocumento);
            poner('txtDireccion', fila.direccion); poner('txtDireccionNro', fila.direccionNro);
            poner('txtCodPostal', fila.codigoPostal); poner('txtNacionalidad', fila.paisDescrip);
            poner('txtPerfil', fila.rolDescrip); poner('txtEstado', fila.estadoDescrip);
            poner('drpdSexoEdit', fila.idSexo); poner('drpdTipoDocumentoEdit', fila.idTipoDocumento);
            poner('txtNroDocEdit', fila.nroDocumento); poner('txtDireccionEdit', fila.direccion);
            poner('txtDireccionNroEdit', fila.direccionNro); poner('txtCodPostalEdit', fila.codigoPostal);
            poner('drpdNacionalidadEdit', fila.idPais); poner('drpdPerfilEdit', fila.idTipoRol); poner('drpdEstadoEdit', fila.idEstado);
            mostrarCorreosYTelefonos(idEmpleado);
        }
        seleccionarFila('grvListadoGeneral', elegirEmpleado);

        /* vuelve a armar la grilla con las columnas que usa elegirEmpleado */
        function mostrarEmpleados(empleados) {
            var tabla = document.createElement('table');
            tabla.id = 'grvListadoGeneral';
            tabla.border = 1;
            empleados.forEach(function (e, i) {
                var fila = {
                    IdEmpleado: e.IdEmpleado, nombre: e.Nombre, apellido: e.Apellido,
                    idTipoDocumento: e.TipoDocumento.IdTipoDocumento, tipDocDescrip: e.TipoDocumento.Descripcion, nroDocumento: e.NroDocumento,
                    idSexo: e.Sexo.IdSexo, sexoDescrip: e.Sexo.Descripcion, direccion: e.Direccion, direccionNro: e.NroDireccion,
                    codigoPostal: e.CodigoPostal, idPais: e.Pais.IdPais, paisDescrip: e.Pais.Descripcion,
                    idEstado: e.Estado.IdEstado, estadoDescrip: e.Estado.Descripcion, idTipoRol: e.Rol.TipoRol.IdTipoRol, rolDescrip: e.Rol.TipoRol.Descripcion
                };
                if (i === 0) {
                    var titulos = tabla.insertRow();
                    Object.keys(fila).forEach(function (c) { var th = document.createElement('th'); th.textContent = c; titulos.appendChild(th); });
                }
                var tr = tabla.insertRow();
                Object.keys(fila).forEach(function (c) { tr.insertCell().textContent = fila[c]; });
            });
            var grilla = document.getElementById('grilla');
            grilla.innerHTML = empleados.length ? '' : 'No se encontraron empleados.';
            grilla.appendChild(tabla);
            seleccionarFila('grvListadoGeneral', elegirEmpleado);
        }

        function buscarEmpleados() {
            PageMethods.EmpleadosFiltro(valor('txtNombreFiltro'), valor('txtApellidoFiltro'),
                parseInt(valor('drpdSexo')) || 0, parseInt(valor('drpdEstado')) || 0, parseInt(valor('drpdPais')) || 0,
                parseInt(valor('drpdPerfil')) || 0, parseInt(valor('drpdTipoDocumento')) || 0, valor('txtNroDocFiltro'),
                mostrarEmpleados, mostrarError);
        }

        function darDeBaja() {
            if (idEmpleado === 0 || !confirm('Dar de baja al empleado elegido?')) { return; }
            PageMethods.EmpleadosBaja(idEmpleado, function (empleados) {
                idEmpleado = 0;
                limpiarControles();
                mostrarEmpleados(empleados);
            }, mostrarError);
        }
    </script>
</asp:Content>
