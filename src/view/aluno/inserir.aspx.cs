/*
 * Inserts one student from the form. ButtonConfirmar_Click checks the fields in a fixed order and
 * stops at the first one that fails, showing an alert and moving focus to that control. When every
 * check passes, it writes the trimmed values back to the boxes and calls AlunoInserir.
 * AlunoInserir runs the AlunoInserir stored procedure and returns the procedure's return value.
 * That code either sends the user back to the student list through ButtonCancelar_Click or picks
 * the alert text. Alertar is shared by both paths.
 */
using System;
using System.Data.SqlTypes;
using System.Web.UI;

namespace priverix.view.aluno
{
    public partial class inserir : System.Web.UI.Page
    {
        protected void ButtonConfirmar_Click(object sender, EventArgs e)
        {
            // idAtividade and idEstado come from the drop-downs through TryParse. id receives
            // whatever the procedure leaves in its @id parameter.
            int id, idAtividade, idEstado;
            // Only matricula is read up front. Each other field is read just before its own check,
            // so boxes after a failing field are never read.
            string matricula = TextBoxMatricula.Text.Trim();
            string cpf;
            string nome;
            string endereco;
            string cep;
            string telefone;
            string email;
            DateTime dataNasc;
            int retorno;

            // aplicar consistencia (validar)
            if (matricula == "")
            {
                // Every check shows an alert, focuses the control and returns, so each click
                // reports only one problem.
                Alertar("O campo MATRICULA não pode ficar em branco!");
                TextBoxMatricula.Focus();

                return;
            }
            // Lengths are counted after Trim. For example, "123456789" surrounded by spaces has
            // length 9 and fails this check.
            if (matricula.Length < 10)
            {
                Alertar("O campo MATRICULA não pode ter menos do que 10 caracteres!");
                TextBoxMatricula.Focus();

                return;
            }
            cpf = TextBoxCpf.Text.Trim();
            if (cpf == "")
            {
                Alertar("O campo CPF não pode ficar em branco!");
                TextBoxCpf.Focus();

                return;
            }
            // Only the length is checked here, not which characters make up the 11.
            if (cpf.Length < 11)
            {
                Alertar("O campo CPF não pode ter menos do que 11 caracteres!");
                TextBoxCpf.Focus();

                return;
            }
            nome = TextBoxNome.Text.Trim();
            if (nome == "")
            {
                Alertar("O campo NOME não pode ficar em branco!");
                TextBoxNome.Focus();

                return;
            }
            if (nome.Length < 3)
            {
                Alertar("O campo NOME não pode ter menos do que 3 caracteres!");
                TextBoxNome.Focus();

                return;
            }
            endereco = TextBoxEndereco.Text.Trim();
            if (endereco == "")
            {
                Alertar("O campo ENDEREÇO não pode ficar em branco!");
                TextBoxEndereco.Focus();

                return;
            }
            if (endereco.Length < 3)
            {
                Alertar("O campo ENDEREÇO não pode ter menos do que 3 caracteres!");
                TextBoxEndereco.Focus();

                return;
            }
            cep = TextBoxCep.Text.Trim();
            if (cep == "")
            {
                Alertar("O campo CEP não pode ficar em branco!");
                TextBoxCep.Focus();

                return;
            }
            if (cep.Length < 8)
            {
                Alertar("O campo CEP não pode ter menos do que 8 caracteres!");
                TextBoxCep.Focus();

                return;
            }
            // TryParse leaves idEstado at 0 when the selected value is empty or not a number, so 0
            // means no state was chosen.
            int.TryParse(DropDownListIdEstado.SelectedValue, out idEstado);
            if (idEstado == 0)
            {
                Alertar("O campo UF não pode ficar em branco!");
                DropDownListIdEstado.Focus();

                return;
            }
            telefone = TextBoxTelefone.Text.Trim();
            if (telefone == "")
            {
                Alertar("O campo TELEFONE não pode ficar em branco!");
                TextBoxTelefone.Focus();

                return;
            }
            if (telefone.Length < 8)
            {
                Alertar("O campo TELEFONE não pode ter menos do que 8 caracteres!");
                TextBoxTelefone.Focus();

                return;
            }
            // E-mail is the only text field with no check. An empty box is passed to the procedure
            // as an empty string.
            email = TextBoxEmail.Text.Trim();
            // The date is parsed in pt-BR day/month/year order, so "05/03/2001" is 5 March 2001.
            // When parsing fails, dataNasc stays DateTime.MinValue, which is below
            // SqlDateTime.MinValue (1 January 1753). Bad text therefore reaches the alert below.
            DateTime.TryParse(TextBoxDataNasc.Text, System.Globalization.CultureInfo.GetCultureInfo("pt-BR"), System.Globalization.DateTimeStyles.None, out dataNasc);
            // This rejects any date the SQL datetime type cannot hold, whether the parse failed or
            // the year is too small or too large.
            if ((dataNasc < SqlDateTime.MinValue.Value) || (dataNasc > SqlDateTime.MaxValue.Value))
            {
                Alertar("A data de nascimento é inválida. Por gentileza, utilize o formato dd/mm/yyyy.");
                TextBoxDataNasc.Focus();

                return;
            }
            // The same rule as the state list applies: 0 means no activity was chosen or the value
            // is not a number.
            int.TryParse(DropDownListIdAtividade.SelectedValue, out idAtividade);
            if (idAtividade == 0)
            {
                Alertar("O campo ATIVIDADE não pode ficar em branco!");
                DropDownListIdAtividade.Focus();

                return;
            }

            // atualizar controles
            TextBoxMatricula.Text = matricula;
            TextBoxCpf.Text = cpf;
            TextBoxNome.Text = nome;
            TextBoxEndereco.Text = endereco;
            TextBoxCep.Text = cep;
            TextBoxTelefone.Text = telefone;
            TextBoxEmail.Text = email;
            // The date is written back in dd/MM/yyyy form. If the procedure returns an error code
            // and the page stays open, the boxes show exactly what was sent.
            TextBoxDataNasc.Text = dataNasc.ToString("dd/MM/yyyy");

            // chamar procedure
            retorno = AlunoInserir(out id, idAtividade, idEstado, matricula, cpf, nome, endereco, cep, telefone, email, dataNasc);

            // verificar retorno
            switch (retorno)
            {
                // Return value 0 means the insert succeeded. ButtonCancelar_Click is reused here
                // to go back to the list.
                case 0:
                    // redirecionar para index
                    ButtonCancelar_Click(sender, e);
                    break;
                // Codes 10, 20, 30 and 40 are the procedure's return values for a missing
                // activity, a missing state, a repeated registration and a repeated CPF.
                case 10:
                    Alertar("A atividade selecionada não está mais cadastrada no sistema.");
                    break;
                case 20:
                    Alertar("O estado selecionado não está mais cadastrada no sistema.");
                    break;
                case 30:
                    Alertar("A matrícula digitada já existe cadastrada no sistema.");
                    break;
                case 40:
                    Alertar("O CPF digitado já existe cadastrado no sistema.");
                    break;
                // Any other code is shown to the user as a number.
                default:
                    // erro não esperado!
                    Alertar("Erro não esperado número: " + retorno.ToString() + ". Contacte o programador.");
                    break;
            }
        }

