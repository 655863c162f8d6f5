/*
 * Presents a standard ASP.NET AJAX ScriptManager as a ScriptManagerBase. GetCurrent builds one
 * whenever the page holds a ScriptManager but no ScriptManagerBase. Registration members call
 * ScriptManager's static methods, which use the control to place scripts during asynchronous
 * postbacks; instance members go to the wrapped manager. RegisterProxy, RegisterUpdatePanel and
 * UnregisterUpdatePanel are not overridden and still throw NotSupportedException from the base.
 */
using System;
using System.Web.UI;

namespace Dalvidex.Web.UI.AjaxAbstractions
{
    class ScriptManagerWrapper : ScriptManagerBase
    {
        private ScriptManager _scriptManager;
        /// <summary>
        /// An instance made in GetCurrent is not placed in the control tree, so the base's Init and
        /// InitComplete handlers never set its client script manager. This field and the
        /// ClientScript override supply one instead.
        /// </summary>
        private ClientScriptManagerBase _clientScript;

        public ScriptManagerWrapper(ScriptManager scriptManager)
        {
            _scriptManager = scriptManager;
            // This is always the form-based wrapper, never the formless one. CSS include tracking
            // lives in this object, so a fresh wrapper from another GetCurrent call does not see
            // includes registered through this one.
            _clientScript = new ClientScriptManagerWrapper(_scriptManager.Page);
        }
        public override ClientScriptManagerBase ClientScript
        {
            get
            {
                return _clientScript;
            }
        }

        public override bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
        {
            // ScriptManager implements IPostBackDataHandler explicitly, so the cast is needed to
            // reach these members.
            return ((IPostBackDataHandler)_scriptManager).LoadPostData(postDataKey, postCollection);
        }

        public override void RaisePostDataChangedEvent()
        {
            ((IPostBackDataHandler)_scriptManager).RaisePostDataChangedEvent();
        }

        #region Mapping

        #region Controlled-Deviation

        public override void RegisterArrayDeclaration(System.Web.UI.Control control, string arrayName, string arrayValue)
        {
            // Unlike the base, these static calls use the control argument instead of dropping it.
            ScriptManager.RegisterArrayDeclaration(control, arrayName, arrayValue);
        }

        public override void RegisterClientScriptBlock(System.Web.UI.Control control, Type type, string key, string script, bool addScriptTags)
        {
            ScriptManager.RegisterClientScriptBlock(control, type, key, script, addScriptTags);
        }

        public override void RegisterClientScriptInclude(System.Web.UI.Control control, Type type, string key, string url)
        {
            ScriptManager.RegisterClientScriptInclude(control, type, key, url);
        }

        public override void RegisterClientScriptResource(System.Web.UI.Control control, Type type, string resourceName)
        {
            ScriptManager.RegisterClientScriptResource(control, type, resourceName);
        }

        /// <summary>
        /// Dispose scripts, postback-control registration and focus go to the wrapped instance,
        /// which supports them where the base throws.
        /// </summary>
        public override void RegisterDispose(System.Web.UI.Control control, string disposeScript)
        {
            _scriptManager.RegisterDispose(control, disposeScript);
        }

        public override void RegisterExpandoAttribute(System.Web.UI.Control control, string controlId, string attributeName, string attributeValue, bool encode)
        {
            ScriptManager.RegisterExpandoAttribute(control, controlId, attributeName, attributeValue, encode);
        }

        public override void RegisterHiddenField(System.Web.UI.Control control, string hiddenFieldName, string hiddenFieldValue)
        {
            ScriptManager.RegisterHiddenField(control, hiddenFieldName, hiddenFieldValue);
        }

        public override void RegisterOnSubmitStatement(System.Web.UI.Control control, Type type, string key, string script)
        {
            ScriptManager.RegisterOnSubmitStatement(control, type, key, script);
        }

        public override void RegisterPostBackControl(System.Web.UI.Control control)
        {
            _scriptManager.RegisterPostBackControl(control);
        }

        public override void RegisterStartupScript(System.Web.UI.Control control, Type type, string key, string script, bool addScriptTags)
        {
            ScriptManager.RegisterStartupScript(control, type, key, script, addScriptTags);
        }

        public override void SetFocus(string clientID)
        {
            _scriptManager.SetFocus(clientID);
        }

        public override void SetFocus(System.Web.UI.Control control)
        {
            _scriptManager.SetFocus(control);
        }

        /// <summary>
        /// Live values from the wrapped manager replace the base's exception and constant false.
        /// </summary>
        public override bool IsInAsyncPostBack
        {
            get
            {
                return this._scriptManager.IsInAsyncPostBack;
            }
        }

        public override bool SupportsPartialRendering
        {
            get
            {
                return this._scriptManager.SupportsPartialRendering;
            }
        }

        public override void RegisterAsyncPostBackControl(System.Web.UI.Control control)
        {
            _scriptManager.RegisterAsyncPostBackControl(control);
        }

        public override void RegisterExtenderControl<TExtenderControl>(TExtenderControl extenderControl, System.Web.UI.Control targetControl)
        {
            // The type argument passes straight through; the constraints come from the base
            // declaration.
            _scriptManager.RegisterExtenderControl<TExtenderControl>(extenderControl, targetControl);
        }

        /// <summary>
        /// Forwarded to the wrapped manager, so the base's _scriptControls list stays empty for
        /// this wrapper and its PreRenderComplete handling never runs.
        /// </summary>
        public override void RegisterScriptControl<TScriptControl>(TScriptControl scriptControl)
        {
            _scriptManager.RegisterScriptControl<TScriptControl>(scriptControl);
        }

        public override void RegisterScriptDescriptors(System.Web.UI.IExtenderControl extenderControl)
        {
            _scriptManager.RegisterScriptDescriptors(extenderControl);
        }

        public override void RegisterScriptDescriptors(System.Web.UI.IScriptControl scriptControl)
        {
            // ScriptManager handles the descriptors itself, so they need not be
            // ScriptControlDescriptorBase instances here.
            _scriptManager.RegisterScriptDescriptors(scriptControl);
        }

        public override string AsyncPostBackSourceElementID
        {
            get { return _scriptManager.AsyncPostBackSourceElementID; }
        }
        #endregion

        #endregion
    }
}
