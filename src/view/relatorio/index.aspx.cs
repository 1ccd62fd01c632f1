/*
 * Report menu. The OK button redirects to the report page matching the selected radio value, "1"
 * to "4".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace priverix.view.relatorio
{
    public partial class index : System.Web.UI.Page
    {
        protected void ButtonOk_Click(object sender, EventArgs e)
        {
            // Any other value, including no selection, matches no case, so the page simply
            // reloads.
            switch (RadioButtonListRelatorio.SelectedValue)
            {
                case "1":
                    Response.Redirect("~/view/relatorio/aluno.aspx");
                    break;
                case "2":
                    Response.Redirect("~/view/relatorio/alunoaniversario.aspx");
                    break;
                case "3":
                    Response.Redirect("~/view/relatorio/alunodevedor.aspx");
                    break;
                case "4":
                    Response.Redirect("~/view/relatorio/alunoatividade.aspx");
                    break;
            }
        }
    }
}
