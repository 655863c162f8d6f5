/*
 * Contract for controls that can render themselves as menu entries.
 */
namespace Dalvidex.Web.UI.ExtJsControlLibrary
{
    public interface IMenuItem : System.Web.UI.IScriptControl
    {
        string GetMenuItemScript();
    }
}
