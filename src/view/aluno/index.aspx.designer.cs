namespace priverix.view.aluno
{
    public partial class index
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.GridView GridViewAluno;
        protected global::System.Web.UI.WebControls.Button ButtonInserir;
        protected global::System.Web.UI.WebControls.TextBox TextBoxFiltroMatricula;
        protected global::System.Web.UI.WebControls.TextBox TextBoxFiltroCpf;
        protected global::System.Web.UI.WebControls.TextBox TextBoxFiltroNome;
        protected global::System.Web.UI.WebControls.TextBox TextBoxFiltroDataNasc;
        protected global::System.Web.UI.WebControls.TextBox TextBoxFiltroNomeAtividade;
        protected global::System.Web.UI.WebControls.Button ButtonFiltrar;
        protected global::System.Web.UI.WebControls.Button ButtonMostrarTodos;
        protected global::System.Web.UI.WebControls.Repeater RepeaterAluno;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSourceListarAluno;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSourceObterAluno;
    }
}
