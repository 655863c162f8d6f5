/*
 * Turns a color palette's settings into a client Ext.ColorPalette descriptor. It looks up a fixed
 * list of its own public properties by reflection, leaves out those that are null, and formats the
 * rest by kind: the colors list becomes an array of quoted strings, other strings are escaped and
 * quoted, and other values are passed through unchanged. Menus and menu items that hold a palette
 * call GetScriptDescriptors and embed the result inline.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Dalvidex.Web.UI.AjaxAbstractions;

namespace Dalvidex.Web.UI.ExtJsControlLibrary
{
    public class ExtJsColorPalette : ExtJsComponent
    {
        #region IScriptControl Members

        public override IList<System.Web.UI.ScriptDescriptor> GetScriptDescriptors()
        {
            IList<System.Web.UI.ScriptDescriptor> descriptors = base.GetScriptDescriptors();
            ScriptControlDescriptorBase descriptor = (ScriptControlDescriptorBase)descriptors[0];
            descriptor.Type = "Ext.ColorPalette";

            // Each name must match a public property of this class exactly, including case, and
            // properties are written in this order.
            string[] properties = new string[] { "allowReselect", "itemCls", "tpl", "value", "colors" };
            Type objType = typeof(ExtJsColorPalette);
            foreach(string property in properties)
            {
                PropertyInfo pi = objType.GetProperty(property);
                // Renaming or removing one of those properties makes every render throw here, not
                // just the render that uses it.
                if (pi == null) { throw new InvalidOperationException(String.Format("Property not found, 'Ext.ColorPalette.{0}'", property)); }
                object val = pi.GetValue(this, null);
                // Unset properties are left out, so the client-side default applies.
                if (val == null) { continue; }
                // Strings are emitted escaped and quoted, colors as an array of them. Non-string
                // values such as allowReselect are passed as they are.
                if (property == "colors") { descriptor.AddPropertyBase(property, String.Format("['{0}']", String.Join("','", System.Web.HttpUtility.JavaScriptStringEncode((string)val).Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries)))); continue; }
                if (val is string) { descriptor.AddPropertyBase(property, String.Format("'{0}'", System.Web.HttpUtility.JavaScriptStringEncode((string)val))); continue; }
                descriptor.AddPropertyBase(property, val);
            }
            
            return descriptors;
        }

        #endregion

        /// <summary>
        /// Nullable, so that false can be told apart from not set. Only a non-null value is
        /// written.
        /// </summary>
        private bool? _allowReselect = null;
        public bool? allowReselect
        {
            get { return _allowReselect; }
            set { _allowReselect = value; }
        }

        private string _itemCls = null;
        public string itemCls
        {
            get { return _itemCls; }
            set { _itemCls = value; }
        }

        private string _tpl = null;
        public string tpl
        {
            get { return _tpl; }
            set { _tpl = value; }
        }

        private string _value = null;
        public string value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// The colors as a list separated by commas, such as "FF0000,00FF00"; written as an array
        /// of strings.
        /// </summary>
        private string _colors = null;
        public string colors
        {
            get{ return _colors; }
            set { _colors = value; }
        }
    }
}
