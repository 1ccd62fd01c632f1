/*
 * Tests the student insert page by posting its form with a full set of valid values, changing one
 * field per case. The database is emptied before each test, so counts start from zero. The cases
 * cover a successful save, validation messages, a repeated matrícula or CPF, and a database error
 * reaching the client through a partial postback.
 */
using Xunit;

namespace priverix.Tests
{
    public class AlunoInserirTests
    {
        public AlunoInserirTests()
        {
            Db.Reset();
        }

        /// <summary>
        /// Each call opens a fresh Browser on the insert page; the defaults form a valid student,
        /// so a caller overrides only the field under test.
        /// </summary>
        private static Browser Confirmar(string matricula = "2026000010", string cpf = "12345678901", string nome = "Carla Dias",
            string cep = "30130000", string idEstado = "13", string dataNasc = "15/09/2012")
        {
            return new Browser().Get("/view/aluno/inserir.aspx").Post("ButtonConfirmar", null,
                ("TextBoxMatricula", matricula), ("TextBoxCpf", cpf), ("TextBoxNome", nome), ("TextBoxEndereco", "Rua da Bahia, 100"),
                ("TextBoxCep", cep), ("DropDownListIdEstado", idEstado), ("TextBoxTelefone", "3133334444"),
                ("TextBoxEmail", "carla@escola.br"), ("TextBoxDataNasc", dataNasc), ("DropDownListIdAtividade", "3"));
        }

        [Fact]
        public void ValidStudentIsSavedAndTheListShowsIt()
        {
            Browser browser = Confirmar();

            Assert.Equal("/view/aluno/index.aspx", browser.Path);
            Assert.Contains("<td>Carla Dias</td><td>12345678901</td><td>15/09/2012</td><td>Judô</td>", browser.Html);
            // The scalar is a boxed int compared with the IdEstado that Confirmar posted, showing
            // the chosen UF itself was stored.
            Assert.Equal(13, Db.Execute("select IdEstado from Aluno where Matricula = '2026000010'"));
        }

        [Fact]
        public void BlankAndShortFieldsShowTheirMessageAndSaveNothing()
        {
            Assert.Contains("alert('O campo NOME não pode ficar em branco!')", Confirmar(nome: " ").Html);
            Assert.Contains("alert('O campo CEP não pode ter menos do que 8 caracteres!')", Confirmar(cep: "3013").Html);
            Assert.Contains("alert('O campo UF não pode ficar em branco!')", Confirmar(idEstado: "").Html);
            // 31/02/2012 has the dd/mm/yyyy shape but names no real day, so impossible dates must
            // be refused, not only malformed ones.
            Assert.Contains("alert('A data de nascimento é inválida. Por gentileza, utilize o formato dd/mm/yyyy.')", Confirmar(dataNasc: "31/02/2012").Html);
            // None of the four refused posts may leave a row.
            Assert.Equal(0L, Db.Execute("select count(*) from Aluno"));
        }

        [Fact]
        public void RepeatedMatriculaOrCpfIsRefused()
        {
            Confirmar();

            // The first call saved the default matrícula and CPF; each later call repeats only one
            // of them, so each message is checked alone.
            Assert.Contains("alert('A matrícula digitada já existe cadastrada no sistema.')", Confirmar(cpf: "98765432100").Html);
            Assert.Contains("alert('O CPF digitado já existe cadastrado no sistema.')", Confirmar(matricula: "2026000011").Html);
            Assert.Equal(1L, Db.Execute("select count(*) from Aluno"));
        }

        [Fact]
        public void DatabaseErrorOfAPartialPostbackReachesTheClient()
        {
            Browser browser = new Browser().Get("/view/aluno/inserir.aspx");

            // The 22-character matrícula is longer than the character varying(20) column named in
            // the expected error, so the insert itself fails in the database.
            string response = browser.PostAsync("ButtonConfirmar", ("TextBoxMatricula", "2026000010000000000000"), ("TextBoxCpf", "12345678901"),
                ("TextBoxNome", "Carla Dias"), ("TextBoxEndereco", "Rua da Bahia, 100"), ("TextBoxCep", "30130000"), ("DropDownListIdEstado", "13"),
                ("TextBoxTelefone", "3133334444"), ("TextBoxDataNasc", "15/09/2012"), ("DropDownListIdAtividade", "3"));

            // In the delta text a server error comes as an error segment with status 500 and the
            // PostgreSQL code and message.
            Assert.Contains("|error|500|22001: value too long for type character varying(20)|", response);
        }
    }
}
