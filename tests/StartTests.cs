/*
 * Checks that the site root redirects exactly once, straight to the student list.
 */
using Xunit;

namespace priverix.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartPageRedirectsToStudentList()
        {
            Browser browser = new Browser().Get("/");

            Assert.Equal(new[] { "/view/aluno/index.aspx" }, browser.Redirects);
        }
    }
}
