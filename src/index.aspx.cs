/*
 * Redirects every load of this page to view/aluno/index.aspx, rendering no content itself.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace priverix {
	public partial class index : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{
            Response.Redirect("~/view/aluno/index.aspx");
		}
	}
}
