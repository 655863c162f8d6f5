/*
 * Contract for resolving a relative URL into one usable by the client.
 */
namespace Dalvidex.Web.UI.AjaxAbstractions
{
    interface IClientUrlResolver
    {
        string ResolveClientUrl(string relativeUrl);
    }
}
