/*
 * Web Forms page class holding a form and a ScriptManager field, with no code of its own.
 */
using System;
using Dalvidex.Web.UI.ExtJsControlLibrary;

namespace meldaLin
{
    public class _Default : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;

        /// <summary>
        /// Runs on every request before the page renders, but the body is empty.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