        /// <summary>
        /// Besides the cancel button, this is also called after a successful insert.
        /// </summary>
        protected void ButtonCancelar_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/view/aluno/index.aspx");
        }

        /// <summary>
        /// Registering through ScriptManager lets the alert run after partial UpdatePanel postbacks
        /// as well as full ones. With addScriptTags set, the text is wrapped in a script element.
        /// </summary>
        private void Alertar(string mensagem)
        {
            ScriptManager.RegisterStartupScript(
                page: this,
                type: this.GetType(),
                key: "",
                script: "alert('" + mensagem + "')",
                addScriptTags: true);
        }

        public int AlunoInserir(out int id, int idAtividade, int idEstado, string matricula, string cpf, string nome, string endereco, string cep, string telefone, string email, DateTime dataNasc)
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database db;
            System.Data.Common.DbConnection dbcon;
            System.Data.Common.DbCommand dbcmd;
            string strdbcmd;

            // criar objetos
            strdbcmd = "AlunoInserir";
            db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
            dbcon = db.CreateConnection();
            dbcmd = db.GetStoredProcCommand(strdbcmd);

            // There is no catch, so a database exception goes to ButtonConfirmar_Click and on to
            // the page. The finally block still disposes the command and the connection.
            try
            {
                // abrir conexão
                dbcon.Open();
                // DiscoverParameters, called next, builds dbcmd.Parameters from the procedure's
                // definition. The names used below, including @RETURN_VALUE, must match the
                // procedure.
                dbcmd.Connection = dbcon;

                // definir e criar parâmetros
                db.DiscoverParameters(dbcmd);

                // atribuir valores de parâmetros
                dbcmd.Parameters["@id"].Value = 0;
                // Every value comes from the already validated fields. The only exception is @id,
                // which is sent as 0 and read back after execution.
                dbcmd.Parameters["@idAtividade"].Value = idAtividade;
                dbcmd.Parameters["@idEstado"].Value = idEstado;
                dbcmd.Parameters["@matricula"].Value = matricula;
                dbcmd.Parameters["@cpf"].Value = cpf;
                dbcmd.Parameters["@nome"].Value = nome;
                dbcmd.Parameters["@endereco"].Value = endereco;
                dbcmd.Parameters["@cep"].Value = cep;
                dbcmd.Parameters["@telefone"].Value = telefone;
                dbcmd.Parameters["@email"].Value = email;
                dbcmd.Parameters["@dataNasc"].Value = dataNasc;

                // executar dbcmd
                dbcmd.ExecuteNonQuery();

                // obter valores
                int retorno;

                // If the value's text is not an integer, retorno stays 0, which the caller treats
                // as success.
                int.TryParse(dbcmd.Parameters["@RETURN_VALUE"].Value.ToString(), out retorno);
                // id holds the number the procedure leaves in @id, or 0 if that value's text does
                // not parse.
                int.TryParse(dbcmd.Parameters["@id"].Value.ToString(), out id);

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
