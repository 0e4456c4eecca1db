/* Mensajes y acciones que registran los code-behind con ScriptManager.RegisterStartupScript */
function MensajeErrorLogin() {
    alert('Usuario o clave incorrectos');
}

function bootboxMostrarMensajePersonalizado(mensaje) {
    alert(mensaje);
}

function ErrorMensajeInsert(mensaje) {
    alert(mensaje);
}

function ejecutarmensaje() {
    alert('Los datos se guardaron correctamente');
}

/* vacia los campos del formulario y las listas cargadas en la pagina */
function limpiarControles() {
    var campos = document.querySelectorAll('input[type=text], input[type=password], input[type=email], input[type=date], input[type=number], input[type=hidden]:not([name^=__])');
    for (var i = 0; i < campos.length; i++) { campos[i].value = ''; }
    var combos = document.querySelectorAll('select');
    for (var j = 0; j < combos.length; j++) { combos[j].selectedIndex = 0; }
    var listas = document.querySelectorAll('.lista');
    for (var k = 0; k < listas.length; k++) { listas[k].innerHTML = ''; }
}

function responseRedirectJs() {
    window.location.href = '/inicio.aspx';
}

/* al hacer clic en una fila de la grilla llama a alElegir con la fila como objeto { columna: texto } */
function seleccionarFila(idGrilla, alElegir) {
    var grilla = document.getElementById(idGrilla);
    if (!grilla) { return; }
    var columnas = [];
    var titulos = grilla.rows[0].cells;
    for (var i = 0; i < titulos.length; i++) { columnas.push(titulos[i].textContent.trim()); }
    for (var f = 1; f < grilla.rows.length; f++) {
        grilla.rows[f].style.cursor = 'pointer';
        grilla.rows[f].onclick = function () {
            var fila = {};
            for (var c = 0; c < columnas.length; c++) { fila[columnas[c]] = this.cells[c].textContent.trim(); }
            alElegir(fila);
        };
    }
}

/* llena la lista (ul) con un elemento por item */
function mostrarLista(idLista, items, texto) {
    var lista = document.getElementById(idLista);
    lista.innerHTML = '';
    (items || []).forEach(function (item) {
        var li = document.createElement('li');
        li.textContent = texto(item);
        lista.appendChild(li);
    });
}

/* correos y telefonos del empleado o proveedor elegido, con los metodos de pagina ListadoMail y ListadoTelefono */
function mostrarCorreosYTelefonos(id) {
    PageMethods.ListadoMail(id, function (mails) {
        mostrarLista('listaCorreo', mails, function (m) { return m.CorreoElectronico; });
    }, mostrarError);
    PageMethods.ListadoTelefono(id, function (telefonos) {
        mostrarLista('listaTelefono', telefonos, function (t) { return t.NumeroTelefono + ' (' + t.TipoTelefono.Descripcion + ')'; });
    }, mostrarError);
}

function mostrarError(error) {
    alert(error.get_message ? error.get_message() : error);
}

/* agrega valor al campo oculto (separado por ';') y lo muestra en la lista */
function agregarDato(idOculto, valor, idLista, texto) {
    var oculto = document.getElementById(idOculto);
    oculto.value = oculto.value === '' ? valor : oculto.value + ';' + valor;
    var li = document.createElement('li');
    li.textContent = texto;
    document.getElementById(idLista).appendChild(li);
}

/* hdTelefono: "numero|idTipoTelefono;..." */
function agregarTelefono() {
    var numero = document.getElementById('txtNroTelefono');
    var tipo = document.getElementById('drpdTipoTelefono');
    if (numero.value.trim() === '' || tipo.selectedIndex < 1) { return; }
    agregarDato('hdTelefono', numero.value.trim() + '|' + tipo.value, 'listaTelefono', numero.value.trim() + ' (' + tipo.options[tipo.selectedIndex].text + ')');
    numero.value = '';
}

/* hdCorreo: "a@b;c@d" */
function agregarCorreo() {
    var correo = document.getElementById('txtCorreoELectronico');
    if (correo.value.trim().indexOf('@') < 1) { return; }
    agregarDato('hdCorreo', correo.value.trim(), 'listaCorreo', correo.value.trim());
    correo.value = '';
}

/* hdBanco: "razonSocial|cbu|alias|idBanco;..." */
function agregarBanco() {
    var banco = document.getElementById('drpBancos');
    var cbu = document.getElementById('txtCbu');
    var alias = document.getElementById('txtAlias');
    if (banco.selectedIndex < 1 || cbu.value.trim() === '' || alias.value.trim() === '') { return; }
    var nombre = banco.options[banco.selectedIndex].text;
    agregarDato('hdBanco', [nombre, cbu.value.trim(), alias.value.trim(), banco.value].join('|'), 'listaBanco', nombre + ' CBU ' + cbu.value.trim() + ' alias ' + alias.value.trim());
    cbu.value = '';
    alias.value = '';
}
