/*
 * Shows a grid of purchase-order detail rows fetched with listing option 2, the same listing the
 * Autorizacion grid shows. Page_Load calls CargarDatos only on the first request. CargarDatos gets
 * the rows from OrdenesCompra, turns them into a table with GenerarDataTable and binds it to
 * grvListadoGeneral. Errors are logged with class and method name, user and app domain, then
 * rethrown.
 */
using DllEntityNetframework;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MELLALIN.Deal;

namespace MELLALIN.compra
{
    public partial class ListadoPendiente : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // On postbacks the grid keeps what was bound on the first request.
                if (!IsPostBack)
                {
                    CargarDatos();
                }
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
        }

        private void CargarDatos()
        {
            IList<OrdenCompra_Detalle> ordenCompra_Detalles = new List<OrdenCompra_Detalle>();
            OrdenesCompra ordenesCompra;

            try
            {
                ordenCompra_Detalles = new List<OrdenCompra_Detalle>();
                ordenesCompra = new OrdenesCompra();

                // Option 2 selects this listing, while ListadoGeneral passes 1 and
                // ListadoAutorizado passes 3.
                ordenCompra_Detalles = ordenesCompra.GetOrdenCompraListado(2);
                grvListadoGeneral.DataSource = GenerarDataTable.OrdenCompra_Detalle(ordenCompra_Detalles);
                grvListadoGeneral.DataBind();
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                ordenCompra_Detalles = null;
                ordenesCompra = null;
            }
        }
    }
}
