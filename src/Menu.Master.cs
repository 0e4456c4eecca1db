/*
 * Master page code-behind whose load handler is empty, so it sets nothing on the layout's
 * controls.
 */
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MELLALIN.Support;

namespace MELLALIN
{
    public partial class Menu : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
