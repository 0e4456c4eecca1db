/*
 * Supports creating a purchase order. The first request fills a provider drop-down and a
 * unit-of-measure drop-down, each headed by "Seleccione...". Client script then calls three static
 * web methods: one lists a provider's products, one fetches a product type by id, and one saves
 * the order. The save method builds an OrdenCompra from the provider id, the session employee and
 * a JSON array of detail lines, and passes it to Proveedores.AgregarOrdenCompra. It returns the
 * new code, or 0 when the service does not report 200.
 */
using DllEntityNetframework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MELLALIN.Deal;

namespace MELLALIN.compra
{
    public partial class Nuevo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding happens only on the first request, because CargarDatos never clears the
            // lists and AppendDataBoundItems would otherwise add the prompt and every item again.
            if (!IsPostBack)
            {
                CargarDatos();
            }
        }

        private void CargarDatos()
        {
            DatosCombo datosCombo;
            IList<UnidadMedida> UnidadMedidas;
            IList<Proveedor> Proveedors;

            try
            {
                datosCombo = new DatosCombo();

                Proveedors = datosCombo.GetProveedors();
                // AppendDataBoundItems keeps the prompt added before DataBind at the top, and its
                // value is the text "Seleccione..." rather than a numeric id.
                drpdProveedor.AppendDataBoundItems = true;
                drpdProveedor.Items.Add("Seleccione...");
                drpdProveedor.DataSource = Proveedors;
                drpdProveedor.DataTextField = "RazonSocial";
                drpdProveedor.DataValueField = "IdProveedor";
                drpdProveedor.DataBind();

                UnidadMedidas = new List<UnidadMedida>();
                UnidadMedidas = datosCombo.GetUnidadMedida();
                drpUnidadMedida.AppendDataBoundItems = true;
                drpUnidadMedida.Items.Add("Seleccione...");
                drpUnidadMedida.DataSource = UnidadMedidas;
                drpUnidadMedida.DataTextField = "Descripcion";
                // The unit value is IdUnidadMedida, the same id that detail lines carry as
                // IdUnidadMedida when saved.
                drpUnidadMedida.DataValueField = "IdUnidadMedida";
                drpUnidadMedida.DataBind();
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                datosCombo = null;
                Proveedors = null;
                UnidadMedidas = null;
            }
        }

        /// <summary>
        /// The provider id arrives as a string and is parsed with int.Parse, so a non-numeric value
        /// such as the prompt text throws FormatException, which is logged and rethrown.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static IList<DllEntityNetframework.Producto> ListProveedorProducto(string idProveedor)
        {
            IList<DllEntityNetframework.Producto> productos;
            DatosCombo datosCombo;
            try
            {
                datosCombo = new DatosCombo();
                productos = new List<DllEntityNetframework.Producto>();
                productos = datosCombo.GetProveedorProducto(int.Parse(idProveedor));

                return productos;
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                productos = null;
                datosCombo = null;
            }
        }

        /// <summary>
        /// Parses the id the same way and returns the single TipoProducto that GetTipoProductoXID
        /// finds for it.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static TipoProducto ProductoTipoProducto(string idTipoProducto)
        {
            TipoProducto tipoProducto;
            DatosCombo datosCombo;
            try
            {
                datosCombo = new DatosCombo();
                tipoProducto = new TipoProducto();
                tipoProducto = datosCombo.GetTipoProductoXID(int.Parse(idTipoProducto));

                return tipoProducto;
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                tipoProducto = null;
                datosCombo = null;
            }
        }

        /// <summary>
        /// EnableSession lets this static method use the session, from which it reads the logged-in
        /// Empleado.
        /// </summary>
        [System.Web.Services.WebMethod(EnableSession = true)]
        public static int GuardarProveedorOrdenCompra(OrdenCompraMin ordenCompraMin, string ordenCompraDetalleMin)
        {
            try
            {
                OrdenCompra ordenCompra = new OrdenCompra();
                Proveedores proveedores = new Proveedores();
                EstadoOperacion estadoOperacion = new EstadoOperacion();

                // Provider and employee are sent as objects that carry only their ids.
                ordenCompra.Proveedor = new Proveedor { IdProveedor = ordenCompraMin.IdProveedor};
                ordenCompra.Empleado = new Empleado { IdEmpleado = Support.SessionManager.Get<Empleado>("empleadoLogin").IdEmpleado};

                IList<OrdenCompraDetalleMin> ordenCompraDetalles = new List<OrdenCompraDetalleMin>();
                OrdenCompraDetalle ordenCompraDetalle;

                ordenCompra.OrdenCompraDetalles = new List<OrdenCompraDetalle>();
                // The detail lines arrive as a JSON string. For example,
                // [{"Cantidad":5,"IdProducto":12,"IdUnidadMedida":3}] becomes one
                // OrdenCompraDetalleMin with those three values.
                ordenCompraDetalles = JsonConvert.DeserializeObject<IList<OrdenCompraDetalleMin>>(ordenCompraDetalleMin);

                foreach (var item in ordenCompraDetalles)
                {
                    // Each parsed line is copied field by field into an OrdenCompraDetalle,
                    // keeping the order of the JSON array.
                    ordenCompraDetalle = new OrdenCompraDetalle
                    {
                        Cantidad = item.Cantidad,
                        IdProducto = item.IdProducto,
                        IdUnidadMedida = item.IdUnidadMedida
                    };
                    ordenCompra.OrdenCompraDetalles.Add(ordenCompraDetalle);
                }

                estadoOperacion = proveedores.AgregarOrdenCompra(ordenCompra);
                // A status of 200 counts as success and returns the service's CodOperacion, so
                // status 200 with code 57 returns 57. Any other status returns 0, which the caller
                // must read as failure.
                if (estadoOperacion.CodEstadoOperacion == 200)
                {
                    return estadoOperacion.CodOperacion;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                // Logs with class and method name, user and app domain, then rethrows so the
                // client call receives the error.
                LogError.CapturarException(ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
        }
    }
}
