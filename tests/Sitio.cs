/*
 * Drives the site over HTTP the way a browser does. Each instance keeps its own cookies, so a
 * login made through it applies to its later requests. Redirects are not followed, so tests can
 * read status codes and Location headers. Get, PostHtml and Metodo throw on any status other than
 * 200, while Post returns the raw response. Static helpers build form dictionaries with the
 * WebForms control prefix, create a logged-in employee, and make unique numbers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MELLALIN.Tests
{
    /* El sitio levantado por ./mellalin.sh (127.0.0.1:8080), usado como lo usa un navegador */
    public class Sitio
    {
        /// <summary>
        /// Name prefix of controls inside the master page's content placeholder. Campos prepends it
        /// to every field name.
        /// </summary>
        public const string Contenido = "ctl00$ContentPlaceHolder1$";
        /// <summary>
        /// One cookie container per instance makes each new Sitio a separate session. With
        /// AllowAutoRedirect off, a 302 comes back as is.
        /// </summary>
        private readonly HttpClient cliente = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false })
        {
            BaseAddress = new Uri("http://127.0.0.1:8080/")
        };

        public string Get(string pagina)
        {
            // Blocks synchronously on the async call, as does every request in this class.
            var respuesta = cliente.GetAsync(pagina).Result;
            Assert200(respuesta);
            return respuesta.Content.ReadAsStringAsync().Result;
        }

        /* GET de la pagina y POST del formulario con sus campos ocultos (__VIEWSTATE, __EVENTVALIDATION...) */
        public HttpResponseMessage Post(string pagina, IDictionary<string, string> campos, string html = null)
        {
            // Collects hidden inputs whose names start with "__", HTML-decoding their values. The
            // regex expects the attributes in the order name, id, value. When html is given no GET
            // is made, so several posts can reuse one page's state.
            var formulario = Regex.Matches(html ?? Get(pagina), "<input type=\"hidden\" name=\"(__\\w+)\" id=\"__\\w+\" value=\"([^\"]*)\"")
                .Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            // Given fields override any hidden field with the same key.
            foreach (var campo in campos) formulario[campo.Key] = campo.Value;
            // The status is not checked here, so callers can inspect redirects.
            return cliente.PostAsync(pagina, new FormUrlEncodedContent(formulario)).Result;
        }

        public string PostHtml(string pagina, IDictionary<string, string> campos, string html = null)
        {
            var respuesta = Post(pagina, campos, html);
            Assert200(respuesta);
            return respuesta.Content.ReadAsStringAsync().Result;
        }

        /* metodo de pagina: POST JSON a Pagina.aspx/Metodo, respuesta {"d": ...} */
        public JToken Metodo(string pagina, string metodo, object argumentos)
        {
            var cuerpo = new StringContent(JsonConvert.SerializeObject(argumentos), Encoding.UTF8, "application/json");
            // Page methods are addressed as page path, slash, method name.
            var respuesta = cliente.PostAsync(pagina + "/" + metodo, cuerpo).Result;
            Assert200(respuesta);
            // The result is unwrapped from the "d" property. The indexer yields null when that
            // property is absent.
            return JObject.Parse(respuesta.Content.ReadAsStringAsync().Result)["d"];
        }

        /* el formulario de Login.aspx con usuario y clave */
        public static Dictionary<string, string> Ingreso(string usuario, string clave)
        {
            return new Dictionary<string, string> { { "txtUser", usuario }, { "txtPassword", clave }, { "btnIniciar", "Iniciar" } };
        }

        /* el formulario de empleado/Nuevo.aspx de la empleada Ana, con login "u" + documento y clave "x" */
        public static Dictionary<string, string> NuevoEmpleado(string documento)
        {
            // The phone list includes an "undefined" piece that the server is expected to drop.
            // The login is "u" plus the document, and the password is "x".
            return Campos("txtNombre", "Ana", "txtApellido", "Apellido" + documento, "txtFechaNacimiento", "1990-05-01", "drpdSexo", "2",
                "drpdTipoDocumento", "1", "txtNroDocumento", documento, "txtDomicilio", "Mitre", "txtNroDomicilio", "12",
                "txtCodigoPostal", "2000", "drpdPais", "1", "hdTelefono", "341555|1;undefined|2;341666|2", "hdCorreo", "ana@x.com;ana2@x.com",
                "txtLogin", "u" + documento, "txtClave", "x", "drpdPerfil", "2", "drpdTipoTelefono", "Seleccione...", "BtnAceptar", "Aceptar");
        }

        /* un sitio con la sesion de una empleada nueva */
        public static Sitio ConEmpleadaNueva()
        {
            var sitio = new Sitio();
            var documento = Unico();
            // PostHtml only checks for 200, not the page's message, and the login's result is not
            // checked at all.
            sitio.PostHtml("empleado/Nuevo.aspx", NuevoEmpleado(documento));
            sitio.Post("Login.aspx", Ingreso("u" + documento, "x"));
            return sitio;
        }

        public static Dictionary<string, string> Campos(params string[] nombresYValores)
        {
            var campos = new Dictionary<string, string>();
            // Reads the arguments as name/value pairs. An odd count throws when reading the last
            // name's missing value.
            for (int i = 0; i < nombresYValores.Length; i += 2) campos[Contenido + nombresYValores[i]] = nombresYValores[i + 1];
            return campos;
        }

        /* un numero distinto en cada corrida, para documentos y nombres */
        public static string Unico()
        {
            // Ticks divided by 1000, modulo 100000000, give at most 8 digits, followed by a random
            // number from 100 to 998. For example 12345678 and 456 give "12345678456".
            return (DateTime.Now.Ticks / 1000 % 100000000).ToString() + new Random().Next(100, 999);
        }

        public static string ArchivoLog()
        {
            // Climbs parent folders from the test output folder until one holds MELLALIN.slnx. If
            // none does, Parent becomes null and the loop throws.
            var carpeta = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(carpeta.FullName, "MELLALIN.slnx"))) carpeta = carpeta.Parent;
            return Path.Combine(carpeta.FullName, "tmp", "errores.log");
        }

        private static void Assert200(HttpResponseMessage respuesta)
        {
            // The exception carries the URI, the numeric status and the response body, to help
            // diagnose a failed test.
            if (respuesta.StatusCode != HttpStatusCode.OK)
                throw new Exception(respuesta.RequestMessage.RequestUri + ": " + (int)respuesta.StatusCode + " " + respuesta.Content.ReadAsStringAsync().Result);
        }
    }
}
