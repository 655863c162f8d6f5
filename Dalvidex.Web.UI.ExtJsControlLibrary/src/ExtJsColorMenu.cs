/*
 * Renders a server-side menu as a client Ext.menu.ColorMenu, with an optional nested
 * ExtJsColorPalette. GetScriptDescriptors retypes the base menu's first descriptor and, when a
 * palette is set, writes the palette's descriptor inline and stores the palette's script
 * references in a field. GetScriptReferences reads that field, so it includes the palette's
 * scripts only after GetScriptDescriptors has run with a palette. GetMenuItemScript puts the whole
 * menu inside a second ColorMenu declaration, under its menu property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Dalvidex.Web.UI.AjaxAbstractions;

namespace Dalvidex.Web.UI.ExtJsControlLibrary
{
    public class ExtJsColorMenu : ExtJsMenu, ISubMenu
    {
        #region IScriptControl Members

        /// <summary>
        /// Starts empty. It is replaced, not added to, only when GetScriptDescriptors finds a
        /// palette, so with no palette it keeps whatever an earlier call stored.
        /// </summary>
        private List<System.Web.UI.ScriptReference> _references = new List<System.Web.UI.ScriptReference>();

        public override List<System.Web.UI.ScriptReference> GetScriptReferences()
        {
            // The base references, then the palette references kept by GetScriptDescriptors.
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
            descriptor.Type = "Ext.menu.ColorMenu";

            if (palette != null)
            {
                ScriptControlDescriptorBase paletteDescriptor = (ScriptControlDescriptorBase)palette.GetScriptDescriptors()[0];

                _references = palette.GetScriptReferences();
                // The palette goes inline as a new instance inside the menu config.
                descriptor.AddPropertyBase("palette", paletteDescriptor.WriteScript(ScriptType.Instance));
            }

            return descriptors;
        }

        #endregion

        #region ISubMenu Members

        private ExtJsColorPalette _palette = null;
        /// <summary>
        /// The color palette instance 
        /// </summary>
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
        System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)
        ]
        public ExtJsColorPalette palette
        {
            get { return _palette; }
            set { _palette = value; }
        }
        
        public string GetMenuItemScript()
        {
            // This re-runs GetScriptDescriptors, which gathers the palette references anew.
            ScriptControlDescriptorBase descriptor = (ScriptControlDescriptorBase)this.GetScriptDescriptors()[0];
            // The outer declaration takes this control's ID, and the inner menu instance comes
            // from the descriptor built above.
            ExtJsScriptControlDescriptor res = new ExtJsScriptControlDescriptor("Ext.menu.ColorMenu", this.ID);
            // The text is escaped and quoted. A null text renders as an empty string.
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
