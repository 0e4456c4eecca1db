/*
 * Lets a signed-in user replace their password and choose a secret question. Page_Load reads the
 * employee that Login stored in session under "empleadoLogin" and, only when its login state is 5,
 * shows the user name and fills the question list. BtnAceptar_Click writes the new values onto
 * that session object and sends them, with the old password, to LoginApi.UpdateLogin. On success
 * it signs in again with the new password, replaces the session entry and moves to inicio.aspx.
 */
using DllEntityNetframework;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MELLALIN.Deal;
using MELLALIN.Support;

namespace MELLALIN
{
    public partial class CambioPass : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    Empleado emp = null;
                    try
                    {
                        emp = SessionManager.Get<Empleado>("empleadoLogin");
                        // A missing session entry makes emp.Login throw; the exception is logged
                        // here and rethrown to the outer handler.
                        if (emp.Login.IdEstado == 5)
                        {
                            txtUsuario.Value = emp.Login.Userlogin;
                            LlenarCombo();
                        }
                    }
                    catch (Exception ex) { LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName); throw; }
                    finally { emp = null; }
                }
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
        }

        private void LlenarCombo()
        {

            IList<PreguntaSecreta> listaPregunta = null;
            DatosCombo ListaCombo = null;

            try
            {
                ListaCombo = new DatosCombo();
                listaPregunta = ListaCombo.GetPreguntaSecreta();

                // AppendDataBoundItems keeps "Seleccione..." at index 0 when DataBind adds the
                // questions, so index 0 means no question was chosen.
                dropPreguntaSecreta.AppendDataBoundItems = true;
                dropPreguntaSecreta.Items.Add("Seleccione...");
                dropPreguntaSecreta.DataSource = listaPregunta;
                dropPreguntaSecreta.DataTextField = "Descripcion";
                dropPreguntaSecreta.DataValueField = "IdPreguntaSecreta";
                dropPreguntaSecreta.DataBind();
            }
            catch (Exception ex) { LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName); throw; }
            finally
            {
                listaPregunta = null;
                ListaCombo = null;
            }

        }

        protected void BtnAceptar_Click(object sender, EventArgs e)
        {
            LoginApi logApi = null;
            Empleado emp = null;
            EstadoProceso estado = null;
            try
            {
                // All three conditions must hold or nothing happens; for example, a new password
                // "abc" with confirmation "abd" fails the equality test and no message is shown.
                if (txtUsuario.Value != String.Empty && txtNuevaClave.Value == txtConfirmarClave.Value
                    && dropPreguntaSecreta.SelectedIndex > 0)
                {
                    emp = SessionManager.Get<Empleado>("empleadoLogin");
                    logApi = new LoginApi();
                    emp.Login.Userlogin = txtUsuario.Value;
                    // SelectedIndex above 0 means the value parsed here comes from the bound
                    // IdPreguntaSecreta rather than the placeholder text.
                    emp.Login.IdPregunta = int.Parse(dropPreguntaSecreta.SelectedValue);
                    emp.Login.RespuestaPregunta = txtRespuesta.Value;
                    emp.Login.Password = txtConfirmarClave.Value;

                    estado = logApi.UpdateLogin(emp.IdEmpleado, txtClaveAnterior.Value, emp.Login);
                    if (estado.Estado == true)
                    {
                        // Signing in again with the new credentials replaces the session object
                        // with a fresh one from ObtenerLogin.
                        emp = logApi.ObtenerLogin(emp.Login.Userlogin, emp.Login.Password);
                        SessionManager.Set<Empleado>("empleadoLogin", emp);
                        // Passing false does not end the request here; a failed update simply
                        // leaves the user on this page.
                        Response.Redirect("~/inicio.aspx", false);
                    }
                }
            }
            catch (Exception ex) { LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName); throw; }
            finally
            {
                emp = null;
                logApi = null;
                estado = null;
            }
        }
    }

}
