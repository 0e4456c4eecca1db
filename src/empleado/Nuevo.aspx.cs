/*
 * New-employee form. The first request fills five dropdowns from DatosCombo, each with a
 * "Seleccione..." placeholder at index 0. BtnAceptar_Click checks the required fields and builds
 * an Empleado from them, with phones and mails parsed from hidden fields and an optional login. It
 * sends the Empleado to EmpleadoUsuario.Agregar and reports the outcome by registering startup
 * calls to client-side functions. Each feedback helper registers one script under a fixed key, so
 * the browser runs it when the postback response renders.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Reflection;
using MELLALIN.Deal;
using DllEntityNetframework;

namespace MELLALIN.empleado
{
    public class Nuevo : System.Web.UI.Page
    {
        /// <summary>
        /// The hidden fields carry phones and mails assembled on the client. The server splits the
        /// phone text with ';' and '|' and the mail text with ';' through FuncionesEspeciales.
        /// </summary>
        protected HtmlInputHidden hdCorreo;
        protected HtmlInputHidden hdTelefono;
        protected HtmlInputText txtNombre;
        protected HtmlInputText txtApellido;
        protected HtmlInputText txtFechaNacimiento;
        protected DropDownList drpdSexo;
        protected DropDownList drpdTipoDocumento;
        protected HtmlInputText txtNroDocumento;
        protected HtmlInputText txtDomicilio;
        protected HtmlInputText txtNroDomicilio;
        protected HtmlInputText txtCodigoPostal;
        protected HtmlInputText txtCorreoELectronico;
        protected DropDownList drpdTipoTelefono;
        protected HtmlInputText txtNroTelefono;
        protected HtmlInputText txtLogin;
        protected HtmlInputPassword txtClave;
        protected DropDownList drpdPerfil;
        protected DropDownList drpdPais;
        protected Button BtnAceptar;
        protected Button BtnCancelar;

        #region Mensajes Personalizados
        /// <summary>
        /// RegisterStartupScript with addScriptTags true wraps the call in script tags. Because
        /// registration is keyed by page type and key, a second call in the same request with the
        /// same key is ignored. For example, two messages in one postback show only the first.
        /// </summary>
        private void EjecutarScriptMensajePersonalizado(string mensaje)
        {
            try
            {
                // The message text is placed inside single quotes as the argument of the client
                // function bootboxMostrarMensajePersonalizado.
                string scriptExcepcionFatal = "bootboxMostrarMensajePersonalizado('" + mensaje + "');";
                ScriptManager.RegisterStartupScript(Page, Page.GetType(),
                    "bootboxMostrar_Mensaje_Personalizado", scriptExcepcionFatal, true);
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
        }
        private void EjecutarScriptMensajeError(string mensaje)
        {
            try
            {
                string scriptExcepcionFatal = "ErrorMensajeInsert('" + mensaje + "');";
                ScriptManager.RegisterStartupScript(Page, Page.GetType(), 
                    "Mensaje_Error", scriptExcepcionFatal, true);
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
        }
        /// <summary>
        /// Takes no text: the client function ejecutarmensaje decides what success message to show.
        /// </summary>
        private void EjecutarScriptMensajeCorrecto()
        {
            try
            {
                string aceptarOk = "ejecutarmensaje();";
                ScriptManager.RegisterStartupScript(Page, Page.GetType(), 
                    "AgregoCorrectamenteMSJ", aceptarOk, true);
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
        }
        /// <summary>
        /// Asks the client to clear the form. Server-side control values are not reset here.
        /// </summary>
        private void EjecutarScriptLimpiarControles()
        {
            try
            {
                string limpiarControles = "limpiarControles();";
                ScriptManager.RegisterStartupScript(Page, Page.GetType(),
                    "ScriptLimpiarControles", limpiarControles, true);
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
        }
        /// <summary>
        /// Registers a call to the client function responseRedirectJs; any redirect happens in the
        /// browser, not through Response.Redirect.
        /// </summary>
        private void EjecutarScriptMensajeRedireccionar()
        {
            try
            {
                string accionAjax = "responseRedirectJs();";
                ScriptManager.RegisterStartupScript(Page, Page.GetType(),
                    "responseRedirectJS", accionAjax, true);
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
        }
        #endregion

        #region Eventos
        protected void Page_Load(object sender, EventArgs e)
        {
            // On postbacks the dropdowns keep their items from view state. BtnAceptar_Click's
            // SelectedIndex and SelectedValue depend on that.
            if (!IsPostBack)
            {
                CargarDatos();
            }
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Each dropdown gets the placeholder first and then the bound rows, so real ids start at
        /// index 1.
        /// </summary>
        private void CargarDatos()
        {
            DatosCombo oDatosCombo;
            IList<Sexo> sexo;
            IList<Pais> pais;
            IList<TipoDocumento> tipDoc;
            IList<TipoTelefono> telefono;
            IList<TipoRol> perfil;
            try
            {
                oDatosCombo = new DatosCombo();
                sexo = oDatosCombo.GetSexo();
                drpdSexo.AppendDataBoundItems = true;
                drpdSexo.Items.Add("Seleccione...");
                drpdSexo.DataSource = sexo;
                drpdSexo.DataTextField = "Descripcion";
                drpdSexo.DataValueField = "IdSexo";
                drpdSexo.DataBind();

                pais = oDatosCombo.GetPais();
                drpdPais.AppendDataBoundItems = true;
                drpdPais.Items.Add("Seleccione...");
                drpdPais.DataSource = pais;
                drpdPais.DataTextField = "Descripcion";
                drpdPais.DataValueField = "IdPais";
                drpdPais.DataBind();

                tipDoc = oDatosCombo.GetTipoDocumento();
                drpdTipoDocumento.AppendDataBoundItems = true;
                drpdTipoDocumento.Items.Add("Seleccione...");
                drpdTipoDocumento.DataSource = tipDoc;
                drpdTipoDocumento.DataTextField = "Descripcion";
                drpdTipoDocumento.DataValueField = "IdTipoDocumento";
                drpdTipoDocumento.DataBind();

                telefono = oDatosCombo.GetTipoTelefonos();
                drpdTipoTelefono.AppendDataBoundItems = true;
                drpdTipoTelefono.Items.Add("Seleccione...");
                drpdTipoTelefono.DataSource = telefono;
                drpdTipoTelefono.DataTextField = "Descripcion";
                // The phone-type value comes from the IdTelefono property of each TipoTelefono
                // item.
                drpdTipoTelefono.DataValueField = "IdTelefono";
                drpdTipoTelefono.DataBind();

                perfil = oDatosCombo.GetTipoRol();
                drpdPerfil.AppendDataBoundItems = true;
                drpdPerfil.Items.Add("Seleccione...");
                drpdPerfil.DataSource = perfil;
                drpdPerfil.DataTextField = "Descripcion";
                drpdPerfil.DataValueField = "IdTipoRol";
                drpdPerfil.DataBind();

            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                oDatosCombo = null;
                sexo = null;
                pais = null;
                tipDoc = null;
                telefono = null;
                perfil = null;
            }
        }
        #endregion

        #region Eventos
        protected void BtnAceptar_Click(object sender, EventArgs e)
        {
            Empleado empleado;
            EmpleadoUsuario eAgregar;
            EstadoOperacion estadoOperacion;
            try
            {
                empleado = new Empleado();
                // Every required text field must be non-empty, and every required dropdown must be
                // past index 0, the placeholder. This guarantees the Int32.Parse calls below get a
                // bound id rather than the "Seleccione..." text. For example, choosing the first
                // real sexo gives index 1 and its numeric IdSexo.
                if (txtNombre.Value != string.Empty && (txtApellido.Value != string.Empty && (drpdTipoDocumento.SelectedIndex > 0 &&
                                                                                      (txtNroDocumento.Value != string.Empty && (txtFechaNacimiento.Value != string.Empty &&
                                                                                                                          (txtDomicilio.Value != string.Empty && (txtNroDomicilio.Value != string.Empty &&
                                                                                                                                                               (txtCodigoPostal.Value != string.Empty &&
                                                                                                                                                                (drpdPais.SelectedIndex > 0 && (drpdPerfil.SelectedIndex > 0 && drpdSexo.SelectedIndex > 0))))))))))
                {
                    empleado.Nombre = txtNombre.Value;
                    empleado.Apellido = txtApellido.Value;
                    empleado.TipoDocumento = new TipoDocumento();
                    // Parses the DataValueField id bound in CargarDatos.
                    empleado.TipoDocumento.IdTipoDocumento = Int32.Parse(drpdTipoDocumento.SelectedValue);
                    empleado.NroDocumento = txtNroDocumento.Value;
                    // DateTime.Parse uses the server's current culture, so a value like 05/03/1990
                    // is read as day/month or month/day depending on that culture. Text that
                    // cannot be parsed throws FormatException, which is logged and rethrown.
                    empleado.FechaNacimiento = DateTime.Parse(txtFechaNacimiento.Value);
                    empleado.Direccion = txtDomicilio.Value;
                    empleado.NroDireccion = txtNroDomicilio.Value;
                    empleado.IdPais = Int32.Parse(drpdPais.SelectedValue);
                    empleado.CodigoPostal = txtCodigoPostal.Value;
                    empleado.Sexo = new Sexo();
                    empleado.Sexo.IdSexo = Int32.Parse(drpdSexo.SelectedValue);
                }
                else
                {
                    EjecutarScriptMensajePersonalizado("Complete los datos del empleado");
                    // Returning here skips the save, and the form keeps its posted values.
                    return;
                }

                // Phones are set only when the hidden field has text; otherwise Telefonos keeps
                // Empleado's default.
                if (hdTelefono.Value != string.Empty)
                {
                    empleado.Telefonos = new List<DllEntityNetframework.Telefono>();
                    empleado.Telefonos = FuncionesEspeciales.ListTelefonos(hdTelefono.Value, ';', '|');
                }

                if (hdCorreo.Value != null)
                {
                    empleado.CorreoElectronico = new List<DllEntityNetframework.Mail>();
                    empleado.CorreoElectronico = FuncionesEspeciales.ListMail(hdCorreo.Value, ';');
                }
                // A login is attached only when both user and password are filled. With just one
                // of them, the employee is saved without a login and no message is shown.
                if (txtLogin.Value != string.Empty && txtClave.Value != string.Empty)
                {
                    empleado.Login = new DllEntityNetframework.Login();
                    empleado.Login.Userlogin = txtLogin.Value;
                    empleado.Login.Password = txtClave.Value;
                }
                empleado.Rol = new Rol();
                empleado.Rol.TipoRol = new TipoRol();
                // The perfil dropdown was already checked to be past the placeholder, so this
                // parse gets a bound IdTipoRol.
                empleado.Rol.TipoRol.IdTipoRol = Int32.Parse(drpdPerfil.SelectedValue);

                eAgregar = new EmpleadoUsuario();
                estadoOperacion = eAgregar.Agregar(empleado);

                // Outcome mapping: Estado true with code 200 clears the form and then shows
                // success, the scripts running in that registration order. Estado false with code
                // 0 shows the service's own Descripcion. Any other combination, for example Estado
                // true with code 500, shows the fixed duplicate-data message.
                if (estadoOperacion.Estado == true && estadoOperacion.CodEstadoOperacion == 200)
                {
                    EjecutarScriptLimpiarControles();
                    EjecutarScriptMensajeCorrecto();
                }
                else if (estadoOperacion.Estado == false && estadoOperacion.CodEstadoOperacion == 0)
                {
                    EjecutarScriptMensajeError(estadoOperacion.Descripcion);
                }
                else
                {
                    EjecutarScriptMensajeError("Se cancela la operación al duplicar los datos");
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and rethrown, so the user gets the error page instead of a
                // bootbox message.
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                empleado = null;
                eAgregar = null;
                estadoOperacion = null;
            }
        }
        #endregion
    }
}
