namespace MELLALIN.proveedor
{
    public partial class ListadoActivo
    {
        protected global::System.Web.UI.WebControls.GridView grvListadoGeneral;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtDireccion;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtDireccionNro;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtFechaAlta;
    }
}
