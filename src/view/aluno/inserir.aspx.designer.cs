namespace priverix.view.aluno
{
    public partial class inserir
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.TextBox TextBoxMatricula;
        protected global::System.Web.UI.WebControls.TextBox TextBoxCpf;
        protected global::System.Web.UI.WebControls.TextBox TextBoxNome;
        protected global::System.Web.UI.WebControls.TextBox TextBoxEndereco;
        protected global::System.Web.UI.WebControls.TextBox TextBoxCep;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListIdEstado;
        protected global::System.Web.UI.WebControls.TextBox TextBoxTelefone;
        protected global::System.Web.UI.WebControls.TextBox TextBoxEmail;
        protected global::System.Web.UI.WebControls.TextBox TextBoxDataNasc;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListIdAtividade;
        protected global::System.Web.UI.WebControls.Button ButtonConfirmar;
        protected global::System.Web.UI.WebControls.Button ButtonCancelar;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSourceListarEstado;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSourceListarAtividade;
    }
}
