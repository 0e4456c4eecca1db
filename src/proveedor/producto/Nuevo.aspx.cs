/*
 * Form for adding a product to a supplier. The first request fills the supplier and product-type
 * lists from DatosCombo, each behind a "Seleccione..." entry. On submit, BtnAceptar_Click builds a
 * Producto from the trimmed description and both selections, sends it to Deal.Producto.Agregar and
 * registers one client script chosen by the result.
 */
using DllEntityNetframework;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MELLALIN.Deal;

namespace MELLALIN.proveedor.producto
{
    public partial class Nuevo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                CargarDatos();
            }
        }
        private void CargarDatos()
        {
            DatosCombo db = null;

            IList<Proveedor> listaProveedor = null;
            IList<TipoProducto> listaTipoProducto = null;

            try
            {
                db = new DatosCombo();
                listaProveedor = db.GetProveedors();

                // AppendDataBoundItems keeps the placeholder at index 0 above the bound suppliers,
                // and the same holds for the product types below.
                drpdProveedor.AppendDataBoundItems = true;
                drpdProveedor.Items.Add("Seleccione...");
                drpdProveedor.DataSource = listaProveedor;
                drpdProveedor.DataTextField = "RazonSocial";
                drpdProveedor.DataValueField = "IdProveedor";
                drpdProveedor.DataBind();

                listaTipoProducto = db.GetTipoProducto();

                drpTipoProducto.AppendDataBoundItems = true;
                drpTipoProducto.Items.Add("Seleccione...");
                drpTipoProducto.DataSource = listaTipoProducto;
                drpTipoProducto.DataTextField = "Descripcion";
                drpTipoProducto.DataValueField = "IdTipoProducto";
                drpTipoProducto.DataBind();

            }
            catch (Exception ex) { LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName); throw; }
            finally
            {
                db = null;
                listaProveedor = null;
                listaTipoProducto = null;
            }
        }

        protected void BtnAceptar_Click(object sender, EventArgs e)
        {
            MELLALIN.Deal.Producto productoApi = null;
            DllEntityNetframework.Producto producto = null;
            EstadoOperacion estado = null;

            try
            {
                productoApi = new MELLALIN.Deal.Producto();
                producto = new DllEntityNetframework.Producto();

                producto.Descripcion = txtProducto.Value.Trim();
                // Index 0 is the placeholder, so both lists need a real choice; otherwise a prompt
                // asking for both is shown and nothing is saved.
                if (drpdProveedor.SelectedIndex > 0 && drpTipoProducto.SelectedIndex > 0)
                {
                    // These values come from IdProveedor and IdTipoProducto bound in CargarDatos,
                    // so int.Parse receives those ids.
                    producto.IdProveedor = int.Parse(drpdProveedor.SelectedValue);
                    producto.IdTipoProducto = int.Parse(drpTipoProducto.SelectedValue);
                    estado = new EstadoOperacion();
                    estado = productoApi.Agregar(producto);
                    // Both outcomes share the key Mensaje_Producto because only one is registered
                    // per click: success clears the form and calls ejecutarmensaje, while failure
                    // passes the encoded Descripcion to ErrorMensajeInsert.
                    ScriptManager.RegisterStartupScript(Page, Page.GetType(), "Mensaje_Producto",
                        estado.Estado ? "limpiarControles(); ejecutarmensaje();" : "ErrorMensajeInsert('" + HttpUtility.JavaScriptStringEncode(estado.Descripcion) + "');", true);
                }
                else
                    ScriptManager.RegisterStartupScript(Page, Page.GetType(), "Mensaje_Producto", "bootboxMostrarMensajePersonalizado('Seleccione el proveedor y el tipo de producto');", true);
            }
            catch (Exception ex) { LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName); throw; }
            finally
            {
                estado = null;
            }
        }
    }
}
