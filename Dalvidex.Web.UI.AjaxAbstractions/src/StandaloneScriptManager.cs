namespace Dalvidex.Web.UI.AjaxAbstractions
{
    /// <summary>
    /// The script manager to place on a page that has no standard ASP.NET AJAX ScriptManager:
    /// registrations go to the page's ClientScriptManager, or into the head on a page with no
    /// server form.
    /// </summary>
    public class StandaloneScriptManager : ScriptManagerBase
    {
    }
}
