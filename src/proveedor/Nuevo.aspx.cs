/*
 * Form for registering a new supplier. The first request fills the document-type, phone-type and
 * bank lists from DatosCombo, each headed by a "Seleccione..." entry. On submit, BtnAceptar_Click
 * checks the required fields and the document type, builds a Proveedor with state 1, attaches
 * phone, mail and bank lists built from three hidden fields, and passes it to Proveedores.Agregar.
 * The returned EstadoOperacion decides which client-side script is queued through the small
 * Ejecutar helpers, each of which registers one JavaScript call under its own key.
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
    public partial class Nuevo : System.Web.UI.Page
    {
        /// <summary>
        /// The message passes through JavaScriptStringEncode, so quotes or line breaks in it cannot
        /// end the single-quoted literal and break the generated call.
        /// </summary>
        private void EjecutarScriptMensajePersonalizado(string mensaje)
        {
            try
            {
                string strScript = null;
                strScript = "bootboxMostrarMensajePersonalizado('" + HttpUtility.JavaScriptStringEncode(mensaje) + "');";
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "bootboxMostrar_Mensaje_Personalizado", strScript, true);
            }
            catch (Exception ex) { LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName); throw; }
        }

        /// <summary>
        /// Same pattern as the helper above, but it calls ErrorMensajeInsert under the key
        /// Mensaje_Error; ScriptManager ignores a second registration with that key in one request.
        /// </summary>
        private void EjecutarScriptMensajeError(string mensaje)
        {
            try
            {
                string strScript = null;
                strScript = "ErrorMensajeInsert('" + HttpUtility.JavaScriptStringEncode(mensaje) + "');";
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Mensaje_Error", strScript, true);
            }
            catch (Exception ex) { LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName); throw; }
        }

        /// <summary>
        /// Takes no text, so no encoding is needed; it queues ejecutarmensaje() under its own key.
        /// </summary>
        private void EjecutarScriptMensajeCorrecto()
        {
            try
            {
                string strScript = null;
                strScript = "ejecutarmensaje();";
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "AgregoCorrectamenteMSJ", strScript, true);
            }
            catch (Exception ex) { LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName); throw; }
        }

        /// <summary>
        /// Queues limpiarControles(); its key differs from the success helper's key, so both calls
        /// can be emitted in one response.
        /// </summary>
        private void EjecutarScriptLimpiarControles()
        {
            try
            {
                string strScript = null;
                strScript = "limpiarControles();";
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ScriptLimpiarControles", strScript, true);
            }
            catch (Exception ex) { LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName); throw; }
        }

        /// <summary>
        /// Registers responseRedirectJs() in the same way as the other helpers; the server itself
        /// does not redirect here.
        /// </summary>
        private void EjecutarScriptMensajeRedireccionar()
        {
            try
            {
                string strScript = null;
                strScript = "responseRedirectJs();";
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "responseRedirectJS", strScript, true);
            }
            catch (Exception ex) { LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName); throw; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Lists are bound only on the first request; rebinding on a postback with
            // AppendDataBoundItems set would add the placeholder and items again.
            if (!IsPostBack)
            {
                CargarDatos();
            }
        }
        private void CargarDatos()
        {
            DatosCombo db = null;
            IList<Pais> listaPais = null;
            IList<TipoDocumento> listaTipoDocumentos = null;
            IList<TipoTelefono> listaTipo = null;
            IList<Banco> listaBanco = null;
            try
            {
                db = new DatosCombo();


                listaPais = db.GetPais();

                listaTipoDocumentos = db.GetTipoDocumento();
                // AppendDataBoundItems keeps the placeholder, whose value is the text
                // "Seleccione...", which int.TryParse rejects during validation.
                drpdTipoDocumento.AppendDataBoundItems = true;
                drpdTipoDocumento.Items.Add("Seleccione...");
                drpdTipoDocumento.DataSource = listaTipoDocumentos;
                drpdTipoDocumento.DataTextField = "Descripcion";
                drpdTipoDocumento.DataValueField = "IdTipoDocumento";
                drpdTipoDocumento.DataBind();

                listaTipo = db.GetTipoTelefonos();
                drpdTipoTelefono.AppendDataBoundItems = true;
                drpdTipoTelefono.Items.Add("Seleccione...");
                drpdTipoTelefono.DataSource = listaTipo;
                drpdTipoTelefono.DataTextField = "Descripcion";
                drpdTipoTelefono.DataValueField = "IdTelefono";
                drpdTipoTelefono.DataBind();

                listaBanco = db.GetBancos();
                drpBancos.AppendDataBoundItems = true;
                drpBancos.Items.Add("Seleccione...");
                drpBancos.DataSource = listaBanco;
                drpBancos.DataTextField = "RazonSocial";
                drpBancos.DataValueField = "IdBanco";
                drpBancos.DataBind();
            }
            catch (Exception ex) { LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName); throw; }
            finally
            {
                db = null;
                listaPais = null;
                listaTipoDocumentos = null;
                listaTipo = null;
                listaBanco = null;
            }
        }
        protected void BtnAceptar_Click(object sender, EventArgs e)
        {
            Proveedor p = null;
            Proveedores pv = null;
            EstadoOperacion estado = null;
            int idTipoDocumento = 0;
            try
            {
                p = new Proveedor();
                // Razón social, document number, address and address number must be non-blank
                // after trimming, and the document type must parse to a value above 0; the postal
                // code is optional. Any failed check returns without a message.
                if (txtRazonSocial.Value.Trim() != string.Empty &&
                    int.TryParse(drpdTipoDocumento.SelectedValue, out idTipoDocumento) && idTipoDocumento > 0 &&
                    txtNroDocumento.Value.Trim() != string.Empty &&
                    txtDomicilio.Value.Trim() != string.Empty &&
                    txtNroDomicilio.Value.Trim() != string.Empty)
                {
                    p.RazonSocial = txtRazonSocial.Value.Trim();
                    // This int.Parse cannot fail because TryParse already accepted the same value,
                    // which idTipoDocumento also holds.
                    p.TipoDocumento = new TipoDocumento { IdTipoDocumento = int.Parse(drpdTipoDocumento.SelectedValue) };
                    p.NroDocumento = txtNroDocumento.Value.Trim();
                    p.Direccion = txtDomicilio.Value.Trim();
                    p.DirecionNro = txtNroDomicilio.Value.Trim();
                    p.CodigoPostal = txtCodigoPostal.Value.Trim();
                    // Every new supplier is created with IdEstado 1.
                    p.Estado = new Estado { IdEstado = 1 };
                    // An empty hidden field leaves Telefonos unassigned; otherwise
                    // FuncionesEspeciales.ListTelefonos gets the client-built text with ';' and
                    // '|' as its separator arguments, and its result replaces the list created
                    // just before.
                    if (hdTelefono.Value != string.Empty)
                    {
                        p.Telefonos = new List<DllEntityNetframework.Telefono>();
                        p.Telefonos = FuncionesEspeciales.ListTelefonos(hdTelefono.Value, ';', '|');
                    }
                    // The mail text takes only the ';' argument; as with phones, the helper's
                    // result replaces the new list.
                    if (hdCorreo.Value != string.Empty)
                    {
                        p.CorreoElectronico = new List<DllEntityNetframework.Mail>();
                        p.CorreoElectronico = FuncionesEspeciales.ListMail(hdCorreo.Value, ';');
                    }
                    if (hdBanco.Value != string.Empty)
                    {
                        p.Bancos = new List<Banco>();
                        p.Bancos = FuncionesEspeciales.ListBanco(hdBanco.Value, ';', '|');
                    }

                    pv = new Proveedores();
                    estado = pv.Agregar(p);

                    // There are three outcomes: Estado true with code 200 clears the form and
                    // shows success; Estado false with code 0 shows the server's Descripcion; any
                    // other pair, such as false with 409 or true with 201, shows the
                    // duplicate-data message.
                    if (estado.Estado == true && estado.CodEstadoOperacion == 200)
                    {
                        // Clearing is registered before the success message, and the different
                        // keys let both reach the page.
                        EjecutarScriptLimpiarControles();
                        EjecutarScriptMensajeCorrecto();
                    }
                    else if (estado.Estado == false && estado.CodEstadoOperacion == 0)
                    {
                        EjecutarScriptMensajeError(estado.Descripcion);
                    }
                    else
                    {
                        EjecutarScriptMensajeError("Se cancela la operación al duplicar los datos");
                    }

                }

            }
            catch (Exception ex) { LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName); throw; }
            finally
            {
                p = null;
                pv = null;
                estado = null;
            }

        }
    }
}
