<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="MELLALIN.Login" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>MELLALIN - Ingreso</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server">
            <Scripts><asp:ScriptReference Path="/Scripts/mellalin.js" /></Scripts>
        </asp:ScriptManager>
        <h1>MELLALIN</h1>
        <p><label for="txtUser">Usuario</label> <input type="text" id="txtUser" runat="server" /></p>
        <p><label for="txtPassword">Clave</label> <input type="password" id="txtPassword" runat="server" /></p>
        <asp:Button ID="btnIniciar" runat="server" Text="Iniciar sesion" OnClick="btnIniciar_Click" />
        <p><a href="BlqueoClavePregunta.aspx">Olvide mi clave</a></p>
    </form>
</body>
</html>
