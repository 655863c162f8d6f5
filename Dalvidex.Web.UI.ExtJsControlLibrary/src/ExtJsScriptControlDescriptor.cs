using System;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Dalvidex.Web.UI.AjaxAbstractions;

namespace Dalvidex.Web.UI.ExtJsControlLibrary
{
    /// <summary>
    /// ExtJs implementation of the <see cref="ScriptControlDescriptorBase"/> class that provides ScriptProperty handling.
    /// </summary>
    public class ExtJsScriptControlDescriptor : ScriptControlDescriptorBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExtJsScriptControlDescriptor"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="elementId">The client id.</param>
        public ExtJsScriptControlDescriptor(string type, string elementId)
            : base(type, elementId)
        {
        }

        /// <summary>
        /// Writes the script.
        /// </summary>
        /// <param name="scriptType">Type of the script to produce.  See also: <see cref="ScriptType"/></param>
        public override string WriteScript(ScriptType scriptType)
        {
            StringBuilder scriptBuilder = new StringBuilder();
            if (scriptType == ScriptType.Declaration)
                scriptBuilder.AppendFormat("\tvar {0} = ", ElementID);

            // Instantiation writes only the object literal; the other modes wrap it in a
            // constructor call.
            if(scriptType != ScriptType.Instantiation)
                scriptBuilder.AppendFormat("new {0} ({{", Type);
            else
                scriptBuilder.Append("{");

            for (int i = 0; i < _properties.Count; i++)
            {
                // The separator goes before each entry after the first, so no comma trails the
                // last one.
                if(i != 0)
                {
                    scriptBuilder.Append(",");
                    scriptBuilder.Append("\r\n\t\t");
                }
                // Keys are written unquoted and must be valid property names.
                scriptBuilder.AppendFormat("{0} : {1}", _properties.Keys[i], GetValue(_properties[_properties.Keys[i]]));
            }

            scriptBuilder.Append("\r\n\t");
            if (scriptType != ScriptType.Instantiation)
                scriptBuilder.Append("})");
            else
                scriptBuilder.Append("}");
            if (scriptType == ScriptType.Declaration)
                scriptBuilder.Append(";");
            scriptBuilder.AppendLine();


            return scriptBuilder.ToString();
        }

        public override string WriteScript()
        {
            return WriteScript(ScriptType.Declaration);
        }

        /// <summary>
        /// Gets the script using the <see cref="ScriptType.Declaration"/> mode of the ScriptWriter
        /// </summary>
        protected override string GetScript()
        {
            return WriteScript();
        }
        /// <summary>
        /// Gets the value of the object.
        /// </summary>
        /// <param name="value">The object.</param>
        protected string GetValue(object value)
        {
            // A null property value throws here, because the switch needs its runtime type, so
            // every stored value must be non-null.
            switch (value.GetType().Name)
            {
                case "Boolean":
                    // Script needs lowercase true/false rather than True/False.
                    return value.ToString().ToLowerInvariant();

                case "String":
                    // Strings are inserted as-is, without quotes, so a string value must already
                    // be valid script.
                    return (string)value;

                case "Int16":
                case "Int32":
                case "Int64":
                    return value.ToString();

                case "Unit":
                    if (((Unit)value).Type == UnitType.Pixel)
                        return ((Unit)value).Value.ToString( "########0" );
                    else
                        return String.Format("'{0}'", value);
                default:
                    return value.ToString();
            }
        }
    }
}
