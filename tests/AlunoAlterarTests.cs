/*
 * Drives the student edit page through Browser against the running application. Each test starts
 * from the two students Db.AnaEBruno leaves. It reaches the edit page by selecting a row on the
 * list and pressing the change button of the repeater's first item. It then checks the loaded
 * fields, what Confirmar saves or refuses, and the redirect back to the list.
 */
using Xunit;

namespace priverix.Tests
{
    public class AlunoAlterarTests
    {
        public AlunoAlterarTests()
        {
            // xUnit builds a new instance for each fact, so every test sees the same two rows
            // whatever earlier tests changed.
            Db.AnaEBruno();
        }

        private static Browser Alterar(string nome)
        {
            return AlunoIndexTests.Select(new Browser().Get("/view/aluno/index.aspx"), nome).Post("RepeaterAluno$ctl00$ButtonAlterar");
        }

        [Fact]
        public void SelectedStudentIsShownAndSaved()
        {
            Browser browser = Alterar("Bruno Lima");

            Assert.Equal("/view/aluno/alterar.aspx", browser.Path);
            // These are the values Db.Aluno stored for the second student; 25 is the IdEstado it
            // writes for every row.
            Assert.Equal("2026000002", browser.Value("TextBoxMatricula"));
            Assert.Equal("20/07/2011", browser.Value("TextBoxDataNasc"));
            Assert.Equal("25", browser.Value("DropDownListIdEstado"));
            Assert.Equal("2", browser.Value("DropDownListIdAtividade"));

            browser.Post("ButtonConfirmar", null, ("TextBoxNome", "Bruno Lima Neto"), ("DropDownListIdAtividade", "4"));

            Assert.Equal("/view/aluno/index.aspx", browser.Path);
            Assert.Contains("<td>Bruno Lima Neto</td><td>55566677788</td><td>20/07/2011</td><td>Ballet</td>", browser.Html);
        }

        [Fact]
        public void MatriculaOfAnotherStudentIsRefused()
        {
            Browser browser = Alterar("Bruno Lima").Post("ButtonConfirmar", null, ("TextBoxMatricula", "2026000001"));

            Assert.Contains("alert('A matrícula digitada já existe cadastrada no sistema.')", browser.Html);
            // count(*) comes back as a PostgreSQL bigint, hence 1L; the refused save must leave
            // the student's own matrícula in place.
            Assert.Equal(1L, Db.Execute("select count(*) from Aluno where Matricula = '2026000002'"));
        }

        [Fact]
        public void WithNoStudentChosenThePageReturnsToTheList()
        {
            Browser browser = new Browser().Get("/view/aluno/alterar.aspx");

            Assert.Equal("/view/aluno/index.aspx", browser.Path);
        }
    }
}
