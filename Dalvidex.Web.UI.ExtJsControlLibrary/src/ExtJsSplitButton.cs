using System;
using System.Collections.Generic;
using Dalvidex.Web.UI.AjaxAbstractions;

namespace Dalvidex.Web.UI.ExtJsControlLibrary
{
    /// <summary>
    /// Server control rendering an Ext.SplitButton, a button with a separate arrow area.
    /// </summary>
    public class ExtJsSplitButton : ExtJsButton
    {
        #region IScriptControl Members

        public override IList<System.Web.UI.ScriptDescriptor> GetScriptDescriptors()
        {
            IList<System.Web.UI.ScriptDescriptor> descriptors = base.GetScriptDescriptors();
            ScriptControlDescriptorBase descriptor = (ScriptControlDescriptorBase)descriptors[0];
            descriptor.Type = "Ext.SplitButton";

            // general properties that require structural writing: the handler is the name of a
            // client function, so it is written unquoted
            if (!String.IsNullOrEmpty(arrowHandler)) { descriptor.AddPropertyBase("arrowHandler", arrowHandler); }
            // Null or empty values are skipped so the widget default applies. Quotes inside the
            // text are escaped.
            if (!String.IsNullOrEmpty(arrowTooltip)) { descriptor.AddPropertyBase("arrowTooltip", String.Format("'{0}'", System.Web.HttpUtility.JavaScriptStringEncode(arrowTooltip))); }
            return descriptors;
        }

        #endregion

        private string _arrowHandler = null;
        public string arrowHandler
        {
            get { return _arrowHandler; }
            set { _arrowHandler = value; }
        }

        private string _arrowTooltip = null;
        public string arrowTooltip
        {
            get { return _arrowTooltip; }
            set { _arrowTooltip = value; }
        }
    }
}
