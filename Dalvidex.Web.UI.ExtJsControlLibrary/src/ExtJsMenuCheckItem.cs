/*
 * Builds the client-side script description for a checkable menu item by reusing the base menu
 * item's descriptor, switching its client type and adding the checked, group and groupClass
 * settings that have been given a value.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace Dalvidex.Web.UI.ExtJsControlLibrary
{
    public class ExtJsMenuCheckItem: ExtJsMenuItem
    {
        #region IScriptControl Members

        public override IList<ScriptDescriptor> GetScriptDescriptors()
        {
            // The first descriptor from the base class is changed in place; the cast throws if it
            // is not a ScriptControlDescriptorBase, and indexing fails if the list is empty.
            IList<ScriptDescriptor> descriptors = base.GetScriptDescriptors();
            AjaxAbstractions.ScriptControlDescriptorBase descriptor =
                (AjaxAbstractions.ScriptControlDescriptorBase)descriptors[0];

            // This replaces whatever type the base class set on the same descriptor.
            descriptor.Type = "Ext.menu.CheckItem";

            // A null Checked adds no property, while false is still sent.
            if (Checked != null)
                descriptor.AddPropertyBase("checked", Checked.Value);

            // Null or empty group is omitted. The value is escaped and wrapped in single quotes
            // before it is passed on.
            if (!String.IsNullOrEmpty(group))
                descriptor.AddPropertyBase("group",
                    String.Format("'{0}'", System.Web.HttpUtility.JavaScriptStringEncode(group)));

            if (!String.IsNullOrEmpty(groupClass))
                descriptor.AddPropertyBase("groupClass",
                    String.Format("'{0}'", System.Web.HttpUtility.JavaScriptStringEncode(groupClass)));

            return descriptors;
        }

        #endregion

        #region Behavior Properties

        /// <summary>
        /// Nullable, so that an unset value can be told apart from an explicit false.
        /// </summary>
        private bool? _checked;
        public bool? Checked
        {
            get { return _checked; }
            set { _checked = value; }
        }

        private string _group;
        public string group
        {
            get { return _group; }
            set { _group = value; }
        }

        private string _groupClass;
        public string groupClass
        {
            get
            {
                return _groupClass;
            }
            set
            {
                _groupClass = value;
            }
        }
        #endregion
    }
}
