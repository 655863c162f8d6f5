/*
 * Checks the script each Ext JS control writes for its own config: which properties appear, how
 * strings, booleans, arrays and handlers are written, and how a nested component becomes a new
 * instance inside its owner rather than a separate declaration.
 */
using System;
using Dalvidex.Web.UI.AjaxAbstractions;
using Dalvidex.Web.UI.ExtJsControlLibrary;
using Xunit;

namespace Tests
{
    public class ControlScriptTests
    {
        static string Script(ExtJsComponent control)
        {
            // Reads the first descriptor, the control's own, and writes its default script form,
            // which the asserts expect to begin with a var declaration.
            return ((ScriptControlDescriptorBase)control.GetScriptDescriptors()[0]).WriteScript();
        }

        [Fact]
        public void ColorPaletteWritesOnlyTheSetPropertiesWithStringsQuoted()
        {
            ExtJsColorPalette palette = new ExtJsColorPalette { ID = "Palette1", value = "FF0000", allowReselect = true };
            string script = Script(palette);
            Assert.Contains("var Palette1 = new Ext.ColorPalette ({", script);
            Assert.Contains("allowReselect : true", script);
            Assert.Contains("value : 'FF0000'", script);
            // Unset properties such as colors and tpl are left out rather than written empty.
            Assert.DoesNotContain("colors", script);
            Assert.DoesNotContain("tpl", script);
        }

        [Fact]
        public void ColorMenuNestsItsPaletteAsANewInstance()
        {
            ExtJsColorMenu menu = new ExtJsColorMenu { ID = "ColorMenu1", text = "Tom's colors", palette = new ExtJsColorPalette { value = "00FF00" } };
            string script = Script(menu);
            Assert.Contains("var ColorMenu1 = new Ext.menu.ColorMenu ({", script);
            Assert.Contains("palette : new Ext.ColorPalette ({value : '00FF00'", script);
            // The nested palette has no ID and so takes its class name as id; no declaration under
            // that name means it was written only as an instance.
            Assert.DoesNotContain("var ExtJsColorPalette", script);

            string item = menu.GetMenuItemScript();
            Assert.Contains("var ColorMenu1 = new Ext.menu.ColorMenu ({", item);
            Assert.Contains("menu : new Ext.menu.ColorMenu ({palette : new Ext.ColorPalette", item);
            Assert.Contains("text : 'Tom\\u0027s colors'", item);
        }

        [Fact]
        public void DateMenuNestsItsPickerAsANewInstance()
        {
            ExtJsDateMenu menu = new ExtJsDateMenu { ID = "DateMenu1", text = "Tom's dates", picker = new ExtJsDatePicker() };
            string script = Script(menu);
            Assert.Contains("var DateMenu1 = new Ext.menu.DateMenu ({", script);
            Assert.Contains("picker : new Ext.DatePicker ({", script);

            string item = menu.GetMenuItemScript();
            Assert.Contains("menu : new Ext.menu.DateMenu ({picker : new Ext.DatePicker", item);
            Assert.Contains("text : 'Tom\\u0027s dates'", item);
        }

        [Fact]
        public void MenuCheckItemWritesCheckedFalseAndLeavesOutAnEmptyGroup()
        {
            string script = Script(new ExtJsMenuCheckItem { ID = "Check1", Checked = false, group = "" });
            Assert.Contains("var Check1 = new Ext.menu.CheckItem ({checked : false", script);
            Assert.DoesNotContain("group", script);
            // An explicit false is written, but an unset Checked leaves checked out entirely.
            Assert.DoesNotContain("checked", Script(new ExtJsMenuCheckItem { ID = "Check2" }));
        }

        [Fact]
        public void MenuColorItemNestsItsPaletteWithItsColorsAsAnArray()
        {
            string script = Script(new ExtJsMenuColorItem { ID = "ColorItem1", palette = new ExtJsColorPalette { colors = "FF0000, 00FF00" } });
            // The comma-separated colors string, space included, becomes an array of quoted,
            // trimmed values.
            Assert.Contains("var ColorItem1 = new Ext.menu.ColorItem ({palette : new Ext.ColorPalette ({colors : ['FF0000','00FF00']", script);
        }

        [Fact]
        public void SplitButtonWritesItsHandlerUnquotedAndLeavesOutAnEmptyArrowTooltip()
        {
            string script = Script(new ExtJsSplitButton { ID = "Split1", arrowHandler = "onArrow", arrowTooltip = "" });
            // The handler name is written bare, as a script reference, not quoted.
            Assert.Contains("var Split1 = new Ext.SplitButton ({arrowHandler : onArrow", script);
            Assert.DoesNotContain("arrowTooltip", script);
            Assert.Contains("arrowTooltip : 'Don\\u0027t'", Script(new ExtJsSplitButton { arrowTooltip = "Don't" }));
        }
    }
}
