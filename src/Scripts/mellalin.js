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
