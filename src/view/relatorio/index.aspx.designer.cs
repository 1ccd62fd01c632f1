namespace priverix.view.relatorio
{
    public partial class index
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonListRelatorio;
        protected global::System.Web.UI.WebControls.Button ButtonOk;
    }
}
