/*
 * Signs a user in by checking the typed credentials through LoginApi.ObtenerLogin and storing the
 * returned employee in session under "empleadoLogin". The login state then picks the next page: 5
 * goes to CambioPass.aspx, whose own load handler checks for the same state, and 6 goes to
 * inicio.aspx. A null result registers the client-side MensajeErrorLogin script instead.
 */
using System;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DllEntityNetframework;
using MELLALIN.Deal;
using MELLALIN.Support;

namespace MELLALIN
{
    public partial class Login : System.Web.UI.Page
    {
        #region Funciones para mostrar la ventana de mensaje
        private void EjecutarScriptLimpiarControles()
        {
            try
            {
                string strScript = null;
                strScript = "MensajeErrorLogin();";
                // Because of the fixed key, ScriptManager emits this script only once per response
                // even if it is registered twice; true wraps it in script tags.
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ScriptMensajeErrorLogin", strScript, true);
            }
            catch (Exception ex) { LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName); throw; }
        }
        #endregion Funciones para mostrar la ventana de mensaje
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void btnIniciar_Click(object sender, EventArgs e)
        {
            LoginApi logApi = null;
            Empleado emp = null;

            try
            {
                // An empty user name or password skips the lookup entirely, so no message is
                // shown.
                if (!string.IsNullOrEmpty(txtUser.Value) && !string.IsNullOrEmpty(txtPassword.Value))
                {
                    logApi = new LoginApi();
                    emp = logApi.ObtenerLogin(txtUser.Value, txtPassword.Value);
                    if (emp != null)
                    {
                        // The typed user name overwrites the stored one before the object goes
                        // into session, where CambioPass later reads it.
                        emp.Login.Userlogin = txtUser.Value;
                        SessionManager.Set("empleadoLogin", emp);
                        if (emp.Login.IdEstado == 5)
                        {
                            // Passing false skips Response.End, so the page lifecycle still
                            // finishes; other state values leave the user here.
                            Response.Redirect("~/CambioPass.aspx", false);
                        }
                        else if (emp.Login.IdEstado == 6)
                        {
                            Response.Redirect("inicio.aspx", false);
                        }
                    }
                    else
                    {
                        EjecutarScriptLimpiarControles();
                    }
                }
            }
            catch (Exception ex) { LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName); throw; }
            finally
            {
                logApi = null;
                emp = null;
            }
        }
    }
}
