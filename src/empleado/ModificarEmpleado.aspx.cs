/*
 * Employee maintenance page. On the first request it binds the ListadoEmpleadosActivos(1) list to
 * the grid and fills the sexo, país, tipo de documento, perfil and estado filter dropdowns, each
 * with a leading placeholder. Static WebMethods then serve client-side AJAX calls: filtered
 * search, employee baja, per-employee phones and mails, and the same combo lists. Those static
 * methods cannot reach the page's controls or instance state, so each builds its own Deal object
 * per call. Every method logs failures through LogError.CapturarException and rethrows them.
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
    public class ModificarEmpleado : System.Web.UI.Page
    {
        /// <summary>
        /// Controls are matched to the markup by ID. In this class's server code only the five
        /// filter dropdowns and the grid are filled.
        /// </summary>
        protected DropDownList drpdTipoDocumento;
        protected HtmlInputText txtNroDocFiltro;
        protected HtmlInputText txtNombreFiltro;
        protected HtmlInputText txtApellidoFiltro;
        protected DropDownList drpdSexo;
        protected DropDownList drpdEstado;
        protected DropDownList drpdPais;
        protected DropDownList drpdPerfil;
        protected GridView grvListadoGeneral;
        protected HtmlInputText txtTipoDocumento;
        protected HtmlInputText txtNroDoc;
        protected HtmlInputText txtDireccion;
        protected HtmlInputText txtDireccionNro;
        protected HtmlInputText txtCodPostal;
        protected HtmlInputText txtNacionalidad;
        protected HtmlInputText txtPerfil;
        protected HtmlInputText txtEstado;
        protected DropDownList drpdSexoEdit;
        protected DropDownList drpdTipoDocumentoEdit;
        protected HtmlInputText txtNroDocEdit;
        protected HtmlInputText txtDireccionEdit;
        protected HtmlInputText txtDireccionNroEdit;
        protected HtmlInputText txtCodPostalEdit;
        protected DropDownList drpdNacionalidadEdit;
        protected DropDownList drpdPerfilEdit;
        protected DropDownList drpdEstadoEdit;

        #region Eventos
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Postbacks keep the grid and dropdown items from view state. Reloading here would
                // also re-append placeholders and duplicate items, because AppendDataBoundItems is
                // on.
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
        /// <summary>
        /// Reads every list and binds each control in turn. If any DatosCombo or Estados call
        /// throws, the controls after it stay empty and the exception propagates to Page_Load.
        /// </summary>
        private void CargarDatos()
        {
            IList<Empleado> empleado;
            Empleados oEmpleado;
            Estados oEstados;
            DatosCombo oDatosCombo;
            IList<Sexo> sexo;
            IList<Pais> pais;
            IList<TipoDocumento> tipDoc;
            IList<TipoRol> tipRol;
            try
            {
                empleado = new List<Empleado>();
                oEmpleado = new Empleados();
                // The list assigned just above is replaced here; only the service result is bound.
                empleado = oEmpleado.ListadoEmpleadosActivos(1);
                grvListadoGeneral.DataSource = GenerarDataTable.Empleados(empleado);
                grvListadoGeneral.DataBind();

                oDatosCombo = new DatosCombo();
                sexo = oDatosCombo.GetSexo();
                // AppendDataBoundItems keeps the placeholder added next. Without it, DataBind
                // would clear the Items collection and the placeholder would vanish, leaving the
                // first real option preselected.
                drpdSexo.AppendDataBoundItems = true;
                // Items.Add(string) creates an item whose text and value are both "Seleccione...".
                // Code reading the selection must check for index 0, not for a numeric value.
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

                tipRol = oDatosCombo.GetTipoRol();
                drpdPerfil.AppendDataBoundItems = true;
                drpdPerfil.Items.Add("Seleccione...");
                drpdPerfil.DataSource = tipRol;
                drpdPerfil.DataTextField = "Descripcion";
                drpdPerfil.DataValueField = "IdTipoRol";
                drpdPerfil.DataBind();

                oEstados = new Estados();
                // Uses the same argument 1 as ComboEstado, so the server-bound filter and the AJAX
                // list show the same estados.
                IList<Estado> estado = oEstados.ListadoEstados(1);
                drpdEstado.AppendDataBoundItems = true;
                drpdEstado.Items.Add("Seleccione...");
                drpdEstado.DataSource = estado;
                drpdEstado.DataTextField = "Descripcion";
                drpdEstado.DataValueField = "idEstado";
                drpdEstado.DataBind();
            }
            catch (Exception ex)
            {
                // The exception is logged with "ModificarEmpleado - CargarDatos" as its location,
                // then rethrown to Page_Load, which logs it again.
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                // Clearing these locals does not empty the controls: DataBind has already copied
                // the rows into grid rows and list items.
                empleado = null;
                oEmpleado = null;
                oDatosCombo = null;
                sexo = null;
                pais = null;
                tipDoc = null;
                tipRol = null;
            }

        }
        #endregion

        #region Ajax
        /// <summary>
        /// ASP.NET page method, called from client script by POSTing JSON to
        /// ModificarEmpleado.aspx/EmpleadosFiltro. Arguments are matched by name. Integer ones must
        /// arrive as numbers or the request fails before reaching this code. The returned list is
        /// serialized to JSON under the "d" property.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static IList<Empleado> EmpleadosFiltro(string nombre, string apellido, int idSexo, int idEstado,
            int idPais, int idTipoRol, int idTipoDocumento, string nroDocumento)
        {
            try
            {
                Empleados oEmpleado = new Empleados();

                // All eight criteria are passed unchanged. How empty strings or zero ids are
                // treated is decided inside ListadoEmpleadosFiltros.
                return oEmpleado.ListadoEmpleadosFiltros(nombre, apellido, idSexo, idEstado, idPais, idTipoRol,
                    idTipoDocumento, nroDocumento);
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
        }

        /// <summary>
        /// Passes the id to BajaEmpleado and returns whatever employee list it gives back, letting
        /// the client redraw from the response.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static IList<Empleado> EmpleadosBaja(int idEmpleado)
        {
            try
            {
                Empleados oEmpleado = new Empleados();

                return oEmpleado.BajaEmpleado(idEmpleado);
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
        }

        /// <summary>
        /// Fully qualified names are needed because both MELLALIN.Deal and DllEntityNetframework
        /// define Telefono. The Deal class does the lookup, and the DllEntityNetframework type is
        /// the returned entity.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static IList<DllEntityNetframework.Telefono> ListadoTelefono(int idEmpleado)
        {
            Deal.Telefono oTelefono;
            try
            {
                oTelefono = new Deal.Telefono();
                return oTelefono.GetTelefonoEmpleado(idEmpleado);
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                oTelefono = null;
            }
        }
       
        /// <summary>
        /// Same split as ListadoTelefono: Deal.Mail fetches, and DllEntityNetframework.Mail is the
        /// entity type returned.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static IList<DllEntityNetframework.Mail> ListadoMail(int idEmpleado)
        {
            Deal.Mail oMail;
            try
            {
                oMail = new Deal.Mail();
                return oMail.GetMailEmpleado(idEmpleado);
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                oMail = null;
            }
        }
       
        /// <summary>
        /// Returns the same list CargarDatos binds to drpdSexo, for client-side filling of other
        /// dropdowns.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static IList<Sexo> ComboSexo()
        {
            IList<Sexo> sexo;
            DatosCombo oDatosCombo;
            try
            {
                oDatosCombo = new DatosCombo();
                sexo = oDatosCombo.GetSexo();
                return sexo;
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                // The return value was already evaluated before finally runs, so setting sexo to
                // null here does not change what the caller receives.
                sexo = null;
                oDatosCombo = null;
            }
        }

        [System.Web.Services.WebMethod]
        public static IList<TipoDocumento> ComboTipoDocumento()
        {
            IList<TipoDocumento> tipDoc;
            DatosCombo oDatosCombo;
            try
            {
                oDatosCombo = new DatosCombo();
                tipDoc = oDatosCombo.GetTipoDocumento();
                return tipDoc;
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                tipDoc = null;
                oDatosCombo = null;
            }
        }

        [System.Web.Services.WebMethod]
        public static IList<Pais> ComboPais()
        {
            IList<Pais> pais;
            DatosCombo oDatosCombo;
            try
            {
                oDatosCombo = new DatosCombo();
                pais = oDatosCombo.GetPais();
                return pais;
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                pais = null;
                oDatosCombo = null;
            }
        }

        [System.Web.Services.WebMethod]
        public static IList<TipoRol> ComboRol()
        {
            IList<TipoRol> perfil;
            DatosCombo oDatosCombo;
            try
            {
                oDatosCombo = new DatosCombo();
                perfil = oDatosCombo.GetTipoRol();
                return perfil;
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                perfil = null;
                oDatosCombo = null;
            }
        }

        /// <summary>
        /// Calls ListadoEstados with 1, matching drpdEstado's server-side list.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static IList<Estado> ComboEstado()
        {
            IList<Estado> estado;
            try
            {
                estado = new Estados().ListadoEstados(1);
                return estado;
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                estado = null;
            }
        }
        #endregion
    }
}
