/*
 * Declares the script-registration, focus and partial-rendering operations of ASP.NET AJAX's
 * ScriptManager, each taking the registering control as its first argument. ScriptManagerBase
 * implements it. It handles a subset through its client script manager and throws
 * NotSupportedException for the rest. ScriptManagerWrapper forwards most of the interface to a
 * real ScriptManager.
 */
using System;

namespace Dalvidex.Web.UI.AjaxAbstractions
{
    using System.Web.UI;

    internal interface IScriptManager
    {
        void RegisterArrayDeclaration(Control control, string arrayName, string arrayValue);
        void RegisterClientScriptBlock(Control control, Type type, string key, string script, bool addScriptTags);
        void RegisterClientScriptInclude(Control control, Type type, string key, string url);
        void RegisterClientScriptResource(Control control, Type type, string resourceName);
        void RegisterDispose(Control control, string disposeScript);
        void RegisterExpandoAttribute(Control control, string controlId, string attributeName, string attributeValue, bool encode);
        void RegisterHiddenField(Control control, string hiddenFieldName, string hiddenFieldValue);
        void RegisterOnSubmitStatement(Control control, Type type, string key, string script);
        void RegisterPostBackControl(Control control); 
        void RegisterStartupScript(Control control, Type type, string key, string script, bool addScriptTags);
        void SetFocus(Control control);
        void SetFocus(string clientID);

        /// <summary>
        /// ScriptManagerBase throws for IsInAsyncPostBack and returns false for
        /// SupportsPartialRendering; only the wrapper reports live values.
        /// </summary>
        bool IsInAsyncPostBack { get; }
        bool SupportsPartialRendering { get; }
 
        void RegisterAsyncPostBackControl(Control control);
        /// <summary>
        /// The constraints mirror ScriptManager's generic methods, so implementations can pass the
        /// type argument straight through.
        /// </summary>
        void RegisterExtenderControl<TExtenderControl>(TExtenderControl extenderControl, Control targetControl) where TExtenderControl : Control, IExtenderControl;
        void RegisterProxy(ScriptManagerProxy proxy);
        void RegisterScriptControl<TScriptControl>(TScriptControl scriptControl) where TScriptControl : Control, IScriptControl;
        void RegisterScriptDescriptors(IExtenderControl extenderControl);
        void RegisterScriptDescriptors(IScriptControl scriptControl);
        void RegisterUpdatePanel(UpdatePanel updatePanel);
        void UnregisterUpdatePanel(UpdatePanel updatePanel);
        string AsyncPostBackSourceElementID { get; }
    }
}
