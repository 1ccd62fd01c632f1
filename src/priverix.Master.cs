/*
 * Master page that, when an asynchronous postback fails, sends the exception's message to the
 * browser as the script manager's error message.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace priverix
{
    public partial class priverix : System.Web.UI.MasterPage
    {
        protected void ScriptManagerBody_AsyncPostBackError(object sender, AsyncPostBackErrorEventArgs e)
        {
            ScriptManagerBody.AsyncPostBackErrorMessage = e.Exception.Message;
        }
    }
}
