using System;
using System.Collections.Generic;
using System.ComponentModel;
using Dalvidex.Web.UI.AjaxAbstractions;

namespace Dalvidex.Web.UI.ExtJsControlLibrary
{
    /// <summary>
    /// Server control that renders as an Ext.menu.DateMenu. It can be used as a stand-alone menu
    /// or, through ISubMenu, nested in another menu under its text.
    /// </summary>
    public class ExtJsDateMenu : ExtJsMenu, ISubMenu
    {
        #region IScriptControl Members

        private List<System.Web.UI.ScriptReference> _references = new List<System.Web.UI.ScriptReference>();

        public override List<System.Web.UI.ScriptReference> GetScriptReferences()
        {
            // References accumulate across calls, so each call appends the base set again. The
            // list also keeps any picker references added by GetScriptDescriptors.
            _references.AddRange(base.GetScriptReferences());
            return _references;
        }

        public override IList<System.Web.UI.ScriptDescriptor> GetScriptDescriptors()
        {
            IList<System.Web.UI.ScriptDescriptor> descriptors = base.GetScriptDescriptors();
            ScriptControlDescriptorBase descriptor = (ScriptControlDescriptorBase)descriptors[0];
            descriptor.Type = "Ext.menu.DateMenu";

            // Picker script references are only gathered here. GetScriptDescriptors must run
            // before GetScriptReferences, or the picker's scripts are not returned.
            if (picker != null)
            {
                ScriptControlDescriptorBase pickerDescriptor = (ScriptControlDescriptorBase)picker.GetScriptDescriptors()[0];

                _references.AddRange(picker.GetScriptReferences());
                // The picker goes inline as a new instance, not as a separate client component.
                descriptor.AddPropertyBase("picker", pickerDescriptor.WriteScript(ScriptType.Instance));
            }

            return descriptors;
        }

        #endregion

        #region ISubMenu Members

        private ExtJsDatePicker _picker = null;
        /// <summary>
        /// The date picker instance 
        /// </summary>
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
        System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)
        ]
        public ExtJsDatePicker picker
        {
            get { return _picker; }
            set { _picker = value; }
        }

        public string GetMenuItemScript()
        {
            // This calls GetScriptDescriptors again, so the picker references are appended to
            // _references once more.
            ScriptControlDescriptorBase descriptor = (ScriptControlDescriptorBase)this.GetScriptDescriptors()[0];
            ExtJsScriptControlDescriptor res = new ExtJsScriptControlDescriptor("Ext.menu.DateMenu", this.ID);
            // The text is wrapped in single quotes without escaping. A null text gives '' and an
            // apostrophe breaks the emitted script.
            res.AddPropertyBase("text", String.Format("'{0}'", text));
            res.AddPropertyBase("menu", descriptor.WriteScript(ScriptType.Instance));
            return res.WriteScript(ScriptType.Declaration);
        }

        private string _text = null;
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }

        #endregion
    }
}
