/*
 * Edits one aluno record whose Id both handlers read from the session key
 * priverix.view.aluno.index.id; without a nonzero Id either handler redirects back to the aluno
 * index page. On the first, non-postback request, Page_PreRenderComplete reads that row from
 * ViewAluno and copies its columns into the form controls. ButtonConfirmar_Click checks the fields
 * in a fixed order and stops at the first failure with a browser alert and focus on that field.
 * Otherwise it passes every value to AlunoAlterar, which runs the stored procedure of that name,
 * and the returned code picks between redirecting away and showing one alert.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace priverix.view.aluno
{
    public partial class alterar : System.Web.UI.Page
    {
        /// <summary>
        /// Runs only on the first request; on postbacks the controls keep the values the user
        /// posted, which this load would otherwise overwrite.
        /// </summary>
        protected void Page_PreRenderComplete()
        {
            if (IsPostBack) return;

            int id = 0;
            // A missing session value becomes an empty string and a non-numeric one fails to
            // parse, and both leave id at 0.
            int.TryParse((Session["priverix.view.aluno.index.id"] ?? "").ToString(), out id);
            // Response.Redirect with only a URL ends the current request, so for id 0 the query
            // below is never run.
            if (id == 0) ButtonCancelar_Click(null, null);

            // The appended text is the parsed integer, not the raw session value.
            string consultaSQL = "select * from ViewAluno where Id = " + id.ToString();

            SqlDataSourceObterAluno.SelectCommand = consultaSQL;
            // DataSet mode makes Select return a DataView, which the cast on the next line
            // requires; in DataReader mode it returns a data reader and the cast would throw.
            SqlDataSourceObterAluno.DataSourceMode = SqlDataSourceMode.DataSet;
            DataView dataView = (DataView)SqlDataSourceObterAluno.Select(new DataSourceSelectArguments());

            try
            {
                // When no row matches, every control is rendered empty and no message is shown.
                if (dataView.Count > 0)
                {
                    TextBoxMatricula.Text = dataView[0]["Matricula"].ToString();
                    TextBoxCpf.Text = dataView[0]["Cpf"].ToString();
                    TextBoxNome.Text = dataView[0]["Nome"].ToString();
                    TextBoxEndereco.Text = dataView[0]["Endereco"].ToString();
                    TextBoxCep.Text = dataView[0]["Cep"].ToString();
                    TextBoxTelefone.Text = dataView[0]["Telefone"].ToString();
                    TextBoxEmail.Text = dataView[0]["Email"].ToString();
                    // A DBNull date formats to an empty string, and the slash in the pattern is
                    // replaced by the current culture's date separator.
                    TextBoxDataNasc.Text = string.Format("{0:dd/MM/yyyy}", dataView[0]["DataNasc"]);
                    // The stored Id must match an item of each dropdown; setting a value that is
                    // not among the list's existing items makes the setter throw.
                    DropDownListIdEstado.SelectedValue = dataView[0]["IdEstado"].ToString();
                    DropDownListIdAtividade.SelectedValue = dataView[0]["IdAtividade"].ToString();
                }
            }
            finally
            {
                if (dataView != null)
                    dataView.Dispose();
            }
        }

        /// <summary>
        /// Each failing check ends the handler after one alert, so a click yields at most one
        /// message and one focused control, and nothing is saved unless every check passes.
        /// </summary>
        protected void ButtonConfirmar_Click(object sender, EventArgs e)
        {
            int id = 0;
            // This is the same session read as on the first load, so a lost session redirects
            // instead of saving.
            int.TryParse((Session["priverix.view.aluno.index.id"] ?? "").ToString(), out id);
            if (id == 0) ButtonCancelar_Click(null, null);

            int idAtividade;
            // Lengths are checked after trimming, so "  123  " becomes "123" with length 3 and
            // fails the minimum of 10.
            string matricula = TextBoxMatricula.Text.Trim();
            if (matricula == "")
            {
                Alertar("O campo MATRICULA não pode ficar em branco!");
                TextBoxMatricula.Focus();
            }
            else if (matricula.Length < 10)
            {
                Alertar("O campo MATRICULA não pode ter menos do que 10 caracteres!");
                TextBoxMatricula.Focus();
            }
            else
            {
                int idEstado;
                string cpf = TextBoxCpf.Text.Trim();
                if (cpf == "")
                {
                    Alertar("O campo CPF não pode ficar em branco!");
                    TextBoxCpf.Focus();
                }
                else if (cpf.Length < 11)
                {
                    Alertar("O campo CPF não pode ter menos do que 11 caracteres!");
                    TextBoxCpf.Focus();
                }
                else
                {
                    string nome = TextBoxNome.Text.Trim();
                    if (nome == "")
                    {
                       Alertar("O campo NOME não pode ficar em branco!");
                       TextBoxNome.Focus();
                    }
                    else if (nome.Length < 3)
                    {
                        Alertar("O campo NOME não pode ter menos do que 3 caracteres!");
                        TextBoxNome.Focus();
                    }
                    else
                    {
                        string endereco = TextBoxEndereco.Text.Trim();
                        if (endereco == "")
                        {
                            Alertar("O campo ENDEREÇO não pode ficar em branco!");
                            TextBoxEndereco.Focus();
                        }
                        else if (endereco.Length < 3)
                        {
                            Alertar("O campo ENDEREÇO não pode ter menos do que 3 caracteres!");
                            TextBoxEndereco.Focus();
                        }
                        else
                        {
                            string cep = TextBoxCep.Text.Trim();
                            if (cep == "")
                            {
                                Alertar("O campo CEP não pode ficar em branco!");
                                TextBoxCep.Focus();
                            }
                            else if (cep.Length < 8)
                            {
                                Alertar("O campo CEP não pode ter menos do que 8 caracteres!");
                                TextBoxCep.Focus();
                            }
                            else
                            {
                                // An empty or non-numeric selected value fails to parse and leaves
                                // idEstado at 0, which is treated as no selection.
                                int.TryParse(DropDownListIdEstado.SelectedValue, out idEstado);
                                if (idEstado == 0)
                                {
                                    Alertar("O campo UF não pode ficar em branco!");
                                    DropDownListIdEstado.Focus();
                                }
                                else
                                {
                                    string telefone = TextBoxTelefone.Text.Trim();
                                    if (telefone == "")
                                    {
                                        Alertar("O campo TELEFONE não pode ficar em branco!");
                                        TextBoxTelefone.Focus();
                                    }
                                    else if (telefone.Length < 8)
                                    {
                                        Alertar("O campo TELEFONE não pode ter menos do que 8 caracteres!");
                                        TextBoxTelefone.Focus();
                                    }
                                    else
                                    {
                                        string email;
                                        DateTime dataNascimento;

                                        email = TextBoxEmail.Text.Trim(); // não precisa verificar porque o email é opcional

                                        // On failure TryParse sets dataNascimento to
                                        // DateTime.MinValue, which lies below
                                        // SqlDateTime.MinValue, so the range check catches
                                        // unparsable text as well as dates the SQL datetime type
                                        // cannot store. Under pt-BR the day comes first, so an
                                        // entry with the month first and a day above 12 fails to
                                        // parse.
                                        DateTime.TryParse(TextBoxDataNasc.Text, System.Globalization.CultureInfo.GetCultureInfo("pt-BR"), System.Globalization.DateTimeStyles.None, out dataNascimento);
                                        if (dataNascimento < System.Data.SqlTypes.SqlDateTime.MinValue
                                            || dataNascimento > System.Data.SqlTypes.SqlDateTime.MaxValue)
                                        {
                                            Alertar("A data de nascimento é inválida. Por gentileza, utilize o formato dd/mm/yyyy.");
                                            TextBoxDataNasc.Focus();
                                        }
                                        else
                                        {
                                            int.TryParse(DropDownListIdAtividade.SelectedValue, out idAtividade);
                                            if (idAtividade == 0)
                                            {
                                                Alertar("O campo ATIVIDADE não pode ficar em branco!");
                                                DropDownListIdAtividade.Focus();
                                            }
                                            else
                                            {
                                                // plano B p/ evitar o bug do idioma
                                                TextBoxMatricula.Text = matricula;
                                                TextBoxCpf.Text = cpf;
                                                TextBoxNome.Text = nome;
                                                TextBoxEndereco.Text = endereco;
                                                TextBoxCep.Text = cep;
                                                TextBoxTelefone.Text = telefone;
                                                TextBoxEmail.Text = email;
                                                // Writing back the trimmed values and the
                                                // reformatted date means a failed save shows the
                                                // form with exactly what was sent; a single-digit
                                                // day or month gains a leading zero.
                                                TextBoxDataNasc.Text = dataNascimento.ToString("dd/MM/yyyy");

                                                // The trimmed strings go to the procedure as they
                                                // are, and email may be empty because it is never
                                                // checked.
                                                int intRetorno = AlunoAlterar(id, idAtividade, idEstado, matricula, cpf, nome, endereco, cep, telefone, email, dataNascimento);

                                                // The codes come from the procedure's return value:
                                                // 0 means saved, and 10, 20, 30 and 40 mean a
                                                // missing atividade, a missing estado, a duplicate
                                                // matricula and a duplicate CPF.
                                                switch (intRetorno)
                                                {
                                                    case 0:
                                                        // On success the redirect ends the request, so
                                                        // nothing more from this page is rendered.
                                                        ButtonCancelar_Click(sender, e);
                                                        break;

                                                    case 10: // ATIVIDADE
                                                        Alertar("A atividade selecionada não está mais cadastrada no sistema.");
                                                        break;

                                                    case 20: // ESTADO
                                                        Alertar("O estado selecionado não está mais cadastrada no sistema.");
                                                        break;

                                                    case 30: // MATRICULA ALUNO
                                                        Alertar("A matrícula digitada já existe cadastrada no sistema.");
                                                        break;

                                                    case 40: //CPF ALUNO 
                                                        Alertar("O CPF digitado já existe cadastrado no sistema.");
                                                        break;

                                                    // Any other code is shown with its number so it can
                                                    // be traced back to the procedure.
                                                    default:// CASO NÃO CAIA NENHUM CASO
                                                        Alertar("Erro não esperado número: " + intRetorno.ToString() + ". Contacte o programador.");
                                                        break;
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Serves as the Cancel button's handler and is also called directly, with null arguments,
        /// as the exit path when no id is found; neither argument is read.
        /// </summary>
        protected void ButtonCancelar_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/view/aluno/index.aspx");
        }

        private void Alertar(string mensagem)
        {
            // The message is placed inside single quotes of a JavaScript alert that runs after the
            // page or partial update renders. All calls share one type and key, so only one alert
            // can register per request, and each handler path here calls this at most once.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "", "alert('" + mensagem + "')", true);
        }

        #region Acesso ao Banco de Dados

        /// <summary>
        /// Returns the stored procedure's return value, or 0 when that value does not parse as an
        /// integer.
        /// </summary>
        private int AlunoAlterar(int id, int idAtividade, int idEstado, string matricula, string cpf, string nome, string endereco, string cep,
            string telefone, string email, DateTime dataNasc)
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database db;
            System.Data.Common.DbConnection dbConnection;
            System.Data.Common.DbCommand dbCommand;

            string strNomeProcedure = "AlunoAlterar";
            // CreateDatabase with no name uses the default database configured for the Enterprise
            // Library data block.
            db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
            dbConnection = db.CreateConnection();
            dbCommand = db.GetStoredProcCommand(strNomeProcedure);

            try
            {
                dbConnection.Open();
                dbCommand.Connection = dbConnection;

                // DiscoverParameters asks the database for the procedure's parameter list,
                // including @RETURN_VALUE; each indexer below throws if its name does not match a
                // discovered parameter.
                db.DiscoverParameters(dbCommand);

                dbCommand.Parameters["@id"].Value = id;
                dbCommand.Parameters["@idAtividade"].Value = idAtividade;
                dbCommand.Parameters["@idEstado"].Value = idEstado;
                dbCommand.Parameters["@matricula"].Value = matricula;
                dbCommand.Parameters["@cpf"].Value = cpf;
                dbCommand.Parameters["@nome"].Value = nome;
                dbCommand.Parameters["@endereco"].Value = endereco;
                dbCommand.Parameters["@cep"].Value = cep;
                dbCommand.Parameters["@telefone"].Value = telefone;
                dbCommand.Parameters["@email"].Value = email;
                dbCommand.Parameters["@dataNasc"].Value = dataNasc;

                // Errors raised by the procedure surface as exceptions here and are not caught on
                // this page, though the finally block still disposes the command and connection.
                dbCommand.ExecuteNonQuery();

                int intReturnValue;
                // The return parameter is read only after ExecuteNonQuery, because that is when
                // its value has been filled in.
                int.TryParse(dbCommand.Parameters["@RETURN_VALUE"].Value.ToString(), out intReturnValue);

                return intReturnValue;
            }
            finally
            {
                // The command and connection are disposed even when the database throws.
                dbCommand.Dispose();
                dbConnection.Dispose();
            }
        }
        
        #endregion
    }
}
