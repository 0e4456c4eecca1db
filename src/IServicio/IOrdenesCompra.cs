using DllEntityNetframework;
using System.Collections.Generic;

namespace MELLALIN.IServicio
{
    /// <summary>
    /// Purchase order queries. Values 1, 2 and 3 of op select the general, pending and authorized
    /// lists.
    /// </summary>
    interface IOrdenesCompra
    {
        /*Obtiene el un listado ordenscompra 1 = general, 2 = pendiente, 3 = autorizado */
        IList<OrdenCompra_Detalle> GetOrdenCompraListado(int op);

        /*Autirizar o Rechazar orden de compra por un empleado(idEmpleado)*/
        bool AutorizarRechazarOrdenCompra(int idNroOrdenCompra, int idEmpleado, int operacion);
    }
}
