namespace priverix.view.relatorio
{
    public partial class alunoaniversario
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListFiltroMes;
        protected global::System.Web.UI.WebControls.Button ButtonFiltrar;
        protected global::System.Web.UI.WebControls.Button ButtonMostrarTodos;
        protected global::Microsoft.Reporting.WebForms.ReportViewer ReportViewer1;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSourceListarAluno;
    }
}
