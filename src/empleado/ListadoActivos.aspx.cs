/*
 * Shows the employee list in a grid and exposes two page methods that return one employee's mail
 * and phone entries. On the first request Page_Load calls CargarDatos, which asks
 * Empleados.ListadoEmpleadosActivos for the list with argument 1, converts it with
 * GenerarDataTable.Empleados and binds it. The static methods run outside the page lifecycle:
 * client script calls them with an employee id, and each call builds its own Deal object.
 */
using DllEntityNetframework;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MELLALIN.Deal;

namespace MELLALIN.empleado
{
    public partial class ListadoActivos : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Binding happens only on the first request, so postbacks do not query the list
                // again.
                if (!IsPostBack)
                {
                    CargarDatos();
                }
            }
            catch (Exception ex) { LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName); throw; }
        }

        private void CargarDatos()
        {
            IList<Empleado> listaDatos = null;
            Empleados empl = null;
            try
            {
                listaDatos = new List<Empleado>();
                empl = new Empleados();
                listaDatos = empl.ListadoEmpleadosActivos(1);

                grvListadoGeneral.DataSource = GenerarDataTable.Empleados(listaDatos);
                grvListadoGeneral.DataBind();
            }
            catch (Exception ex) { LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName); throw; }
            finally
            {
                listaDatos = null;
                empl = null;
            }

        }

        #region ESTRUCUTURA DATOS ADJUNTOS (TELEFONO, MAIL)
        /// <summary>
        /// Page methods must be public static to be reachable from client script, so they cannot
        /// touch page controls; the bare throw keeps the exception's original stack.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static IList<DllEntityNetframework.Mail> ListadoMail(int idEmpleado)
        {
            try
            {
                MELLALIN.Deal.Mail mail = new MELLALIN.Deal.Mail();
                return mail.GetMailEmpleado(idEmpleado);
            }
            catch (Exception) { throw; }
        }

        [System.Web.Services.WebMethod]
        public static IList<DllEntityNetframework.Telefono> ListadoTelefono(int idEmpleado)
        {
            try
            {
                MELLALIN.Deal.Telefono t = new MELLALIN.Deal.Telefono();
                return t.GetTelefonoEmpleado(idEmpleado);
            }
            catch (Exception) { throw; }
        }

        #endregion ESTRUCUTURA DATOS ADJUNTOS (TELEFONO, MAIL)
    }
}
