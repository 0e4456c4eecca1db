/*
 * Tests login and the first-login password change against the running site. Sitio does not follow
 * redirects, so a successful step is seen as a 302 Found with its Location header. A failed step
 * is seen as a 200 that stays on the same page.
 */
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace MELLALIN.Tests
{
    public class LoginTests
    {
        [Fact]
        public void Clave_incorrecta_muestra_MensajeErrorLogin_y_campo_vacio_no_hace_nada()
        {
            var sitio = new Sitio();

            Assert.Contains("MensajeErrorLogin();", sitio.PostHtml("Login.aspx", Sitio.Ingreso("admin", "otra")));
            // An empty password posts but must not trigger the login error script.
            Assert.DoesNotContain("MensajeErrorLogin();", sitio.PostHtml("Login.aspx", Sitio.Ingreso("admin", "")));
        }

        /* el usuario de los datos iniciales (Login.IdEstado 5) cambia la clave y vuelve a ingresar */
        [Fact]
        public void Primer_ingreso_pide_cambio_de_clave_y_la_clave_nueva_entra_a_inicio()
        {
            var sitio = new Sitio();
            // The seeded admin with the default password is sent to the password change page
            // instead of inicio.
            var ingreso = sitio.Post("Login.aspx", Sitio.Ingreso("admin", "admin"));
            Assert.Equal(HttpStatusCode.Found, ingreso.StatusCode);
            Assert.Equal("/CambioPass.aspx", ingreso.Headers.Location.OriginalString);

            var cambio = sitio.Get("CambioPass.aspx");
            // The change page comes with the user name already filled in.
            Assert.Contains("value=\"admin\"", cambio);
            var campos = new System.Collections.Generic.Dictionary<string, string>
            {
                { "txtUsuario", "admin" }, { "txtClaveAnterior", "incorrecta" }, { "txtNuevaClave", "clave2" }, { "txtConfirmarClave", "clave2" },
                { "dropPreguntaSecreta", "1" }, { "txtRespuesta", "Firulais" }, { "BtnAceptar", "Aceptar" }
            };
            // Every post here reuses the single GET in cambio, so they all share that page's
            // hidden fields. A wrong previous password answers 200, staying on the page instead of
            // redirecting.
            Assert.Equal(HttpStatusCode.OK, sitio.Post("CambioPass.aspx", campos, cambio).StatusCode);
            campos["txtClaveAnterior"] = "admin";
            // The correct previous password but no secret question selected must also be refused
            // with 200.
            campos["dropPreguntaSecreta"] = "Seleccione...";
            Assert.Equal(HttpStatusCode.OK, sitio.Post("CambioPass.aspx", campos, cambio).StatusCode);
            campos["dropPreguntaSecreta"] = "1";
            var aceptado = sitio.Post("CambioPass.aspx", campos, cambio);
            Assert.Equal("/inicio.aspx", aceptado.Headers.Location.OriginalString);
            Assert.Contains("/empleado/ListadoActivos.aspx", sitio.Get("inicio.aspx"));

            // A new Sitio has empty cookies, so this proves the new password works from a fresh
            // session.
            var nuevoIngreso = new Sitio().Post("Login.aspx", Sitio.Ingreso("admin", "clave2"));
            Assert.Equal("/inicio.aspx", nuevoIngreso.Headers.Location.OriginalString);
        }

        [Fact]
        public void El_menu_de_inicio_lleva_a_cada_pagina_y_la_pagina_de_clave_bloqueada_abre_con_su_formulario()
        {
            var sitio = new Sitio();
            // Captures each root-relative href ending in .aspx on the start page, without the
            // leading slash.
            var enlaces = Regex.Matches(sitio.Get("inicio.aspx"), "href=\"/([^\"]+\\.aspx)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToList();

            Assert.Equal(14, enlaces.Count);
            // Get throws on any status other than 200, so every linked page must load and contain
            // the site name.
            foreach (var pagina in enlaces) Assert.Contains("MELLALIN", sitio.Get(pagina));
            Assert.Contains("id=\"dropPreguntaSecreta\"", sitio.Get("BlqueoClavePregunta.aspx"));
        }
    }
}
