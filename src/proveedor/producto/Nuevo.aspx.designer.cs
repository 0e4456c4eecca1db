namespace MELLALIN.proveedor.producto
{
    public partial class Nuevo
    {
        protected global::System.Web.UI.WebControls.DropDownList drpTipoProducto;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtProducto;
        protected global::System.Web.UI.WebControls.DropDownList drpdProveedor;
        protected global::System.Web.UI.WebControls.Button BtnAceptar;
        protected global::System.Web.UI.WebControls.Button BtnCancelar;
    }
}
