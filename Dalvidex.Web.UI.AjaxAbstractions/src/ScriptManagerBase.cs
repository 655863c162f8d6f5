/*
 * Provides a page-level script manager control that stands in for ASP.NET AJAX's ScriptManager or
 * wraps one. During Init it stores itself in Page.Items so GetCurrent can find it. At InitComplete
 * it picks a client script manager according to whether the page has a server form. Most
 * registration calls go to that client script manager and ignore the control argument. Script
 * controls are collected as they register, and at PreRenderComplete their script references become
 * client script includes. Many AJAX-only members throw NotSupportedException.
 */
namespace Dalvidex.Web.UI.AjaxAbstractions
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Web.UI;
    using System.Web.Compilation;
    using System.Web.Handlers;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Collections.Specialized;

    public abstract class ScriptManagerBase : Control, IPostBackDataHandler, IScriptManager
    {
        #region fields

        /// <summary>
        /// RegisterScriptControl fills this list and RegisterScripts reads it once per request. A
        /// control registered twice is listed twice, but its includes are still written once.
        /// </summary>
        private List<IScriptControl> _scriptControls = new List<IScriptControl>();
        private List<ServiceReference> _services = new List<ServiceReference>();
        /// <summary>
        /// This stays null until the page's InitComplete event, so the registration members that
        /// use it work only from then on.
        /// </summary>
        private ClientScriptManagerBase _clientScript;

        #endregion

        #region public methods

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // In the designer, no page-level registration happens and no events are hooked.
            if (DesignMode) return;

            // There can only be a single script manager per page.
            if (GetCurrent(Page) != null)
            {
                throw new InvalidOperationException("Only one script manager per page allowed.");
            }
            // Page.Items lasts for one request, so the manager registers itself afresh on each
            // request.
            Page.Items[typeof(ScriptManagerBase)] = this;

            // InitComplete fires after every control's Init, so by the time the handler runs, the
            // page's form, if there is one, is known.
            Page.PreRenderComplete += OnPagePreRenderComplete;
            Page.InitComplete += OnPageInitComplete;
        }

        private void OnPageInitComplete(object sender, EventArgs e)
        {
            if (DesignMode) return;

            // Page.Form is null when the page has no server form. In that case the formless
            // manager writes scripts into the head, which requires a server head.
            if (Page.Form == null)
            {
                _clientScript = new FormlessClientScriptManager(Page);
            }
            else
            {
                _clientScript = new ClientScriptManagerWrapper(Page);
            }
        }

        /// <summary>
        /// Returns null when neither manager is on the page. A standard ScriptManager, found through
        /// ScriptManager.GetCurrent, gets a new wrapper on every call.
        /// </summary>
        public static ScriptManagerBase GetCurrent(Page page)
        {
            if (page == null)
            {
                throw new ArgumentNullException("page");
            }

            ScriptManagerBase abstractedManager = page.Items[typeof(ScriptManagerBase)] as ScriptManagerBase;

            if (abstractedManager == null)
            {
                ScriptManager asp35ScriptManager = ScriptManager.GetCurrent(page);
                if (asp35ScriptManager != null) abstractedManager = new ScriptManagerWrapper(asp35ScriptManager);
            }

            return abstractedManager;
        }

        public virtual ClientScriptManagerBase ClientScript
        {
            get { return _clientScript; }
        }
        #endregion

        #region IPostBackDatahandler Members

        /// <summary>
        /// Postback data handling is not supported here; ScriptManagerWrapper forwards both calls
        /// to the real ScriptManager.
        /// </summary>
        public virtual bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
        {
            throw new NotSupportedException();
        }

        public virtual void RaisePostDataChangedEvent()
        {
            throw new NotSupportedException();
        }

        #endregion


        #region IScriptManager Members

        /// <summary>
        /// These forwarding members do not use the control argument; registration goes straight to
        /// the client script manager.
        /// </summary>
        public virtual void RegisterArrayDeclaration(Control control, string arrayName, string arrayValue)
        {
            _clientScript.RegisterArrayDeclaration(arrayName, arrayValue);
        }

        public virtual void RegisterClientScriptBlock(Control control, Type type, string key, string script, bool addScriptTags)
        {
            _clientScript.RegisterClientScriptBlock(type, key, script, addScriptTags);
        }

        public virtual void RegisterClientScriptInclude(Control control, Type type, string key, string url)
        {
            _clientScript.RegisterClientScriptInclude(type, key, url);
        }

        public virtual void RegisterClientScriptResource(Control control, Type type, string resourceName)
        {
            throw new NotSupportedException();
        }
        public virtual void RegisterDispose(Control control, string disposeScript)
        {
            throw new NotSupportedException();
        }

        public virtual void RegisterExpandoAttribute(Control control, string controlId, string attributeName, string attributeValue, bool encode)
        {
            _clientScript.RegisterExpandoAttribute(controlId, attributeName, attributeValue, encode);
        }

        public virtual void RegisterHiddenField(Control control, string hiddenFieldName, string hiddenFieldValue)
        {
            _clientScript.RegisterHiddenField(hiddenFieldName, hiddenFieldValue);
        }

        public virtual void RegisterOnSubmitStatement(Control control, Type type, string key, string script)
        {
            _clientScript.RegisterOnSubmitStatement(type, key, script);
        }

        public virtual void RegisterPostBackControl(Control control)
        {
            throw new NotSupportedException();
        }

        public virtual void RegisterStartupScript(Control control, Type type, string key, string script, bool addScriptTags)
        {
            _clientScript.RegisterStartupScript(type, key, script, addScriptTags);
        }

        public virtual void SetFocus(string clientID)
        {
            throw new NotSupportedException();
        }

        public virtual void SetFocus(Control control)
        {
            throw new NotSupportedException();
        }

        public virtual bool IsInAsyncPostBack
        {
            get { throw new NotSupportedException(); }
        }

        public virtual bool SupportsPartialRendering
        {
            // This is a constant false; only ScriptManagerWrapper reports the real ScriptManager's
            // value.
            get { return false; }
        }

        public virtual void RegisterAsyncPostBackControl(Control control)
        {
            throw new NotSupportedException();
        }

        public virtual void RegisterExtenderControl<TExtenderControl>(TExtenderControl extenderControl, Control targetControl) where TExtenderControl : Control, IExtenderControl
        {
            throw new NotSupportedException();
        }

        public virtual void RegisterProxy(ScriptManagerProxy proxy)
        {
            throw new NotSupportedException();
        }

        public virtual void RegisterScriptControl<TScriptControl>(TScriptControl scriptControl) where TScriptControl : Control, IScriptControl
        {
            // Only collects the control. Its script references are registered later, in
            // OnPagePreRenderComplete, so a control must register before PreRenderComplete.
            _scriptControls.Add(scriptControl);
        }

        public virtual void RegisterScriptDescriptors(IExtenderControl extenderControl)
        {
            throw new NotSupportedException();
        }

        public virtual void RegisterScriptDescriptors(IScriptControl scriptControl)
        {
            // Every descriptor must be a ScriptControlDescriptorBase, because each one is cast to
            // call WriteScript. Each script goes on its own line.
            IEnumerable<ScriptDescriptor> descriptors = scriptControl.GetScriptDescriptors();
            StringBuilder scriptBuilder = new StringBuilder();

            foreach (ScriptDescriptor descriptor in descriptors)
            {
                scriptBuilder.AppendLine(((ScriptControlDescriptorBase)descriptor).WriteScript());
            }

            // Registered as one startup script with script tags, under the control's type and the
            // key ClientID + "PageScript", for example "grid1PageScript". The underlying manager
            // ignores a second call for the same control in one request. With no descriptors, an
            // empty script is still registered.
            _clientScript.RegisterStartupScript(scriptControl.GetType(), ((Control)scriptControl).ClientID + "PageScript", scriptBuilder.ToString(), true);
        }

        public virtual void RegisterUpdatePanel(UpdatePanel updatePanel)
        {
            throw new NotSupportedException();
        }

        public virtual void UnregisterUpdatePanel(UpdatePanel updatePanel)
        {
            throw new NotSupportedException();
        }

        public virtual string AsyncPostBackSourceElementID
        {
            get { throw new NotSupportedException(); }
        }

        #endregion

        #region IScriptManagerInternal Members
        private void OnPagePreRenderComplete(object sender, EventArgs e)
        {
            // PreRenderComplete follows every control's PreRender, so script controls that
            // register during their own PreRender are included.
            RegisterScripts();
        }
        private void RegisterScripts()
        {
            foreach(IScriptControl scriptControl in _scriptControls)
            {
                RegisterScriptReferences(scriptControl.GetScriptReferences());
            }
        }

        /// <summary>
        /// Each reference path serves as its include key under the Page type, so a path shared by
        /// several controls is included once.
        /// </summary>
        public void RegisterScriptReferences(IEnumerable<ScriptReference> references)
        {
            foreach (ScriptReference reference in references)
            {
                if (!ClientScript.IsClientScriptIncludeRegistered(reference.Path))
                {
                    // Paths that contain WebResource.axd are already handler URLs and are used as
                    // they are; the match is case-sensitive. Other paths go through
                    // ResolveClientUrl. For example, with the application at /app and the page at
                    // /app/Pages/p.aspx, "~/Scripts/x.js" becomes "../Scripts/x.js".
                    if (reference.Path.IndexOf("WebResource.axd") != -1)
                    {
                        ClientScript.RegisterClientScriptInclude(reference.Path, reference.Path);
                    }
                    else
                    {
                        ClientScript.RegisterClientScriptInclude(reference.Path, ResolveClientUrl(reference.Path));
                    }
                }
            }
        }
        #endregion
    }
}
