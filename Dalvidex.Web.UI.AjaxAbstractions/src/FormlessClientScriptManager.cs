/*
 * Serves pages that have a server-side head but no server form, where ClientScriptManager's
 * registered scripts would otherwise have nowhere to render. The constructor hands rendering of
 * the header's children to RenderHtmlHead. That method reaches the manager's non-public render
 * methods by reflection and writes, inside a head element, the registered script blocks, array
 * declarations and startup scripts, then the CSS links tracked by the base, then the header's own
 * child controls.
 */
using System;

namespace Dalvidex.Web.UI.AjaxAbstractions
{
    using System.Collections.Specialized;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    internal class FormlessClientScriptManager : ClientScriptManagerWrapper
    {
        public FormlessClientScriptManager(Page page) : base(page) 
        {
            // ScriptManagerBase builds this class in its InitComplete handler, so the delegate is
            // in place well before the header renders.
            page.Header.SetRenderMethodDelegate(RenderHtmlHead);
        }

        protected override void RenderClientCssInclude(string url)
        {
            // Do Nothing ~ We render this in the RenderHtmlHead for Client CSS
            //  This has to be done since we can't add controls
        }

        private void RenderHtmlHead(HtmlTextWriter output, Control container)
        {
            output.RenderBeginTag(HtmlTextWriterTag.Head);

            // container is the header the delegate was set on, so its Page is the page passed to
            // the constructor.
            ClientScriptManager manager = container.Page.ClientScript;
            Type type = manager.GetType();

            Type[] parametersForReflection = new Type[] { typeof(HtmlTextWriter) };
            // These non-public members are looked up by name and by their HtmlTextWriter
            // parameter: .NET's names first, then Mono's (Write...) where .NET's is absent.
            System.Reflection.MethodInfo renderClientScriptBlocksMethod =
                type.GetMethod("RenderClientScriptBlocks", 
                                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic,
                                null, parametersForReflection, null)
                ?? type.GetMethod("WriteClientScriptBlocks", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, parametersForReflection, null);
            System.Reflection.MethodInfo renderClientStartupScriptsMethod =
                type.GetMethod("RenderClientStartupScripts", 
                                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic,
                                null, parametersForReflection, null)
                ?? type.GetMethod("WriteStartupScriptBlocks", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, parametersForReflection, null);
            System.Reflection.MethodInfo renderArrayDeclaresMethod = 
                type.GetMethod("RenderArrayDeclares", 
                                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic,
                                null, parametersForReflection, null)
                ?? type.GetMethod("WriteArrayDeclares", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, parametersForReflection, null);
            object[] renderParameters = new object[] { output };

            // Script blocks come first, array declarations next and startup scripts last, so
            // startup code can use functions and arrays declared before it.
            renderClientScriptBlocksMethod.Invoke(manager, renderParameters);
            renderArrayDeclaresMethod.Invoke(manager, renderParameters);
            renderClientStartupScriptsMethod.Invoke(manager, renderParameters);

            // Render Client CSS links in the order that they were added
            ListDictionary cssIncludes = base.GetClientCssIncludes();
            // The values come out in registration order and hold only first-registered URLs,
            // because the base drops duplicate keys.
            foreach (string url in cssIncludes.Values)
            {
                output.AddAttribute(HtmlTextWriterAttribute.Rel, "stylesheet");
                output.AddAttribute(HtmlTextWriterAttribute.Type, "text/css");
                output.AddAttribute(HtmlTextWriterAttribute.Href, url);
                output.RenderBeginTag(HtmlTextWriterTag.Link);
                output.RenderEndTag();
            }

            // Once a render delegate is set, the header no longer renders its children itself, so
            // they are written here, after the scripts and links.
            foreach (Control control in container.Controls)
            {
                control.RenderControl(output);
            }

            output.RenderEndTag();
        }
    }
}
