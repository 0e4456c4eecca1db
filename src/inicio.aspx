<%@ Page Title="Inicio" Language="C#" MasterPageFile="~/Menu.Master" AutoEventWireup="true" CodeBehind="inicio.aspx.cs" Inherits="MELLALIN.inicio" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Bienvenido a MELLALIN</h2>
    <p>Elija una opcion del menu.</p>
</asp:Content>
