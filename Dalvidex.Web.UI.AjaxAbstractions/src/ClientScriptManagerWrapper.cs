/*
 * Adapts a page's own ClientScriptManager to the ClientScriptManagerBase surface. The constructor
 * captures page.ClientScript once, and every wrapped member passes its arguments through
 * unchanged, so keys, duplicate handling and exceptions are exactly those of the underlying
 * manager. Stylesheet includes, which the underlying manager lacks, are rendered by adding a link
 * control to the page header.
 */
using System;
using System.Web.UI;

namespace Dalvidex.Web.UI.AjaxAbstractions
{
    internal class ClientScriptManagerWrapper : ClientScriptManagerBase
    {
        private ClientScriptManager _manager;
        private Page _page;
        /// <summary>
        /// The page must have a server-side head, because RenderClientCssInclude adds to
        /// page.Header; FormlessClientScriptManager also uses that header in its constructor.
        /// </summary>
        public ClientScriptManagerWrapper(Page page)
        {
            _page = page;
            _manager = page.ClientScript;
        }

        /// <summary>
        /// The base calls this only for a key that is not yet registered. The link control is
        /// appended to the header's control collection, so it is written wherever the header
        /// renders its children, after any controls already there.
        /// </summary>
        protected override void RenderClientCssInclude(string url)
        {
            System.Web.UI.HtmlControls.HtmlLink include = new System.Web.UI.HtmlControls.HtmlLink();
            include.Attributes.Add("type", "text/css");
            include.Attributes.Add("rel", "stylesheet");
            include.Href = url;
            _page.Header.Controls.Add(include);
        }

        #region ClientScriptManager Members

        /// <summary>
        /// The callback overloads return a JavaScript call expression for a client callback to the
        /// given control or target. The useAsync and clientErrorCallback variants only add
        /// arguments to that expression.
        /// </summary>
        public override string GetCallbackEventReference(Control control, string argument, string clientCallback, string context)
        {
            return _manager.GetCallbackEventReference(control, argument, clientCallback, context);
        }

        public override string GetCallbackEventReference(Control control, string argument, string clientCallback, string context, bool useAsync)
        {
            return _manager.GetCallbackEventReference(control, argument, clientCallback, context, useAsync);
        }

        public override string GetCallbackEventReference(string target, string argument, string clientCallback, string context, string clientErrorCallback, bool useAsync)
        {
            return _manager.GetCallbackEventReference(target, argument, clientCallback, context, clientErrorCallback, useAsync);
        }

        public override string GetCallbackEventReference(Control control, string argument, string clientCallback, string context, string clientErrorCallback, bool useAsync)
        {
            return _manager.GetCallbackEventReference(control, argument, clientCallback, context, clientErrorCallback, useAsync);
        }

        /// <summary>
        /// Returns a javascript: URL that triggers a postback for the control, suitable for an
        /// href.
        /// </summary>
        public override string GetPostBackClientHyperlink(Control control, string argument)
        {
            return _manager.GetPostBackClientHyperlink(control, argument);
        }

        public override string GetPostBackClientHyperlink(Control control, string argument, bool registerForEventValidation)
        {
            return _manager.GetPostBackClientHyperlink(control, argument, registerForEventValidation);
        }

        /// <summary>
        /// The postback references return script that posts the page back for the control. The
        /// registerForEventValidation flag also records the control and its argument for event
        /// validation.
        /// </summary>
        public override string GetPostBackEventReference(PostBackOptions options)
        {
            return _manager.GetPostBackEventReference(options);
        }

        public override string GetPostBackEventReference(Control control, string argument)
        {
            return _manager.GetPostBackEventReference(control, argument);
        }

        public override string GetPostBackEventReference(PostBackOptions options, bool registerForEventValidation)
        {
            return _manager.GetPostBackEventReference(options, registerForEventValidation);
        }

        public override string GetPostBackEventReference(Control control, string argument, bool registerForEventValidation)
        {
            return _manager.GetPostBackEventReference(control, argument, registerForEventValidation);
        }

        /// <summary>
        /// Yields a WebResource.axd URL for an embedded resource in the type's assembly;
        /// ScriptManagerBase.RegisterScriptReferences passes such URLs through without resolving
        /// them.
        /// </summary>
        public override string GetWebResourceUrl(Type type, string resourceName)
        {
            return _manager.GetWebResourceUrl(type, resourceName);
        }

        /// <summary>
        /// The key-only checks look under the Page type, matching the key-only registration
        /// overloads.
        /// </summary>
        public override bool IsClientScriptBlockRegistered(string key)
        {
            return _manager.IsClientScriptBlockRegistered(key);
        }

