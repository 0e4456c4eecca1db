using DllEntityNetframework;

namespace MELLALIN.IServicio
{
    /// <summary>
    /// Supplier writes that report their outcome through an EstadoOperacion rather than a bool.
    /// </summary>
    interface IProveedores
    {
        /*Agregar Nuevo Proveedor*/
        EstadoOperacion Agregar(Proveedor proveedor);

        /*Agregar Nueva Orden de Compra*/
        EstadoOperacion AgregarOrdenCompra(OrdenCompra ordenCompra);
    }
}
