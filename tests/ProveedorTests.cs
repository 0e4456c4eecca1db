/*
 * Tests the supplier pages of the running site. A supplier with phones, emails and bank accounts
 * is created, then read back through the active listing and its page methods, and rejected when
 * posted again. The inactive listing is checked against supplier rows that the test never creates.
 * A new product must be offered only for its own supplier on the purchase order page.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace MELLALIN.Tests
{
    public class ProveedorTests
    {
        [Fact]
        public void Nuevo_proveedor_se_lista_con_telefonos_correos_y_cuentas_y_el_mismo_documento_es_duplicado()
        {
            var sitio = new Sitio();
            var documento = Sitio.Unico();
            // In hdBanco the second account has "undefined" as its bank account code, so only the
            // first account is expected to be stored.
            var campos = Sitio.Campos("txtRazonSocial", "Ferreteria " + documento, "drpdTipoDocumento", "2", "txtNroDocumento", documento,
                "txtDomicilio", "Sarmiento", "txtNroDomicilio", "5", "txtCodigoPostal", "3000", "hdTelefono", "111|1;222|2",
                "hdCorreo", "f@c.com", "hdBanco", "Banco Nacion|0110123|FERR.CENTRO|1;Banco|undefined|x|2", "drpdTipoTelefono", "Seleccione...",
                "drpBancos", "Seleccione...", "BtnAceptar", "Aceptar");

            Assert.Contains("ejecutarmensaje();", sitio.PostHtml("proveedor/Nuevo.aspx", campos));
            var listado = sitio.Get("proveedor/ListadoActivo.aspx");
            // The supplier id is read from the listing cell of digits directly before the company
            // name cell. With no match, Value is empty, which the next assertion rejects.
            var id = Regex.Match(listado, "<td>(\\d+)</td><td>Ferreteria " + documento + "</td>").Groups[1].Value;
            Assert.NotEqual("", id);
            Assert.Equal(new[] { "111", "222" }, sitio.Metodo("proveedor/ListadoActivo.aspx", "ListadoTelefono", new { idProveedor = id }).Select(t => (string)t["NumeroTelefono"]));
            Assert.Equal("f@c.com", (string)sitio.Metodo("proveedor/ListadoActivo.aspx", "ListadoMail", new { idProveedor = id }).Single()["CorreoElectronico"]);
            // Single holds only because the "undefined" account was skipped.
            var cuenta = sitio.Metodo("proveedor/ListadoActivo.aspx", "ListadoBanco", new { idProveedor = id }).Single();
            Assert.Equal("0110123", (string)cuenta["Cbu"]);
            Assert.Equal("FERR.CENTRO", (string)cuenta["Alias"]);

            // Posting the same fields again with the same document must answer with the duplicate
            // message.
            Assert.Contains("ErrorMensajeInsert('Datos duplicados, se cancela la operacion');", sitio.PostHtml("proveedor/Nuevo.aspx", campos));
        }

        [Fact]
        public void ListadoNoActivo_muestra_el_proveedor_inactivo_y_no_el_activo()
        {
            // Relies on existing data: "Papelera Norte SRL" inactive, with a date shown as
            // dd/MM/yyyy, and "Insumos del Sur SA" active.
            var listado = new Sitio().Get("proveedor/ListadoNoActivo.aspx");

            Assert.Contains("Papelera Norte SRL", listado);
            Assert.DoesNotContain("Insumos del Sur SA", listado);
            Assert.Contains("<td>30/06/2024</td>", listado);
        }

        [Fact]
        public void Nuevo_producto_se_ofrece_para_su_proveedor_en_la_orden_de_compra()
        {
            var sitio = new Sitio();
            var producto = "Martillo " + Sitio.Unico();

            // Creates the product for supplier 1 with product type 2.
            var campos = Sitio.Campos("drpdProveedor", "1", "drpTipoProducto", "2", "txtProducto", producto, "BtnAceptar", "Aceptar");
            Assert.Contains("ejecutarmensaje();", sitio.PostHtml("proveedor/producto/Nuevo.aspx", campos));
            // The key needs the Contenido prefix because Campos added it. Leaving the type
            // unselected must bring the validation dialog.
            campos[Sitio.Contenido + "drpTipoProducto"] = "Seleccione...";
            Assert.Contains("bootboxMostrarMensajePersonalizado(", sitio.PostHtml("proveedor/producto/Nuevo.aspx", campos));

            var productos = sitio.Metodo("compra/Nuevo.aspx", "ListProveedorProducto", new { idProveedor = "1" });
            // The product created for supplier 1 must be listed there with type 2, and must not be
            // listed for supplier 2.
            Assert.Equal(2, (int)productos.Single(p => (string)p["Descripcion"] == producto)["IdTipoProducto"]);
            Assert.DoesNotContain(sitio.Metodo("compra/Nuevo.aspx", "ListProveedorProducto", new { idProveedor = "2" }), p => (string)p["Descripcion"] == producto);
        }
    }
}
