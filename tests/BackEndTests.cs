/*
 * Checks back-end rules through the Deal-layer classes: adding the same document twice, for an
 * employee or a supplier, must be refused with code 0 and the duplicate message, and a purchase
 * order can leave the pending state only once. Each test takes a fresh document from
 * Sitio.Unico(), since the first add is expected to succeed with code 200.
 */
using System.Collections.Generic;
using DllEntityNetframework;
using MELLALIN.Deal;
using Xunit;

namespace MELLALIN.Tests
{
    /* Las clases Deal contra el back end (stubs/) levantado */
    public class BackEndTests
    {
        [Fact]
        public void EmpleadoUsuario_Agregar_rechaza_el_mismo_documento_como_duplicado()
        {
            var documento = Sitio.Unico();
            Empleado Nuevo() => new Empleado
            {
                Nombre = "Luis", Apellido = "Perez", TipoDocumento = new TipoDocumento { IdTipoDocumento = 1 }, NroDocumento = documento,
                IdPais = 1, Sexo = new Sexo { IdSexo = 1 }, Rol = new Rol { TipoRol = new TipoRol { IdTipoRol = 2 } },
                Login = new DllEntityNetframework.Login { Userlogin = "u" + documento, Password = "x" }
            };

            // Nuevo() builds a new object on each call, so the second add sends an equal but
            // separate employee with the same document and user name.
            var primero = new EmpleadoUsuario().Agregar(Nuevo());
            var segundo = new EmpleadoUsuario().Agregar(Nuevo());

            Assert.Equal(200, primero.CodEstadoOperacion);
            Assert.Equal(0, segundo.CodEstadoOperacion);
            Assert.Equal("Datos duplicados, se cancela la operacion", segundo.Descripcion);
        }

        [Fact]
        public void Proveedores_Agregar_rechaza_el_mismo_documento_como_duplicado()
        {
            var documento = Sitio.Unico();
            Proveedor Nuevo() => new Proveedor
            {
                RazonSocial = "Prov " + documento, TipoDocumento = new TipoDocumento { IdTipoDocumento = 2 }, NroDocumento = documento,
                Direccion = "Calle", Estado = new Estado { IdEstado = 1 }
            };

            Assert.Equal(200, new Proveedores().Agregar(Nuevo()).CodEstadoOperacion);
            var segundo = new Proveedores().Agregar(Nuevo());

            Assert.Equal(0, segundo.CodEstadoOperacion);
            Assert.Equal("Datos duplicados, se cancela la operacion", segundo.Descripcion);
        }

        [Fact]
        public void AutorizarRechazarOrdenCompra_da_false_para_una_orden_que_no_esta_pendiente()
        {
            var orden = new OrdenCompra
            {
                Proveedor = new Proveedor { IdProveedor = 1 }, Empleado = new Empleado { IdEmpleado = 1 },
                OrdenCompraDetalles = new List<OrdenCompraDetalle> { new OrdenCompraDetalle { IdProducto = 1, IdUnidadMedida = 1, Cantidad = 3 } }
            };
            // CodOperacion of the result carries the number of the new order, which the following
            // calls act on.
            int nro = new Proveedores().AgregarOrdenCompra(orden).CodOperacion;
            var ordenes = new OrdenesCompra();

            Assert.True(ordenes.AutorizarRechazarOrdenCompra(nro, 2, 2));
            // Repeating the call on the same order must fail once the first call has moved it out
            // of pending, and an order number that does not exist must fail too.
            Assert.False(ordenes.AutorizarRechazarOrdenCompra(nro, 2, 1));
            Assert.False(ordenes.AutorizarRechazarOrdenCompra(999999, 2, 1));
        }
    }
}
