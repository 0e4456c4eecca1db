/*
 * On the first request this page fills a grid with order-detail rows from GetOrdenCompraListado(2)
 * and a drop-down of order numbers headed by a "Seleccione..." prompt. Two static web methods let
 * client script fetch rows without a postback. The Autorizar and Rechazar buttons call
 * GuardarCambios with 1 or 2. GuardarCambios sends the chosen order, the logged-in employee's id
 * from the session and that option to AutorizarRechazarOrdenCompra. On success it reloads the grid
 * and the drop-down and empties three text inputs.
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
    public partial class Autorizacion : System.Web.UI.Page
    {
        /// <summary>
        /// Data is bound only on the first request, because rebinding on a postback would rebuild
        /// the drop-down and lose the selection that GuardarCambios reads.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    CargarDatos();
                    CargarDatosCombo();
                }
            }
            catch (Exception ex)
            {
                // The log entry gets "ClassName - MethodName", the OS user and the app domain
                // name, and the bare throw then rethrows with the original stack trace.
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

                // Option 2 is the same listing that ListadoPendiente shows and that ListadoTodo
                // returns to client script.
                ordenCompra_Detalles = ordenesCompra.GetOrdenCompraListado(2);
                // The entity list is turned into a table by GenerarDataTable before binding, so
                // the grid binds to that table rather than to the objects.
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

        private void CargarDatosCombo()
        {
            IList<OrdenCompra> listOrdenCompras;
            DatosCombo datosCombo;

            try
            {
                listOrdenCompras = new List<OrdenCompra>();
                datosCombo = new DatosCombo();

                listOrdenCompras = datosCombo.GetNroOrdenCompraListado();
                // AppendDataBoundItems makes DataBind add to the existing items, so the prompt
                // added below stays first, and the Clear is needed so a reload after
                // GuardarCambios does not duplicate every order.
                drpdNroOrdenCompra.AppendDataBoundItems = true;
                if (drpdNroOrdenCompra.Items.Count > 0)
                {
                    drpdNroOrdenCompra.Items.Clear();
                }

                // Items.Add with a string sets both text and value to "Seleccione...", and that
                // value is what GuardarCambios tests to detect that no order was picked.
                drpdNroOrdenCompra.Items.Add("Seleccione...");
                drpdNroOrdenCompra.DataSource = listOrdenCompras;
                drpdNroOrdenCompra.DataTextField = "IdOrdenCompraString";
                // The value is the numeric IdOrdenCompra, which GuardarCambios parses with
                // int.Parse, while the shown text comes from IdOrdenCompraString.
                drpdNroOrdenCompra.DataValueField = "IdOrdenCompra";
                drpdNroOrdenCompra.DataBind();
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                listOrdenCompras = null;
                datosCombo = null;
            }
        }

        /// <summary>
        /// As a static page method it runs without the page's controls and takes the order number
        /// as a string; "15" becomes 15, and a non-numeric string throws FormatException, which is
        /// logged and rethrown to the caller.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static IList<OrdenCompra_Detalle> ListDetalleCompraXNroOrdenCompra(string idNroOrdenCompra)
        {
            IList<OrdenCompra_Detalle> ordenCompra_Detalles;
            OrdenesCompra ordenesCompra;
            try
            {
                ordenesCompra = new OrdenesCompra();
                ordenCompra_Detalles = new List<OrdenCompra_Detalle>();
                ordenCompra_Detalles = ordenesCompra.GetOrdenCompraListado_Pendiente_XNroOrdenCompra(int.Parse(idNroOrdenCompra));

                return ordenCompra_Detalles;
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

        /// <summary>
        /// Returns the option-2 listing that CargarDatos binds, so client script can redraw the
        /// grid with the same rows.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static IList<OrdenCompra_Detalle> ListadoTodo(string idNroOrdenCompra)
        {
            IList<OrdenCompra_Detalle> ordenCompra_Detalles;
            OrdenesCompra ordenesCompra;
            try
            {
                ordenCompra_Detalles = new List<OrdenCompra_Detalle>();
                ordenesCompra = new OrdenesCompra();
                ordenCompra_Detalles = ordenesCompra.GetOrdenCompraListado(2);

                return ordenCompra_Detalles;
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

        protected void btnGenerarOrden_Click(object sender, EventArgs e)
        {
            try
            {
                // Option 1 is passed through to AutorizarRechazarOrdenCompra as the operation
                // code.
                GuardarCambios(1);
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
        }

        protected void btnRechazar_Click(object sender, EventArgs e)
        {
            try
            {
                // Option 2 is passed through to AutorizarRechazarOrdenCompra as the operation
                // code.
                GuardarCambios(2);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns false without calling the service when the prompt is selected. Otherwise it
        /// returns the service's result, and only a true result refreshes the page.
        /// </summary>
        private bool GuardarCambios(int op)
        {
            OrdenesCompra ordenesCompra;
            bool estado = false;
            try
            {
                if (drpdNroOrdenCompra.SelectedValue != "Seleccione...")
                {
                    ordenesCompra = new OrdenesCompra();

                    // Only op values 1 and 2 reach the service, and any other value leaves estado
                    // false so nothing is refreshed.
                    if (op == 1)
                    {
                        // The acting employee's id comes from the "empleadoLogin" session entry,
                        // which is set elsewhere.
                        estado = ordenesCompra.AutorizarRechazarOrdenCompra(int.Parse(drpdNroOrdenCompra.SelectedValue), Support.SessionManager.Get<Empleado>("empleadoLogin").IdEmpleado, op);
                    }
                    else if (op == 2)
                    {
                        estado = ordenesCompra.AutorizarRechazarOrdenCompra(int.Parse(drpdNroOrdenCompra.SelectedValue), Support.SessionManager.Get<Empleado>("empleadoLogin").IdEmpleado, op);
                    }

                    // After a successful change both lists are rebuilt so the changed order leaves
                    // the option-2 grid and the drop-down, and CargarDatosCombo clears the old
                    // items first.
                    if (estado)
                    {
                        CargarDatos();
                        CargarDatosCombo();
                        txtEstado.Value = string.Empty;
                        txtGeneradoUsuario.Value = string.Empty;
                        txtProveedor.Value = string.Empty;
                    }
                }
                return estado;
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                ordenesCompra = null;
            }
        }
    }
}
