/*
 * Declares a contract that returns a list of Empleado records for an integer option.
 */
using DllEntityNetframework;
using System.Collections.Generic;

namespace MELLALIN.IServicio
{
    interface IEmpleados
    {
        /*Api Listado Empleados Activos*/
        IList<Empleado> ListadoEmpleadosActivos(int op);
    }
}
