/*
 * Checks the descriptor's three script forms and how property values are written according to
 * their .NET type.
 */
using System;
using System.Web.UI.WebControls;
using Dalvidex.Web.UI.AjaxAbstractions;
using Dalvidex.Web.UI.ExtJsControlLibrary;
using Xunit;

namespace Tests
{
    public class DescriptorTests
    {
        [Fact]
        public void WriteScriptHasThreeForms()
        {
            ExtJsScriptControlDescriptor descriptor = new ExtJsScriptControlDescriptor("Ext.Button", "Button1");
            descriptor.AddPropertyBase("text", "'Go'");
            // Declaration is a var statement ending in a semicolon; Instance is the bare new
            // expression to nest in another config; Instantiation is only the config object.
            Assert.StartsWith("\tvar Button1 = new Ext.Button ({text : 'Go'\r\n\t});", descriptor.WriteScript(ScriptType.Declaration));
            Assert.StartsWith("new Ext.Button ({text : 'Go'\r\n\t})", descriptor.WriteScript(ScriptType.Instance));
            Assert.DoesNotContain(";", descriptor.WriteScript(ScriptType.Instance));
            Assert.StartsWith("{text : 'Go'\r\n\t}", descriptor.WriteScript(ScriptType.Instantiation));
        }

        [Fact]
        public void ValuesAreWrittenByType()
        {
            ExtJsScriptControlDescriptor descriptor = new ExtJsScriptControlDescriptor("Ext.Panel", "Panel1");
            // A bool is written unquoted in lower case, a pixel Unit as a bare number, and a
            // percentage Unit as a quoted string such as '50%'.
            descriptor.AddPropertyBase("border", false);
            descriptor.AddPropertyBase("height", Unit.Pixel(120));
            descriptor.AddPropertyBase("width", Unit.Percentage(50));
            string script = descriptor.WriteScript(ScriptType.Instantiation);
            Assert.Contains("border : false", script);
            Assert.Contains("height : 120,", script);
            Assert.Contains("width : '50%'", script);
        }

        [Fact]
        public void AddPropertyBaseRefusesAnEmptyName()
        {
            // An empty property name is refused with ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => new ExtJsScriptControlDescriptor("Ext.Panel", "Panel1").AddPropertyBase("", 1));
        }
    }
}
