/*
 * Report page that lists students from ViewAluno, optionally only those born in the chosen month.
 * A drop-down value of 0, or one that is not numeric, parses to 0 and adds no condition.
 * ButtonMostrarTodos_Click selects the empty item and reruns the filter.
 */
using System;

namespace priverix.view.relatorio
{
    public partial class alunoaniversario : System.Web.UI.Page
    {
        protected void ButtonFiltrar_Click(object sender, EventArgs e)
        {
            int filtroMes;
            string consultaSQL = 
                "select * " +
                "from ViewAluno";
                
            string filtros = "";

            // obter valores dos filtros
            int.TryParse(DropDownListFiltroMes.SelectedValue, out filtroMes);

            // gerar condição para cada filtro
            if (filtroMes != 0)
            {
                // Only one filter exists, so no separator is ever added. Month 3 gives " where
                // (month(DataNasc) = 3)".
                filtros += (filtros != "" ? (" and ") : "");
                filtros +=
                    "(month(DataNasc) = " +
                    filtroMes.ToString() + ")";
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
            // The empty value parses to 0 in ButtonFiltrar_Click, so the report lists every
            // student.
            DropDownListFiltroMes.SelectedValue = "";

            ButtonFiltrar_Click(sender, e);
        }
    }
}
