/*
 * Tests the employee pages of the running site through Sitio. An employee is created by posting
 * the new-employee form, then read back from the HTML listings and from page methods. It is then
 * found with the filter and finally deactivated. Each test builds its own Sitio, so no cookies
 * carry between tests. The document number comes from Sitio.Unico, so repeated runs do not collide
 * with rows left by earlier runs.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MELLALIN.Tests
{
    public class EmpleadoTests
    {
        private const string Modificar = "empleado/ModificarEmpleado.aspx";

        /// <summary>
        /// Calls the EmpleadosFiltro page method with every criterion except surname, document and
        /// sex set to empty or zero. The cast throws if the "d" value is not an array.
        /// </summary>
        private static JArray Filtro(Sitio sitio, string apellido = "", string nroDocumento = "", int idSexo = 0)
        {
            return (JArray)sitio.Metodo(Modificar, "EmpleadosFiltro", new
            {
                nombre = "", apellido, idSexo, idEstado = 0, idPais = 0, idTipoRol = 0, idTipoDocumento = 0, nroDocumento
            });
        }

        [Fact]
        public void Nuevo_empleado_se_lista_con_sus_telefonos_y_correos_y_se_busca_y_se_da_de_baja()
        {
            var sitio = new Sitio();
            var documento = Sitio.Unico();
            var apellido = "Apellido" + documento;
            var campos = Sitio.NuevoEmpleado(documento);

            Assert.Contains("ejecutarmensaje();", sitio.PostHtml("empleado/Nuevo.aspx", campos));
            Assert.Contains("<td>" + documento + "</td>", sitio.Get("empleado/ListadoActivos.aspx"));
            // Reposting the identical fields, with the same document and login, must be rejected
            // as duplicate rather than inserted twice.
            Assert.Contains("ErrorMensajeInsert('Datos duplicados, se cancela la operacion');", sitio.PostHtml("empleado/Nuevo.aspx", campos));
            // Uses a fresh document so the rejection below can only come from the blank name and
            // the unselected profile, not from duplication.
            var incompleto = Sitio.NuevoEmpleado(Sitio.Unico());
            incompleto[Sitio.Contenido + "txtNombre"] = "";
            incompleto[Sitio.Contenido + "drpdPerfil"] = "Seleccione...";
            Assert.Contains("bootboxMostrarMensajePersonalizado('Complete los datos del empleado');", sitio.PostHtml("empleado/Nuevo.aspx", incompleto));

            // Single throws unless the document filter matches exactly one employee.
            int id = (int)Filtro(sitio, nroDocumento: documento).Single()["IdEmpleado"];
            var telefonos = sitio.Metodo("empleado/ListadoActivos.aspx", "ListadoTelefono", new { idEmpleado = id });
            // The form sent "341555|1;undefined|2;341666|2", so the middle piece is dropped and
            // two phones remain. The second one, of type 2, is listed with the description "Fijo".
            Assert.Equal(new[] { "341555", "341666" }, telefonos.Select(t => (string)t["NumeroTelefono"]));
            Assert.Equal("Fijo", (string)telefonos[1]["TipoTelefono"]["Descripcion"]);
            var correos = sitio.Metodo("empleado/ListadoActivos.aspx", "ListadoMail", new { idEmpleado = id });
            Assert.Equal(new[] { "ana@x.com", "ana2@x.com" }, correos.Select(m => (string)m["CorreoElectronico"]));

            // The lower-cased surname must still find the employee, so the filter is expected to
            // ignore case.
            Assert.Equal(id, (int)Filtro(sitio, apellido: apellido.ToLower()).Single()["IdEmpleado"]);
            // The employee was posted with drpdSexo 2, so filtering by sex 1 must exclude it.
            Assert.Empty(Filtro(sitio, apellido: apellido, idSexo: 1));
            Assert.Empty(Filtro(sitio, apellido: "Otro" + documento));

            // EmpleadosBaja answers with the remaining active list, which must no longer contain
            // the deactivated id.
            var activos = sitio.Metodo(Modificar, "EmpleadosBaja", new { idEmpleado = id });
            Assert.DoesNotContain(activos, e => (int)e["IdEmpleado"] == id);
            Assert.Contains("<td>" + documento + "</td>", sitio.Get("empleado/ListadoNoActivos.aspx"));
            Assert.DoesNotContain("<td>" + documento + "</td>", sitio.Get("empleado/ListadoActivos.aspx"));
        }

        [Fact]
        public void Combos_de_edicion_traen_los_catalogos_y_los_estados()
        {
            var sitio = new Sitio();

            Assert.Contains("Activo", sitio.Metodo(Modificar, "ComboEstado", new { }).Select(e => (string)e["Descripcion"]));
            Assert.NotEmpty(sitio.Metodo(Modificar, "ComboPais", new { }));
            // The edit page must render the sex dropdown used for editing.
            Assert.Contains("id=\"drpdSexoEdit\"", sitio.Get(Modificar));
        }
    }
}
