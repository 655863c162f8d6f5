/*
 * Defines an abstract client-script surface that mirrors ASP.NET's ClientScriptManager member for
 * member and adds stylesheet-include registration on top of it. Concrete subclasses supply every
 * wrapped call and decide, through RenderClientCssInclude, how a stylesheet link reaches the page.
 * CSS includes are remembered in one per-instance dictionary keyed by ScriptKey, so each type and
 * key pair is rendered at most once per instance. Subclasses can read the same dictionary back
 * through GetClientCssIncludes and emit the links themselves.
 */
namespace Dalvidex.Web.UI.AjaxAbstractions
{
    using System.Web.UI;
    using System.Collections.Specialized;

    public abstract class ClientScriptManagerBase
    {
        /// <summary>
        /// Maps each ScriptKey to its URL. ListDictionary compares keys with ScriptKey.Equals and
        /// enumerates in insertion order, and the formless subclass relies on that order when it
        /// writes links in registration order.
        /// </summary>
        private ListDictionary _clientCssIncludes = new ListDictionary();

        #region Wrapped ClientScriptManager Methods
        /// <summary>
        /// Each abstract member below has the same signature as the ClientScriptManager method of
        /// the same name, and ClientScriptManagerWrapper forwards them one to one.
        /// </summary>
        public abstract string GetCallbackEventReference(Control control, string argument, string clientCallback, string context);
        public abstract string GetCallbackEventReference(Control control, string argument, string clientCallback, string context, bool useAsync);
        public abstract string GetCallbackEventReference(string target, string argument, string clientCallback, string context, string clientErrorCallback, bool useAsync);
        public abstract string GetCallbackEventReference(Control control, string argument, string clientCallback, string context, string clientErrorCallback, bool useAsync);
        public abstract string GetPostBackClientHyperlink(Control control, string argument);
        public abstract string GetPostBackClientHyperlink(Control control, string argument, bool registerForEventValidation);
        public abstract string GetPostBackEventReference(PostBackOptions options);
        public abstract string GetPostBackEventReference(Control control, string argument);
        public abstract string GetPostBackEventReference(PostBackOptions options, bool registerForEventValidation);
        public abstract string GetPostBackEventReference(Control control, string argument, bool registerForEventValidation);
        public abstract string GetWebResourceUrl(System.Type type, string resourceName);
        public abstract bool IsClientScriptBlockRegistered(string key);
        public abstract bool IsClientScriptBlockRegistered(System.Type type, string key);
        public abstract bool IsClientScriptIncludeRegistered(string key);
        public abstract bool IsClientScriptIncludeRegistered(System.Type type, string key);
        public abstract bool IsOnSubmitStatementRegistered(string key);
        public abstract bool IsOnSubmitStatementRegistered(System.Type type, string key);
        public abstract bool IsStartupScriptRegistered(string key);
        public abstract bool IsStartupScriptRegistered(System.Type type, string key);
        public abstract void RegisterArrayDeclaration(string arrayName, string arrayValue);
        public abstract void RegisterClientScriptBlock(System.Type type, string key, string script);
        public abstract void RegisterClientScriptBlock(System.Type type, string key, string script, bool addScriptTags);
        public abstract void RegisterClientScriptInclude(string key, string url);
        public abstract void RegisterClientScriptInclude(System.Type type, string key, string url);
        public abstract void RegisterClientScriptResource(System.Type type, string resourceName);
        public abstract void RegisterExpandoAttribute(string controlId, string attributeName, string attributeValue);
        public abstract void RegisterExpandoAttribute(string controlId, string attributeName, string attributeValue, bool encode);
        public abstract void RegisterForEventValidation(string uniqueId);
        public abstract void RegisterForEventValidation(PostBackOptions options);
        public abstract void RegisterForEventValidation(string uniqueId, string argument);
        public abstract void RegisterHiddenField(string hiddenFieldName, string hiddenFieldInitialValue);
        public abstract void RegisterOnSubmitStatement(System.Type type, string key, string script);
        public abstract void RegisterStartupScript(System.Type type, string key, string script);
        public abstract void RegisterStartupScript(System.Type type, string key, string script, bool addScriptTags);
        public abstract void ValidateEvent(string uniqueId);
        public abstract void ValidateEvent(string uniqueId, string argument);

        public virtual bool IsClientCssIncludeRegistered(System.Type type, string key)
        {
            // The include flag is always true for CSS keys, so a CSS key never equals a ScriptKey
            // built with the two-argument constructor for the same type and key.
            ScriptKey scriptKey = new ScriptKey(type, key, true);
            return IsClientCssIncludeRegistered(scriptKey);
        }
        public virtual bool IsClientCssIncludeRegistered(string key)
        {
            // The key-only overloads file the include under typeof(Page), so
            // IsClientCssIncludeRegistered("theme") and the (typeof(Page), "theme") overload ask
            // about the same entry.
            return IsClientCssIncludeRegistered(typeof(Page), key);
        }
        internal bool IsClientCssIncludeRegistered(ScriptKey key)
        {
            return _clientCssIncludes.Contains(key);
        }

        internal void RegisterClientCssInclude(ScriptKey key, string url)
        {
            // Registration is first-wins: after ("theme", "a.css"), a later ("theme", "b.css")
            // returns here and a.css stays the only URL. The check also keeps ListDictionary.Add
            // from throwing on a duplicate key.
            if (IsClientCssIncludeRegistered(key)) return;

            _clientCssIncludes.Add(key, url);

            // This runs once per new key, after the key is stored, so a subclass that renders
            // later from the dictionary can leave this call empty.
            RenderClientCssInclude(url);
        }

        public virtual void RegisterClientCssInclude(System.Type type, string key, string url)
        {
            ScriptKey scriptKey = new ScriptKey(type, key, true);
            RegisterClientCssInclude(scriptKey, url);
        }
        public virtual void RegisterClientCssInclude(string key, string url)
        {
            RegisterClientCssInclude(typeof(Page), key, url);
        }
        /// <summary>
        /// Returns the live dictionary rather than a copy, so a change made by a subclass affects
        /// later registration checks.
        /// </summary>
        protected virtual ListDictionary GetClientCssIncludes()
        {
            return _clientCssIncludes;
        }

        protected abstract void RenderClientCssInclude(string url);
        #endregion
    }
}
