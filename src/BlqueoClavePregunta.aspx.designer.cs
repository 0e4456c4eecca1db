namespace MELLALIN
{
    public partial class BlqueoClavePregunta
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtUser;
        protected global::System.Web.UI.WebControls.DropDownList dropPreguntaSecreta;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtRespuesta;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton btnRestablecer;
    }
}
