<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CambioPass.aspx.cs" Inherits="MELLALIN.CambioPass" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>MELLALIN - Cambio de clave</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server">
            <Scripts><asp:ScriptReference Path="/Scripts/mellalin.js" /></Scripts>
        </asp:ScriptManager>
        <h1>Cambio de clave</h1>
        <p><label for="txtUsuario">Usuario</label> <input type="text" id="txtUsuario" runat="server" readonly="readonly" /></p>
        <p><label for="txtClaveAnterior">Clave anterior</label> <input type="password" id="txtClaveAnterior" runat="server" /></p>
        <p><label for="txtNuevaClave">Clave nueva</label> <input type="password" id="txtNuevaClave" runat="server" /></p>
        <p><label for="txtConfirmarClave">Confirmar clave</label> <input type="password" id="txtConfirmarClave" runat="server" /></p>
        <p><label for="dropPreguntaSecreta">Pregunta secreta</label> <asp:DropDownList ID="dropPreguntaSecreta" runat="server" /></p>
        <p><label for="txtRespuesta">Respuesta</label> <input type="password" id="txtRespuesta" runat="server" /></p>
        <asp:Button ID="BtnAceptar" runat="server" Text="Aceptar" OnClick="BtnAceptar_Click" />
        <asp:Button ID="BtnCancelar" runat="server" Text="Cancelar" PostBackUrl="~/Login.aspx" />
    </form>
</body>
</html>
