/*
 * Lists suppliers in a grid and offers three page methods that return one supplier's mails, phones
 * and banks to client script. The first request runs CargarDatos, which fetches the list from
 * Proveedores.ListadoProveedor with argument 1, converts it with GenerarDataTable.Proveedor and
 * binds it to grvListadoGeneral. Each page method creates its own Deal object per call, logs any
 * exception with its class and method name, and then rethrows it to the caller.
 */
using DllEntityNetframework;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MELLALIN.Deal;

namespace MELLALIN.proveedor
{
    public partial class ListadoActivo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Loading only when this is not a postback keeps button clicks from fetching the
                // list again.
                if (!IsPostBack)
                {
                    CargarDatos();
                }
            }
            catch (Exception ex) { LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName); throw; }
        }

        private void CargarDatos()
        {
            IList<Proveedor> listaDatos = null;
            Proveedores prov = null;
            try
            {
                listaDatos = new List<Proveedor>();
                prov = new Proveedores();
                listaDatos = prov.ListadoProveedor(1);

                // GenerarDataTable.Proveedor turns the entity list into the grid's data source;
                // the rows render only after DataBind.
                grvListadoGeneral.DataSource = GenerarDataTable.Proveedor(listaDatos);
                grvListadoGeneral.DataBind();
            }
            catch (Exception ex) { LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName); throw; }
            finally
            {
                listaDatos = null;
                prov = null;
            }

        }

        #region ESTRUCUTURA DATOS ADJUNTOS (TELEFONO, MAIL, BANCO)
        /// <summary>
        /// The static page method receives idProveedor from the client request, and ASP.NET
        /// serializes the returned list as JSON for the caller.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static IList<DllEntityNetframework.Mail> ListadoMail(int idProveedor)
        {
            try
            {
                MELLALIN.Deal.Mail mail = new MELLALIN.Deal.Mail();
                return mail.GetMailProveedor(idProveedor);
            }
            catch (Exception ex) { LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName); throw; }
        }

        [System.Web.Services.WebMethod]
        public static IList<DllEntityNetframework.Telefono> ListadoTelefono(int idProveedor)
        {
            try
            {
                MELLALIN.Deal.Telefono t = new MELLALIN.Deal.Telefono();
                return t.GetTelefonoProveedor(idProveedor);
            }
            catch (Exception ex) { LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName); throw; }
        }

        /// <summary>
        /// Follows the same pattern through Bancos.GetProveedorBanco; a failure is logged under the
        /// tag "ListadoActivo - ListadoBanco" before being rethrown.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static IList<Banco> ListadoBanco(int idProveedor)
        {
            try
            {
                Bancos b = new Bancos();
                return b.GetProveedorBanco(idProveedor);
            }
            catch (Exception ex) { LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName); throw; }
        }
        #endregion ESTRUCUTURA DATOS ADJUNTOS (TELEFONO, MAIL, BANCO)
    }
}
