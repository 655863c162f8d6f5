/*
 * Renders a server-side menu as a client Ext.menu.DateMenu, with an optional nested
 * ExtJsDatePicker. GetScriptDescriptors retypes the base menu's first descriptor and, when a
 * picker is set, writes the picker's descriptor inline and stores the picker's script references
 * in a field. GetScriptReferences depends on that field, so the picker's scripts appear only once
 * GetScriptDescriptors has run with a picker. GetMenuItemScript wraps this menu as the menu
 * property of a second DateMenu declaration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Dalvidex.Web.UI.AjaxAbstractions;

namespace Dalvidex.Web.UI.ExtJsControlLibrary
{
    public class ExtJsDateMenu : ExtJsMenu, ISubMenu
    {
        #region IScriptControl Members

        /// <summary>
        /// Starts empty. It is overwritten only when a picker is present, so with no picker it
        /// keeps the list from an earlier call.
        /// </summary>
        private List<System.Web.UI.ScriptReference> _references = new List<System.Web.UI.ScriptReference>();

        public override List<System.Web.UI.ScriptReference> GetScriptReferences()
        {
            // The base set, then any picker references kept by GetScriptDescriptors.
            List<System.Web.UI.ScriptReference> references = base.GetScriptReferences();
            references.AddRange(_references);
            return references;
        }

        public override IList<System.Web.UI.ScriptDescriptor> GetScriptDescriptors()
        {
            IList<System.Web.UI.ScriptDescriptor> descriptors = base.GetScriptDescriptors();
            // This needs the base to return at least one descriptor, with the first being a
            // ScriptControlDescriptorBase; otherwise the index or the cast throws.
            ScriptControlDescriptorBase descriptor = (ScriptControlDescriptorBase)descriptors[0];
            descriptor.Type = "Ext.menu.DateMenu";

            if (picker != null)
            {
                ScriptControlDescriptorBase pickerDescriptor = (ScriptControlDescriptorBase)picker.GetScriptDescriptors()[0];

                _references = picker.GetScriptReferences();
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
            // This calls GetScriptDescriptors again, which gathers the picker references anew.
            ScriptControlDescriptorBase descriptor = (ScriptControlDescriptorBase)this.GetScriptDescriptors()[0];
            // The outer declaration takes this control's ID, and the menu instance inside it is
            // written from the descriptor built above.
            ExtJsScriptControlDescriptor res = new ExtJsScriptControlDescriptor("Ext.menu.DateMenu", this.ID);
            // The text is escaped and wrapped in single quotes. A null text gives ''.
            res.AddPropertyBase("text", String.Format("'{0}'", System.Web.HttpUtility.JavaScriptStringEncode(text)));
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