        public override bool IsClientScriptBlockRegistered(Type type, string key)
        {
            return _manager.IsClientScriptBlockRegistered(type, key);
        }

        public override bool IsClientScriptIncludeRegistered(string key)
        {
            return _manager.IsClientScriptIncludeRegistered(key);
        }

        public override bool IsClientScriptIncludeRegistered(Type type, string key)
        {
            return _manager.IsClientScriptIncludeRegistered(type, key);
        }

        public override bool IsOnSubmitStatementRegistered(string key)
        {
            return _manager.IsOnSubmitStatementRegistered(key);
        }

        public override bool IsOnSubmitStatementRegistered(Type type, string key)
        {
            return _manager.IsOnSubmitStatementRegistered(type, key);
        }

        public override bool IsStartupScriptRegistered(string key)
        {
            return _manager.IsStartupScriptRegistered(key);
        }

        public override bool IsStartupScriptRegistered(Type type, string key)
        {
            return _manager.IsStartupScriptRegistered(type, key);
        }

        public override void RegisterArrayDeclaration(string arrayName, string arrayValue)
        {
            _manager.RegisterArrayDeclaration(arrayName, arrayValue);
        }

        /// <summary>
        /// The underlying manager ignores a second block with the same type and key and keeps the
        /// first script.
        /// </summary>
        public override void RegisterClientScriptBlock(Type type, string key, string script)
        {
            _manager.RegisterClientScriptBlock(type, key, script);
        }

        public override void RegisterClientScriptBlock(Type type, string key, string script, bool addScriptTags)
        {
            _manager.RegisterClientScriptBlock(type, key, script, addScriptTags);
        }

        /// <summary>
        /// ScriptManagerBase.RegisterScriptReferences uses this overload with the script path as
        /// both key and source.
        /// </summary>
        public override void RegisterClientScriptInclude(string key, string url)
        {
            _manager.RegisterClientScriptInclude(key, url);
        }

        public override void RegisterClientScriptInclude(Type type, string key, string url)
        {
            _manager.RegisterClientScriptInclude(type, key, url);
        }

        public override void RegisterClientScriptResource(Type type, string resourceName)
        {
            _manager.RegisterClientScriptResource(type, resourceName);
        }

        /// <summary>
        /// The encode overload escapes the value for use inside the generated script.
        /// </summary>
        public override void RegisterExpandoAttribute(string controlId, string attributeName, string attributeValue)
        {
            _manager.RegisterExpandoAttribute(controlId, attributeName, attributeValue);
        }

        public override void RegisterExpandoAttribute(string controlId, string attributeName, string attributeValue, bool encode)
        {
            _manager.RegisterExpandoAttribute(controlId, attributeName, attributeValue, encode);
        }

        /// <summary>
        /// ClientScriptManager accepts event-validation registrations only while the page renders,
        /// so these overloads work only when called from rendering code.
        /// </summary>
        public override void RegisterForEventValidation(string uniqueId)
        {
            _manager.RegisterForEventValidation(uniqueId);
        }

        public override void RegisterForEventValidation(PostBackOptions options)
        {
            _manager.RegisterForEventValidation(options);
        }

        public override void RegisterForEventValidation(string uniqueId, string argument)
        {
            _manager.RegisterForEventValidation(uniqueId, argument);
        }

        public override void RegisterHiddenField(string hiddenFieldName, string hiddenFieldInitialValue)
        {
            _manager.RegisterHiddenField(hiddenFieldName, hiddenFieldInitialValue);
        }

        public override void RegisterOnSubmitStatement(Type type, string key, string script)
        {
            _manager.RegisterOnSubmitStatement(type, key, script);
        }

        /// <summary>
        /// Startup scripts are written near the end of the form. A page without a form needs
        /// FormlessClientScriptManager to write them into the head instead.
        /// </summary>
        public override void RegisterStartupScript(Type type, string key, string script)
        {
            _manager.RegisterStartupScript(type, key, script);
        }

        public override void RegisterStartupScript(Type type, string key, string script, bool addScriptTags)
        {
            _manager.RegisterStartupScript(type, key, script, addScriptTags);
        }

        /// <summary>
        /// On a postback, checks that the id, and the argument where given, were registered for
        /// validation when the page was rendered.
        /// </summary>
        public override void ValidateEvent(string uniqueId)
        {
            _manager.ValidateEvent(uniqueId);
        }

        public override void ValidateEvent(string uniqueId, string argument)
        {
            _manager.ValidateEvent(uniqueId, argument);
        }

        #endregion
    }
}
