/*
 * Exercises the student list page: the grid, its filters, row selection with the details panel,
 * the repeater's delete button and the insert button. Every test starts from the two seeded
 * students. Select is shared with the edit-page tests to choose a row by posting the grid's select
 * event for the row showing a given text.
 */
using Xunit;

namespace priverix.Tests
{
    public class AlunoIndexTests
    {
        /// <summary>
        /// Postback name of the delete button in the repeater's first item, used after a row has
        /// been selected.
        /// </summary>
        public const string Excluir = "RepeaterAluno$ctl00$ButtonExcluir";

        public AlunoIndexTests()
        {
            Db.AnaEBruno();
        }

        /// <summary>
        /// Posts back the click on the grid's row that shows the given text.
        /// </summary>
        public static Browser Select(Browser browser, string text)
        {
            // Only the markup before the first occurrence of text is kept; if text is absent,
            // IndexOf gives -1 and Substring throws.
            string before = browser.Html.Substring(0, browser.Html.IndexOf(text));
            // The last Select$ before the text belongs to that row's link; 7 is the length of
            // "Select$", so start points at the row index.
            int start = before.LastIndexOf("Select$") + 7;
            // The index runs to the closing quote, e.g. a link holding 'Select$1' posts the
            // argument Select$1 as the grid's event.
            return browser.Post("GridViewAluno", "Select$" + before.Substring(start, before.IndexOf('\'', start) - start));
        }

        [Fact]
        public void ListShowsTheStudents()
        {
            Browser browser = new Browser().Get("/view/aluno/index.aspx");

            Assert.Contains("<td>Ana Souza</td><td>11122233344</td><td>05/03/2010</td><td>Futebol</td>", browser.Html);
            Assert.Contains("<td>Bruno Lima</td><td>55566677788</td><td>20/07/2011</td><td>Natação</td>", browser.Html);
        }

        [Fact]
        public void EachFilterNarrowsTheListAndMostrarTodosBringsAllBack()
        {
            Browser browser = new Browser().Get("/view/aluno/index.aspx");
            // Each value matches only the second student, by part of the matrícula, CPF, name or
            // activity, or by the exact birth date; MostrarTodos clears the previous filter first
            // so each one is tested alone.
            foreach (var (filter, value) in new[] { ("TextBoxFiltroMatricula", "0002"), ("TextBoxFiltroCpf", "666"),
                ("TextBoxFiltroNome", "Lim"), ("TextBoxFiltroDataNasc", "20/07/2011"), ("TextBoxFiltroNomeAtividade", "Nata") })
            {
                browser.Post("ButtonMostrarTodos").Post("ButtonFiltrar", null, (filter, value));

                Assert.Contains("Bruno Lima", browser.Html);
                Assert.DoesNotContain("Ana Souza", browser.Html);
            }

            // Filters combine: a name matching one student with a CPF matching the other leaves no
            // row.
            browser.Post("ButtonFiltrar", null, ("TextBoxFiltroNome", "Bruno"), ("TextBoxFiltroCpf", "111"));
            Assert.DoesNotContain("Bruno Lima", browser.Html);

            browser.Post("ButtonMostrarTodos");
            Assert.Contains("Bruno Lima", browser.Html);
            Assert.Contains("Ana Souza", browser.Html);
            // MostrarTodos empties the filter boxes as well as restoring the grid.
            Assert.Equal("", browser.Value("TextBoxFiltroNome"));
        }

        [Fact]
        public void SelectingARowOfTheFilteredListShowsTheStudentsDetails()
        {
            // The selection is made on the filtered grid, so Select must find the row's argument
            // in the filtered markup.
            Browser browser = new Browser().Get("/view/aluno/index.aspx").Post("ButtonFiltrar", null, ("TextBoxFiltroNome", "Lim"));
            Assert.DoesNotContain("Aluno selecionado", browser.Html);

            Select(browser, "Bruno Lima");

            Assert.Contains("Aluno selecionado", browser.Html);
            Assert.Contains("Nome: Bruno Lima", browser.Html);
            Assert.Contains("Data de nascimento: 20/07/2011", browser.Html);
            Assert.DoesNotContain("Nome: Ana Souza", browser.Html);
        }

        [Fact]
        public void ExcluirDeletesTheSelectedStudent()
        {
            // The student gets a Mensalidade row, so the deletion is checked with a dependent fee
            // present.
            Db.Execute("insert into Mensalidade (IdAluno, Vencimento, Valor) select Id, current_date, 100 from Aluno where Nome = 'Ana Souza'");
            Browser browser = Select(new Browser().Get("/view/aluno/index.aspx"), "Ana Souza");

            browser.Post(Excluir);

            Assert.DoesNotContain("Ana Souza", browser.Html);
            Assert.Contains("Bruno Lima", browser.Html);
            Assert.Equal(0L, Db.Execute("select count(*) from Aluno where Nome = 'Ana Souza'"));
        }

        [Fact]
        public void ExcluirOfAStudentDeletedElsewhereSaysSo()
        {
            Browser browser = Select(new Browser().Get("/view/aluno/index.aspx"), "Ana Souza");
            // The row is removed outside the page after it was selected, so the delete finds no
            // student.
            Db.Execute("delete from Aluno where Nome = 'Ana Souza'");

            browser.Post(Excluir);

            Assert.Contains("alert('O aluno selecionado não está mais cadastrado no sistema.')", browser.Html);
        }

        [Fact]
        public void ExcluirAfterAFilterThatLeavesNoRowDeletesNothing()
        {
            // A name no student has empties the grid after the selection; the delete must leave
            // both rows and the page stays on the list.
            Browser browser = Select(new Browser().Get("/view/aluno/index.aspx"), "Ana Souza")
                .Post("ButtonFiltrar", null, ("TextBoxFiltroNome", "Carla"));

            browser.Post(Excluir);

            Assert.Contains("<h2>Alunos</h2>", browser.Html);
            Assert.Equal(2L, Db.Execute("select count(*) from Aluno"));
        }

        [Fact]
        public void InserirOpensTheInsertPage()
        {
            Browser browser = new Browser().Get("/view/aluno/index.aspx").Post("ButtonInserir");

            Assert.Equal("/view/aluno/inserir.aspx", browser.Path);
        }
    }
}
