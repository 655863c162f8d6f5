/*
 * A menu entry that carries its own display text.
 */
namespace Dalvidex.Web.UI.ExtJsControlLibrary
{
    public interface ISubMenu : IMenuItem
    {
        string text { get; set; }
    }
}
