/*
 * Checks the report menu and four report pages against three students: the two from Db.AnaEBruno
 * and a third born in September 2012 in activity 2. Report pages render their data as HTML tables,
 * so assertions look for whole cells. The tests cover the menu's redirects, the name filter, the
 * birth-month filter, the activity filter, and the students owing fees past due.
 */
using System;
using Xunit;

namespace priverix.Tests
{
    public class RelatorioTests
    {
        public RelatorioTests()
        {
            Db.AnaEBruno();
            // A second student in activity 2 lets the activity report show more than one row.
            Db.Aluno("2026000003", "99988877766", "Carla Dias", new DateTime(2012, 9, 15), 2);
        }

        [Fact]
        public void EachChoiceOpensItsReport()
        {
            string[] pages = { "aluno", "alunoaniversario", "alunodevedor", "alunoatividade" };
            // Choice n of the radio list must redirect to pages[n - 1]; only the first redirect is
            // checked, because Browser then follows it.
            for (int choice = 1; choice <= 4; choice++)
            {
                Browser browser = new Browser().Get("/view/relatorio/index.aspx").Post("ButtonOk", null, ("RadioButtonListRelatorio", choice.ToString()));
                Assert.Equal("/view/relatorio/" + pages[choice - 1] + ".aspx", browser.Redirects[0]);
            }

            // Form skips an unchecked radio button, so no choice is posted and pressing Ok must
            // not redirect.
            Assert.Empty(new Browser().Get("/view/relatorio/index.aspx").Post("ButtonOk").Redirects);
        }

        [Fact]
        public void StudentReportFiltersAndMostrarTodosShowsAll()
        {
            Browser browser = new Browser().Get("/view/relatorio/aluno.aspx");
            Assert.Contains("<td>Ana Souza</td>", browser.Html);

            browser.Post("ButtonFiltrar", null, ("TextBoxFiltroNome", "Lim"));
            Assert.Contains("<td>Bruno Lima</td>", browser.Html);
            Assert.DoesNotContain("Ana Souza", browser.Html);
            Assert.DoesNotContain("Carla Dias", browser.Html);

            browser.Post("ButtonMostrarTodos");
            Assert.Contains("<td>Ana Souza</td>", browser.Html);
            Assert.Contains("<td>Bruno Lima</td>", browser.Html);
            Assert.Contains("<td>Carla Dias</td>", browser.Html);
        }

        [Fact]
        public void BirthdayReportShowsThoseBornInTheMonth()
        {
            // Month 7 matches only the student born 20/07/2011.
            Browser browser = new Browser().Get("/view/relatorio/alunoaniversario.aspx").Post("ButtonFiltrar", null, ("DropDownListFiltroMes", "7"));

            Assert.Contains("<td>Bruno Lima</td>", browser.Html);
            Assert.DoesNotContain("Ana Souza", browser.Html);
            Assert.DoesNotContain("Carla Dias", browser.Html);
        }

        [Fact]
        public void ActivityReportShowsThatActivitysStudents()
        {
            Browser browser = new Browser().Get("/view/relatorio/alunoatividade.aspx").Post("ButtonFiltrar", null, ("DropDownListFiltroIdAtividade", "2"));

            Assert.Contains("<td>Bruno Lima</td>", browser.Html);
            Assert.Contains("<td>Carla Dias</td>", browser.Html);
            Assert.DoesNotContain("Ana Souza", browser.Html);
        }

        [Fact]
        public void DebtorsReportShowsOnlyWhoOwesAFeePastDue()
        {
            // $1 is the student's name, $2 the days from today to the due date, $3 the amount, and
            // $4 the payment date or null when unpaid.
            string fee = "insert into Mensalidade (IdAluno, Vencimento, Valor, DataPagamento) " +
                "select Id, current_date + $2, $3, $4 from Aluno where Nome = $1";
            // The first student owes two unpaid fees 40 and 10 days past due (100 and 50.50); the
            // second paid and the third's fee falls due in 10 days, so neither of them may appear.
            Db.Execute(fee, "Ana Souza", -40, 100m, DBNull.Value);
            Db.Execute(fee, "Ana Souza", -10, 50.5m, DBNull.Value);
            Db.Execute(fee, "Bruno Lima", -10, 100m, DateTime.Today);
            Db.Execute(fee, "Carla Dias", 10, 100m, DBNull.Value);

            Browser browser = new Browser().Get("/view/relatorio/alunodevedor.aspx");

            // The cells are name, CPF, phone, the count of overdue unpaid fees (2) and their total
            // 100 + 50.50, shown with a comma as decimal separator.
            Assert.Contains("<td>Ana Souza</td><td>11122233344</td><td>1133334444</td><td>2</td><td>150,50</td>", browser.Html);
            Assert.DoesNotContain("Bruno Lima", browser.Html);
            Assert.DoesNotContain("Carla Dias", browser.Html);
        }
    }
}
