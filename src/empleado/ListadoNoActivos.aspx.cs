/*
 * Page that shows the employee list returned by Empleados.ListadoEmpleadosActivos(2) in the grid
 * grvListadoGeneral, after GenerarDataTable.Empleados reshapes it for binding. The list is loaded
 * only on the first request. Errors are logged with the class and method name and then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Reflection;
using MELLALIN.Deal;
using DllEntityNetframework;

namespace MELLALIN.empleado
{
    public class ListadoNoActivos : System.Web.UI.Page
    {
        protected GridView grvListadoGeneral;

        #region Eventos
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // On postbacks the grid is rebuilt from view state, so the service is not called
                // again.
                if (!IsPostBack)
                {
                    CargarDatos();
                }
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
        }
        #endregion

        #region Metodos
        private void CargarDatos()
        {
            IList<Empleado> empleado;
            Empleados oEmpleado;
            try
            {
                empleado = new List<Empleado>();
                oEmpleado = new Empleados();
                // ModificarEmpleado calls the same method with 1; only this argument selects which
                // employees come back.
                empleado = oEmpleado.ListadoEmpleadosActivos(2);
                grvListadoGeneral.DataSource = GenerarDataTable.Empleados(empleado);
                grvListadoGeneral.DataBind();

            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                empleado = null;
                oEmpleado = null;
            }
        }
        #endregion
    }
}
