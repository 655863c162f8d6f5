/*
 * Renders a menu entry as a client Ext.menu.ColorItem, with an optional ExtJsColorPalette written
 * inline as its palette. The palette's script references are gathered during GetScriptDescriptors
 * and kept in a field, so GetScriptReferences must run after it to include them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Dalvidex.Web.UI.AjaxAbstractions;

namespace Dalvidex.Web.UI.ExtJsControlLibrary
{
    public class ExtJsMenuColorItem : ExtJsMenuAdapter
    {
        #region IScriptControl Members

        /// <summary>
        /// Starts empty and is replaced only when a palette is present; otherwise it keeps the list
        /// from an earlier call.
        /// </summary>
        private List<System.Web.UI.ScriptReference> _references = new List<System.Web.UI.ScriptReference>();

        public override List<System.Web.UI.ScriptReference> GetScriptReferences()
        {
            // The base set, then the palette references kept by the last GetScriptDescriptors.
            List<System.Web.UI.ScriptReference> references = base.GetScriptReferences();
            references.AddRange(_references);
            return references;
        }

        public override IList<System.Web.UI.ScriptDescriptor> GetScriptDescriptors()
        {
            IList<System.Web.UI.ScriptDescriptor> descriptors = base.GetScriptDescriptors();
            // This needs the base to return at least one descriptor, with the first being a
            // ScriptControlDescriptorBase.
            ScriptControlDescriptorBase descriptor = (ScriptControlDescriptorBase)descriptors[0];
            descriptor.Type = "Ext.menu.ColorItem";

            if (palette != null)
            {
                ScriptControlDescriptorBase paletteDescriptor = (ScriptControlDescriptorBase)palette.GetScriptDescriptors()[0];

                _references = palette.GetScriptReferences();
                // The palette is written as a new instance inside this item's config, not as a
                // separate client component.
                descriptor.AddPropertyBase("palette", paletteDescriptor.WriteScript(ScriptType.Instance));
            }

            return descriptors;
        }

        #endregion

        #region Properties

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

        #endregion
    }
}
