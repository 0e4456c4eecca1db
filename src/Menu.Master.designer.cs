namespace MELLALIN
{
    public partial class Menu
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::System.Web.UI.WebControls.Label lblUsuario;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton btnPerfil;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton btnCerrarSession;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl idmsj;
        protected global::System.Web.UI.WebControls.Label lblNP;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
    }
}
