/*
 * Renders an Ext.Button by reusing the base component's script descriptors and changing only the
 * client type of the first one.
 */
using System.Collections.Generic;
using Dalvidex.Web.UI.AjaxAbstractions;

namespace Dalvidex.Web.UI.ExtJsControlLibrary
{
    /// <summary>
    /// Server control rendering an Ext.Button.
    /// </summary>
    public class ExtJsButton : ExtJsComponent
    {
        #region IScriptControl Members

        public override IList<System.Web.UI.ScriptDescriptor> GetScriptDescriptors()
        {
            // The next line assumes the base list is not empty and that its first entry is a
            // ScriptControlDescriptorBase.
            IList<System.Web.UI.ScriptDescriptor> descriptors = base.GetScriptDescriptors();
            ((ScriptControlDescriptorBase)descriptors[0]).Type = "Ext.Button";
            return descriptors;
        }

        #endregion
    }
}
