/*
 * Builds a filtered query over ViewAluno for a report and refreshes the report viewer.
 * ButtonFiltrar_Click trims the five filter boxes and writes the checked values back. It then adds
 * one condition for each filter that is set, joined by "and". The text filters use like with named
 * parameters added to the cleared SelectParameters. The birth date goes into the SQL as a
 * yyyy-MM-dd literal. ButtonMostrarTodos_Click empties the boxes and runs the same filter, which
 * leaves the plain select.
 */
using System;

namespace priverix.view.relatorio
{
    public partial class aluno : System.Web.UI.Page
    {
        protected void ButtonFiltrar_Click(object sender, EventArgs e)
        {
            string filtroMatricula, filtroNome, filtroCpf, filtroNomeAtividade;
            DateTime filtroDataNasc;
            string consultaSQL = 
                "select * " +
                "from ViewAluno";
                
            string filtros = "";

            // obter valores dos filtros
            filtroMatricula = TextBoxFiltroMatricula.Text.Trim();
            filtroNome = TextBoxFiltroNome.Text.Trim();
            filtroCpf = TextBoxFiltroCpf.Text.Trim();
            // A date that fails to parse or falls outside the SQL datetime range ends up as
            // DateTime.MinValue, which means no date filter.
            DateTime.TryParse(TextBoxFiltroDataNasc.Text, System.Globalization.CultureInfo.GetCultureInfo("pt-BR"), System.Globalization.DateTimeStyles.None, out filtroDataNasc);
            if ((filtroDataNasc < System.Data.SqlTypes.SqlDateTime.MinValue.Value) || (filtroDataNasc > System.Data.SqlTypes.SqlDateTime.MaxValue.Value))
                filtroDataNasc = DateTime.MinValue;
            filtroNomeAtividade = TextBoxFiltroNomeAtividade.Text.Trim();

            // atualizar controles com os filtros verificados
            TextBoxFiltroMatricula.Text = filtroMatricula;
            TextBoxFiltroNome.Text = filtroNome;
            TextBoxFiltroCpf.Text = filtroCpf;
            // An ignored date clears its box, so the form shows only the filters actually applied.
            TextBoxFiltroDataNasc.Text = (filtroDataNasc > DateTime.MinValue ? filtroDataNasc.ToString("dd/MM/yyyy") : "");
            TextBoxFiltroNomeAtividade.Text = filtroNomeAtividade;

            // Clearing first means that only the parameters named by this query's conditions are
            // present.
            SqlDataSourceListarAluno.SelectParameters.Clear();

            // gerar condição para cada filtro
            if (filtroMatricula != null && filtroMatricula != "")
            {
                // The separator is added only when a condition already exists. For example, name
                // "Ana" with CPF "123" gives (Nome like '%' + @Nome + '%') and (Cpf like '%' +
                // @Cpf + '%').
                filtros += (filtros != "" ? (" and ") : "");
                filtros +=
                    "(Matricula like '%' + @Matricula + '%')";
                SqlDataSourceListarAluno.SelectParameters.Add("Matricula", filtroMatricula);
            }
            if (filtroNome != null && filtroNome != "")
            {
                filtros += (filtros != "" ? (" and ") : "");
                filtros +=
                    "(Nome like '%' + @Nome + '%')";
                SqlDataSourceListarAluno.SelectParameters.Add("Nome", filtroNome);
            }
            if (filtroCpf != null && filtroCpf != "")
            {
                filtros += (filtros != "" ? (" and ") : "");
                filtros +=
                    "(Cpf like '%' + @Cpf + '%')";
                SqlDataSourceListarAluno.SelectParameters.Add("Cpf", filtroCpf);
            }
            // A date of 05/03/2001 adds (DataNasc = '2001-03-05'), an exact match with no
            // parameter.
            if (filtroDataNasc > DateTime.MinValue)
            {
                filtros += (filtros != "" ? (" and ") : "");
                filtros +=
                    "(DataNasc = '" +
                    filtroDataNasc.ToString("yyyy-MM-dd") + "')";
            }
            if (filtroNomeAtividade != null && filtroNomeAtividade != "")
            {
                filtros += (filtros != "" ? (" and ") : "");
                filtros +=
                    "(NomeAtividade like '%' + @NomeAtividade + '%')";
                SqlDataSourceListarAluno.SelectParameters.Add("NomeAtividade", filtroNomeAtividade);
            }

            // incluir filtros em consulta SQL
            if (filtros != "")
            {
                // With no conditions, the query stays "select * from ViewAluno" and lists every
                // row.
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
            TextBoxFiltroMatricula.Text = "";
            TextBoxFiltroNome.Text = "";
            TextBoxFiltroCpf.Text = "";
            TextBoxFiltroDataNasc.Text = "";
            TextBoxFiltroNomeAtividade.Text = "";

            ButtonFiltrar_Click(sender, e);
        }
    }
}
