/*
 * Runs the parsing helpers of FuncionesEspeciales and the GenerarDataTable conversions in process,
 * with no site running. Each test feeds a small input and checks which pieces survive or how dates
 * and missing dates land in the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DllEntityNetframework;
using MELLALIN.Deal;
using Xunit;

namespace MELLALIN.Tests
{
    /* Reglas que no necesitan el back end */
    public class ReglasTests
    {
        [Fact]
        public void ListTelefonos_guarda_numero_y_tipo_y_salta_piezas_vacias_o_undefined()
        {
            // Traced: "1144|1" and "5566|2" are kept. "undefined|2", "2233|undefined" and "|1" are
            // dropped, the last for its empty number. The trailing empty piece is also dropped.
            var telefonos = FuncionesEspeciales.ListTelefonos("1144|1;undefined|2;2233|undefined;|1;5566|2;", ';', '|');

            Assert.Equal(new[] { "1144", "5566" }, telefonos.Select(t => t.NumeroTelefono));
            Assert.Equal(new[] { 1, 2 }, telefonos.Select(t => t.TipoTelefono.IdTelefono));
        }

        [Fact]
        public void ListMail_guarda_cada_correo_y_salta_vacios_o_undefined()
        {
            // Both "undefined" and the empty piece between ";;" are skipped.
            var mails = FuncionesEspeciales.ListMail("a@b.com;undefined;;c@d.com", ';');

            Assert.Equal(new[] { "a@b.com", "c@d.com" }, mails.Select(m => m.CorreoElectronico));
        }

        [Fact]
        public void ListBanco_guarda_las_cuatro_partes_y_salta_incompletas_o_undefined()
        {
            // "undefined|0220|X|2" is dropped for its undefined name and "Solo|dos" for having
            // only two parts. That leaves Banco Nacion and Banco Provincia, whose IdBanco comes
            // from its fourth part, 2.
            var bancos = FuncionesEspeciales.ListBanco("Banco Nacion|0110|ALIAS.UNO|1;undefined|0220|X|2;Banco Provincia|0330|ALIAS.DOS|2;Solo|dos", ';', '|');

            Assert.Equal(2, bancos.Count);
            Assert.Equal("Banco Nacion", bancos[0].RazonSocial);
            Assert.Equal("0110", bancos[0].Cbu);
            Assert.Equal("ALIAS.UNO", bancos[0].Alias);
            Assert.Equal(2, bancos[1].IdBanco);
        }

        [Fact]
        public void OrdenCompra_Detalle_deja_vacia_la_fecha_de_recepcion_que_falta()
        {
            // fechaRecepcion is left unset here, which is the case that must come out as DBNull.
            var linea = new OrdenCompra_Detalle
            {
                IdOrdenCompra = 7, Proveedor = new Proveedor(), Producto = new DllEntityNetframework.Producto(), TipoProducto = new TipoProducto(),
                Empleado = new Empleado(), UnidadMedida = new UnidadMedida(), Estado = new Estado(),
                FechaAlta = new DateTime(2026, 3, 5)
            };
            // Shares the same related objects as linea and differs only in id and a set reception
            // date.
            var conFecha = new OrdenCompra_Detalle
            {
                IdOrdenCompra = 8, Proveedor = linea.Proveedor, Producto = linea.Producto, TipoProducto = linea.TipoProducto,
                Empleado = linea.Empleado, UnidadMedida = linea.UnidadMedida, Estado = linea.Estado,
                FechaAlta = linea.FechaAlta, fechaRecepcion = new DateTime(2026, 4, 9)
            };

            var tabla = GenerarDataTable.OrdenCompra_Detalle(new List<OrdenCompra_Detalle> { linea, conFecha });

            // Dates are written as dd/MM/yyyy strings: 5 March 2026 becomes "05/03/2026".
            Assert.Equal("05/03/2026", tabla.Rows[0]["fechaAlta"]);
            Assert.Equal(DBNull.Value, tabla.Rows[0]["fechaRecepcion"]);
            Assert.Equal("09/04/2026", tabla.Rows[1]["fechaRecepcion"]);
        }

        [Fact]
        public void Proveedor_deja_vacias_las_fechas_de_baja_y_modificacion_que_faltan()
        {
            var proveedor = new Proveedor
            {
                IdProveedor = 1, RazonSocial = "Uno", TipoDocumento = new TipoDocumento(), Estado = new Estado(),
                FechaAlta = new DateTime(2025, 1, 2), FechaBaja = new DateTime(2025, 6, 30)
            };

            var tabla = GenerarDataTable.Proveedor(new List<Proveedor> { proveedor });

            // FechaModificacion was never set, so it becomes DBNull. FechaBaja of 30 June 2025
            // becomes "30/06/2025".
            Assert.Equal(DBNull.Value, tabla.Rows[0]["fechaModificacion"]);
            Assert.Equal("30/06/2025", tabla.Rows[0]["fechaBaja"]);
        }
    }
}
