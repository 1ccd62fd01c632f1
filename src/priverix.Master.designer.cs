namespace priverix
{
    public partial class priverix
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolderHead;
        protected global::System.Web.UI.HtmlControls.HtmlForm aspnetForm;
        protected global::System.Web.UI.ScriptManager ScriptManagerBody;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolderBody;
    }
}
