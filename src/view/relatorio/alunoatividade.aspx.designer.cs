namespace priverix.view.relatorio
{
    public partial class alunoatividade
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListFiltroIdAtividade;
        protected global::System.Web.UI.WebControls.Button ButtonFiltrar;
        protected global::System.Web.UI.WebControls.Button ButtonMostrarTodos;
        protected global::Microsoft.Reporting.WebForms.ReportViewer ReportViewer1;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSourceListarAluno;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSourceListarAtividade;
    }
}
