namespace MELLALIN.proveedor
{
    public partial class ListadoNoActivo
    {
        protected global::System.Web.UI.WebControls.GridView grvListadoGeneral;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtTipoDocumento;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtNroDoc;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtPerfil;
    }
}
