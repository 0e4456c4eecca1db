/*
 * On first load, fills the grid with the supplier list that ListadoProveedor returns for argument
 * 2, converted by GenerarDataTable.Proveedor; postbacks skip the rebind.
 */
using DllEntityNetframework;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MELLALIN.Deal;

namespace MELLALIN.proveedor
{
    public partial class ListadoNoActivo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                grvListadoGeneral.DataSource = GenerarDataTable.Proveedor(new Proveedores().ListadoProveedor(2));
                grvListadoGeneral.DataBind();
            }
        }
    }
}
