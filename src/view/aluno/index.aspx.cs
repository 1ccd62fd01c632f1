using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace priverix.view.aluno
{
    public partial class index : System.Web.UI.Page
    {
        /// <summary>
        /// Makes each data row a click target that posts back a Select$ command for its index, so
        /// clicking a row selects it. The first column holds the ID and is hidden in both header
        /// and data rows.
        /// </summary>
        protected void GridViewAluno_RowCreated(object sender, GridViewRowEventArgs e)
        {
            GridView gridView = (GridView)sender;

            // programar o click da linha
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // selecionar a linha com um click
                e.Row.Attributes["onclick"] = ClientScript.GetPostBackClientHyperlink(gridView, "Select$" + e.Row.RowIndex.ToString());

                // ocultar a a coluna do ID
                e.Row.Cells[0].Style["display"] = "none";

                // programar o mouse com click na linha
                e.Row.Style["cursor"] = "pointer";
            }

            // ocultar cabeçalho do id
            if (e.Row.RowType == DataControlRowType.Header)
            {
                // Hidden like the data cells, so the header stays aligned with the rows.
                e.Row.Cells[0].Style["display"] = "none";
            }
        }

        /// <summary>
        /// Same filter rules as the student report, but only updates the query of the grid's data
        /// source.
        /// </summary>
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
            DateTime.TryParse(TextBoxFiltroDataNasc.Text, System.Globalization.CultureInfo.GetCultureInfo("pt-BR"), System.Globalization.DateTimeStyles.None, out filtroDataNasc);
            if ((filtroDataNasc < System.Data.SqlTypes.SqlDateTime.MinValue.Value) || (filtroDataNasc > System.Data.SqlTypes.SqlDateTime.MaxValue.Value))
                filtroDataNasc = DateTime.MinValue;
            filtroNomeAtividade = TextBoxFiltroNomeAtividade.Text.Trim();

            // atualizar controles com os filtros verificados
            TextBoxFiltroMatricula.Text = filtroMatricula;
            TextBoxFiltroNome.Text = filtroNome;
            TextBoxFiltroCpf.Text = filtroCpf;
            TextBoxFiltroDataNasc.Text = (filtroDataNasc > DateTime.MinValue ? filtroDataNasc.ToString("dd/MM/yyyy") : "");
            TextBoxFiltroNomeAtividade.Text = filtroNomeAtividade;

            // Clears the previous postback's parameters so that only the filters set now are bound
            // to the query.
            SqlDataSourceListarAluno.SelectParameters.Clear();

            // gerar condição para cada filtro
            if (filtroMatricula != null && filtroMatricula != "")
            {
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
            if (filtroDataNasc > DateTime.MinValue)
            {
                filtros += (filtros != "" ? (" and ") : "");
                // The date is written into the SQL as a yyyy-MM-dd literal and matched by
                // equality, so it finds only that exact stored value.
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
                consultaSQL +=
                    " where " +
                    filtros;
            }

            // atualizar SqlDataSourceListarAluno
            SqlDataSourceListarAluno.SelectCommand = consultaSQL;
            ViewState["consultaSQL"] = consultaSQL;
        }

        /// <summary>
        /// Mono's GridView binds again when a row is selected, so the query of the last filter is
        /// set again on each postback; its parameters come back in the data source's view state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (ViewState["consultaSQL"] != null)
                SqlDataSourceListarAluno.SelectCommand = (string)ViewState["consultaSQL"];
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

        protected void ButtonInserir_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/view/aluno/inserir.aspx");
        }

        /// <summary>
        /// With no selected row, Convert.ToString returns an empty string, the id stays 0 and
        /// nothing happens.
        /// </summary>
        protected void ButtonAlterar_Click(object sender, EventArgs e)
        {
            int id;

            // obter o ID do aluno
            int.TryParse(Convert.ToString(GridViewAluno.SelectedValue), out id);
            if (id == 0)
                return;

            // guardar o Id na sessão
            Session["priverix.view.aluno.index.id"] = id;

            // redirecionar para alterar aluno
            Response.Redirect("~/view/aluno/alterar.aspx");
        }

        /// <summary>
        /// Deletes the selected student through AlunoExcluir and rebinds the grid on success. With
        /// no selected row, as after a filter that leaves none, the id stays 0 and nothing happens.
        /// </summary>
        protected void ButtonExcluir_Click(object sender, EventArgs e)
        {
            int id;

            // obter o ID do aluno
            int.TryParse(Convert.ToString(GridViewAluno.SelectedValue), out id);
            if (id == 0)
                return;
            int retorno = AlunoExcluir(id);

            // verificar retorno
            switch (retorno)
            {
                // Code -10 from the procedure means the student no longer exists; any other
                // non-zero value is reported as unexpected.
                case 0:
                    // atualizar grid
                    GridViewAluno.DataBind();
                    break;
                case -10:
                    Alertar("O aluno selecionado não está mais cadastrado no sistema.");
                    break;
                default:
                    // erro não esperado!
                    Alertar("Erro não esperado número: " + retorno.ToString() + ". Contacte o programador.");
                    break;
            }
        }

        private void Alertar(string mensagem)
        {
            ScriptManager.RegisterStartupScript(
                page: this,
                type: this.GetType(),
                key: "",
                script: "alert('" + mensagem + "')",
                addScriptTags: true);
        }

        /// <summary>
        /// Calls the AlunoExcluir stored procedure for the given id and returns its return value,
        /// with 0 meaning the delete succeeded.
        /// </summary>
        public static int AlunoExcluir(int id)
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database db;
            System.Data.Common.DbConnection dbcon;
            System.Data.Common.DbCommand dbcmd;
            string strdbcmd;

            // criar objetos
            strdbcmd = "AlunoExcluir";
            db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
            dbcon = db.CreateConnection();
            dbcmd = db.GetStoredProcCommand(strdbcmd);

            try
            {
                // abrir conexão
                dbcon.Open();
                dbcmd.Connection = dbcon;

                // definir e criar parâmetros
                db.DiscoverParameters(dbcmd);

                // atribuir valores de parâmetros
                dbcmd.Parameters["@id"].Value = id;

                // executar dbcmd
                dbcmd.ExecuteNonQuery();

                // obter valores
                int retorno;

                // A null or unparsable return value becomes 0, the same as success.
                int.TryParse(dbcmd.Parameters["@RETURN_VALUE"].Value.ToString(), out retorno);

                // retornar valor
                return retorno;
            }
            finally
            {
                // fechar e liberar objetos, também quando o banco de dados lança um erro
                dbcmd.Dispose();
                dbcon.Dispose();
            }
        }
    }
}
