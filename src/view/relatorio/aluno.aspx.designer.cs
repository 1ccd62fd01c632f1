namespace priverix.view.relatorio
{
    public partial class aluno
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.TextBox TextBoxFiltroMatricula;
        protected global::System.Web.UI.WebControls.TextBox TextBoxFiltroCpf;
        protected global::System.Web.UI.WebControls.TextBox TextBoxFiltroNome;
        protected global::System.Web.UI.WebControls.TextBox TextBoxFiltroDataNasc;
        protected global::System.Web.UI.WebControls.TextBox TextBoxFiltroNomeAtividade;
        protected global::System.Web.UI.WebControls.Button ButtonFiltrar;
        protected global::System.Web.UI.WebControls.Button ButtonMostrarTodos;
        protected global::Microsoft.Reporting.WebForms.ReportViewer ReportViewer1;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSourceListarAluno;
    }
}
