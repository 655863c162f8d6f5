/*
 * Extends ScriptControlDescriptor so that script generation runs through overridable WriteScript
 * methods. GetScript calls WriteScript(Declaration), whose default calls WriteScript(), which
 * returns the base script. AddProperty also records each property in a sorted list that subclasses
 * can see.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace Dalvidex.Web.UI.AjaxAbstractions
{
    public class ScriptControlDescriptorBase : ScriptControlDescriptor
    {
        protected SortedList<string, object> _properties = new SortedList<string, object>();

        public ScriptControlDescriptorBase(string type, string elementId)
            : base(type, elementId)
        { }
        public virtual string WriteScript()
        {
            return base.GetScript();
        }

        public virtual string WriteScript(ScriptType scriptType)
        {
            return WriteScript();
        }

        protected override string GetScript()
        {
            return WriteScript(ScriptType.Declaration);
        }

        public void AddPropertyBase(string name, object value)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentNullException("name");
            _properties[name] = value;
            base.AddProperty(name, value);
        }

        /// <summary>
        /// This method hides the base method rather than overriding it, so only calls made through
        /// this type record the property in _properties.
        /// </summary>
        public new void AddProperty(string name, object value)
        {
            AddPropertyBase(name, value);
        }
    }
}
