<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BlqueoClavePregunta.aspx.cs" Inherits="MELLALIN.BlqueoClavePregunta" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>MELLALIN - Clave bloqueada</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>Clave bloqueada</h1>
        <p><label for="txtUser">Usuario</label> <input type="text" id="txtUser" runat="server" /></p>
        <p><label for="dropPreguntaSecreta">Pregunta secreta</label> <asp:DropDownList ID="dropPreguntaSecreta" runat="server" /></p>
        <p><label for="txtRespuesta">Respuesta</label> <input type="text" id="txtRespuesta" runat="server" /></p>
        <input type="button" id="btnRestablecer" runat="server" value="Restablecer" />
        <p><a href="Login.aspx">Volver al ingreso</a></p>
    </form>
</body>
</html>
