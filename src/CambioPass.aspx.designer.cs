namespace MELLALIN
{
    public partial class CambioPass
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtUsuario;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword txtClaveAnterior;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword txtNuevaClave;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword txtConfirmarClave;
        protected global::System.Web.UI.WebControls.DropDownList dropPreguntaSecreta;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword txtRespuesta;
        protected global::System.Web.UI.WebControls.Button BtnAceptar;
        protected global::System.Web.UI.WebControls.Button BtnCancelar;
    }
}
