/*
 * Report page that lists students from ViewAluno, optionally only those in one activity chosen
 * from a drop-down. A selected value of 0, or one that fails to parse, leaves out the where
 * clause. ButtonMostrarTodos_Click selects the empty item and reruns the filter.
 */
using System;

namespace priverix.view.relatorio
{
    public partial class alunoatividade : System.Web.UI.Page
    {
        protected void ButtonFiltrar_Click(object sender, EventArgs e)
        {
            int filtroIdAtividade;
            string consultaSQL = 
                "select * " +
                "from ViewAluno";
                
            string filtros = "";

            // obter valores dos filtros
            int.TryParse(DropDownListFiltroIdAtividade.SelectedValue, out filtroIdAtividade);

            // gerar condição para cada filtro
            if (filtroIdAtividade != 0)
            {
                filtros += (filtros != "" ? (" and ") : "");
                // The id is an int from TryParse, so only digits go into the SQL. Activity 7 gives
                // " where (IdAtividade = 7)".
                filtros +=
                    "(IdAtividade = " +
                    filtroIdAtividade + ")";
            }

            // incluir filtros em consulta SQL
            if (filtros != "")
            {
                consultaSQL +=
                    " where " +
                    filtros;
            }

            // atualizar SqlDataSourceListarAluno
            SqlDataSourceListarAluno.SelectCommand = consultaSQL;

            // atualizar LocalReport
            ReportViewer1.LocalReport.Refresh();
        }

        protected void ButtonMostrarTodos_Click(object sender, EventArgs e)
        {
            // The empty value parses to 0, so all students are listed.
            DropDownListFiltroIdAtividade.SelectedValue = "";

            ButtonFiltrar_Click(sender, e);
        }
    }
}
