namespace MELLALIN.proveedor
{
    public partial class Nuevo
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdCorreo;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdTelefono;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdBanco;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtRazonSocial;
        protected global::System.Web.UI.WebControls.DropDownList drpdTipoDocumento;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtNroDocumento;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtDomicilio;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtNroDomicilio;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtCodigoPostal;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtCorreoELectronico;
        protected global::System.Web.UI.WebControls.DropDownList drpdTipoTelefono;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtNroTelefono;
        protected global::System.Web.UI.WebControls.DropDownList drpBancos;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtCbu;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtAlias;
        protected global::System.Web.UI.WebControls.Button BtnAceptar;
        protected global::System.Web.UI.WebControls.Button BtnCancelar;
    }
}
