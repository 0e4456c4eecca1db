/*
 * Drives the web pages end to end, following a purchase order from creation through authorization
 * or rejection, and checks that a page error reaches the back-end error log. Orders are saved by
 * calling a page method with the order as JSON, then found in the HTML lists by a regular
 * expression over their first table cells; authorization and rejection post the Autorizacion.aspx
 * form with the chosen order number.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace MELLALIN.Tests
{
    public class CompraTests
    {
        /* una orden del proveedor 1 con una linea del producto 1, como la guarda compra/Nuevo.aspx con la sesion del empleado */
        private static int GuardarOrden(Sitio sitio, int cantidad)
        {
            return (int)sitio.Metodo("compra/Nuevo.aspx", "GuardarProveedorOrdenCompra", new
            {
                ordenCompraMin = new { IdProveedor = 1 },
                ordenCompraDetalleMin = "[{\"IdProducto\":1,\"IdUnidadMedida\":2,\"Cantidad\":" + cantidad + "}]"
            });
        }

        private static bool Lista(Sitio sitio, string pagina, int nro)
        {
            // The row must start with cells nro, 1 and provider 1's name; the closing </td> right
            // after nro keeps order 12 from matching a row for order 123.
            return Regex.IsMatch(sitio.Get("compra/" + pagina + ".aspx"), "<tr>\\s*<td>" + nro + "</td><td>1</td><td>Insumos del Sur SA</td>");
        }

        [Fact]
        public void Orden_nueva_queda_pendiente_a_nombre_del_empleado_y_al_autorizarla_pasa_a_autorizadas()
        {
            var sitio = Sitio.ConEmpleadaNueva();
            int nro = GuardarOrden(sitio, 12);
            Assert.True(nro > 0);
            Assert.True(Lista(sitio, "ListadoGeneral", nro));
            // Seven cells after the provider name, the row must show the new employee's first
            // name, so the order is recorded for the session's employee.
            Assert.Matches("<td>" + nro + "</td><td>1</td><td>Insumos del Sur SA</td>(<td>[^<]*</td>){7}<td>Ana</td>", sitio.Get("compra/ListadoGeneral.aspx"));
            Assert.True(Lista(sitio, "ListadoPendiente", nro));

            var lineas = sitio.Metodo("compra/Autorizacion.aspx", "ListDetalleCompraXNroOrdenCompra", new { idNroOrdenCompra = nro.ToString() });
            Assert.Equal("Kilogramo", (string)lineas.Single()["UnidadMedida"]["Descripcion"]);
            var autorizacion = sitio.Get("compra/Autorizacion.aspx");
            Assert.Contains("<option value=\"" + nro + "\">" + nro + "</option>", autorizacion);
            // The page fetched just before is passed with the form, together with the chosen order
            // in drpdNroOrdenCompra and the Autorizar button.
            var despues = sitio.PostHtml("compra/Autorizacion.aspx", Sitio.Campos("drpdNroOrdenCompra", nro.ToString(), "btnGenerarOrden", "Autorizar"), autorizacion);

            Assert.DoesNotContain("<option value=\"" + nro + "\">", despues);
            Assert.True(Lista(sitio, "ListadoAutorizado", nro));
            Assert.False(Lista(sitio, "ListadoPendiente", nro));
        }

        [Fact]
        public void Orden_rechazada_no_queda_pendiente_ni_autorizada()
        {
            var sitio = Sitio.ConEmpleadaNueva();
            int nro = GuardarOrden(sitio, 4);
            var autorizacion = sitio.Get("compra/Autorizacion.aspx");

            sitio.PostHtml("compra/Autorizacion.aspx", Sitio.Campos("drpdNroOrdenCompra", nro.ToString(), "btnRechazar", "Rechazar"), autorizacion);

            Assert.True(Lista(sitio, "ListadoGeneral", nro));
            Assert.False(Lista(sitio, "ListadoPendiente", nro));
            Assert.False(Lista(sitio, "ListadoAutorizado", nro));
        }

        [Fact]
        public void Un_error_en_una_pagina_deja_un_ErrorLog_en_el_back_end()
        {
            var archivo = Sitio.ArchivoLog();
            // Lines already in the file are counted so that only lines written during this call
            // are searched.
            int antes = File.Exists(archivo) ? File.ReadAllLines(archivo).Length : 0;

            Assert.ThrowsAny<System.Exception>(() => new Sitio().Metodo("compra/Autorizacion.aspx", "ListDetalleCompraXNroOrdenCompra", new { idNroOrdenCompra = "abc" }));

            var nuevas = File.ReadAllLines(archivo).Skip(antes);
            Assert.Contains(nuevas, l => l.Contains("ListDetalleCompraXNroOrdenCompra") && l.Contains("Input string was not in a correct format"));
        }
    }
}
