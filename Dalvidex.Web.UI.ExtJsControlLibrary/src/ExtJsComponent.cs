using System;
using System.Collections.Generic;
using System.Web.UI;
using Dalvidex.Web.UI.AjaxAbstractions;

namespace Dalvidex.Web.UI.ExtJsControlLibrary
{
    /// <summary>
    /// Base of every Ext JS server control: registers itself with the page's script manager and
    /// writes an Ext.Component config that subclasses refine through descriptors[0].
    /// </summary>
    [ParseChildren(true)]
    public class ExtJsComponent : Control, IScriptControl
    {
        #region IScriptControl Members

        /// <summary>
        /// The Ext JS client library, at paths relative to the page.
        /// </summary>
        public virtual List<ScriptReference> GetScriptReferences()
        {
            List<ScriptReference> references = new List<ScriptReference>();
            references.Add(new ScriptReference("ext/adapter/ext/ext-base.js"));
            references.Add(new ScriptReference("ext/ext-all.js"));
            return references;
        }

        public virtual IList<ScriptDescriptor> GetScriptDescriptors()
        {
            // A component nested through an inner property is not in the control tree and may
            // have no ID, so its type's name stands in for the element id.
            List<ScriptDescriptor> descriptors = new List<ScriptDescriptor>();
            descriptors.Add(new ExtJsScriptControlDescriptor("Ext.Component", String.IsNullOrEmpty(ClientID) ? GetType().Name : ClientID));
            return descriptors;
        }

        IEnumerable<ScriptReference> IScriptControl.GetScriptReferences()
        {
            return GetScriptReferences();
        }

        IEnumerable<ScriptDescriptor> IScriptControl.GetScriptDescriptors()
        {
            return GetScriptDescriptors();
        }

        #endregion

        /// <summary>
        /// Registers here rather than at Render: the formless head is written before the body.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            ScriptManagerBase manager = ScriptManagerBase.GetCurrent(Page);
            manager.RegisterScriptControl(this);
            manager.RegisterScriptDescriptors(this);
        }
    }
}
