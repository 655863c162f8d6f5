/*
 * Runs whole page requests in memory against StandaloneScriptManager, with a server form and
 * without, and checks deduplication of shared includes, one startup block per control, the order
 * of formless output in the head, the single-manager rule and which stylesheet registration of a
 * key wins.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Dalvidex.Web.UI.AjaxAbstractions;
using Dalvidex.Web.UI.ExtJsControlLibrary;
using Xunit;

namespace Tests
{
    public class ScriptManagerTests
    {
        /// <summary>
        /// A page built in code: a server head, then a server form or none, holding the controls.
        /// </summary>
        class TestPage : Page
        {
            public bool WithForm;
            public Control[] Body;
            /// <summary>
            /// Runs during Load, before the controls register themselves at PreRender; the default
            /// does nothing.
            /// </summary>
            public Action<Page> Loaded = page => { };

            /// <summary>
            /// The page lifecycle calls this from ProcessRequest, after the initializer has set
            /// WithForm and Body; a null Body would throw in the foreach.
            /// </summary>
            protected override void FrameworkInitialize()
            {
                base.FrameworkInitialize();
                // Gives the page a location so that ~/ URLs can be made relative to it; the
                // formless test expects ~/scripts/site.js to come out as scripts/site.js.
                AppRelativeVirtualPath = "~/Default.aspx";
                Controls.Add(new LiteralControl("<html>"));
                // A server head, so a formless page has somewhere to write its includes, scripts
                // and stylesheets.
                Controls.Add(new HtmlHead());
                Control body = WithForm ? new HtmlForm { ID = "form1" } : new Control();
                Controls.Add(body);
                foreach (Control control in Body) body.Controls.Add(control);
                Controls.Add(new LiteralControl("</html>"));
            }

            protected override void OnLoad(EventArgs e)
            {
                base.OnLoad(e);
                Loaded(this);
            }

            protected override void OnPreRenderComplete(EventArgs e)
            {
                // Mono's HtmlForm reads HttpContext.Current here; left set, the page would look for
                // a web configuration.
                HttpContext.Current = Context;
                // The finally clears the context even if the base throws, so no later test runs
                // with a stale HttpContext.Current.
                try { base.OnPreRenderComplete(e); }
                finally { HttpContext.Current = null; }
            }
        }

        static string Run(TestPage page)
        {
            // The application's path, which a host would give, for app-relative URLs.
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            StringWriter writer = new StringWriter();
            // The response writes into the StringWriter, so the rendered page comes back as a
            // string; the query string is empty.
            HttpRequest request = new HttpRequest("Default.aspx", "http://localhost/Default.aspx", "");
            page.ProcessRequest(new HttpContext(request, new HttpResponse(writer)));
            return writer.ToString();
        }

        static ExtJsColorMenu ColorMenu()
        {
            return new ExtJsColorMenu { ID = "ColorMenu1", palette = new ExtJsColorPalette { value = "FF0000" } };
        }

        static void RegisterStylesheets(Page page)
        {
            ScriptManagerBase.GetCurrent(page).ClientScript.RegisterClientCssInclude("site", "site.css");
            ScriptManagerBase.GetCurrent(page).ClientScript.RegisterClientCssInclude("print", "print.css");
        }

        [Fact]
        public void WithAFormSharedIncludesAreWrittenOnceAndEachControlGetsOneStartupBlock()
        {
            TestPage page = new TestPage { WithForm = true, Body = new Control[] { new StandaloneScriptManager(), new ExtJsSplitButton { ID = "SplitButton1" }, ColorMenu() }, Loaded = RegisterStylesheets };
            string html = Run(page);
            Assert.Equal(1, SiteTests.Count(html, "src=\"ext/ext-all.js\""));
            Assert.Equal(1, SiteTests.Count(html, "src=\"ext/adapter/ext/ext-base.js\""));
            Assert.Equal(1, SiteTests.Count(html, "var SplitButton1 = new Ext.SplitButton"));
            Assert.Equal(1, SiteTests.Count(html, "var ColorMenu1 = new Ext.menu.ColorMenu ({palette : new Ext.ColorPalette"));
            // Startup blocks are keyed by the control's type and by its ClientID followed by
            // PageScript.
            Assert.True(page.ClientScript.IsStartupScriptRegistered(typeof(ExtJsSplitButton), "SplitButton1PageScript"));
            Assert.True(page.ClientScript.IsStartupScriptRegistered(typeof(ExtJsColorMenu), "ColorMenu1PageScript"));
            // Newlines become spaces because . in the pattern does not match a newline without the
            // Singleline option.
            Assert.Matches("<head>.*<link[^>]*href=\"site.css\".*</head>", html.Replace("\n", " "));
        }

        [Fact]
        public void FormlessHeadHoldsIncludesThenStartupScriptsThenStylesheetsInOrder()
        {
            string html = Run(new TestPage { Body = new Control[] { new StandaloneScriptManager(), new ExtJsSplitButton { ID = "SplitButton1" }, ColorMenu() }, Loaded = page =>
            {
                RegisterStylesheets(page);
                ScriptManagerBase.GetCurrent(page).RegisterScriptReferences(new[] { new ScriptReference("~/scripts/site.js") });
            } });
            Assert.Contains("src=\"scripts/site.js\"", html);
            int head = html.IndexOf("</head>");
            int include = html.IndexOf("src=\"ext/ext-all.js\"");
            int button = html.IndexOf("var SplitButton1 = new Ext.SplitButton");
            int menu = html.IndexOf("var ColorMenu1 = new Ext.menu.ColorMenu");
            int site = html.IndexOf("href=\"site.css\"");
            int print = html.IndexOf("href=\"print.css\"");
            // The stylesheets were registered at Load, before the controls' PreRender
            // registrations, yet they come last: the head is grouped by kind, not by time of
            // registration. The html is the failure message.
            Assert.True(0 <= include && include < button && button < menu && menu < site && site < print && print < head, html);
            Assert.Equal(1, SiteTests.Count(html, "src=\"ext/ext-all.js\""));
        }

        [Fact]
        public void OnlyOneManagerPerPageAndGetCurrentNeedsAPage()
        {
            // The error may reach here wrapped by the page, so the loop walks the inner exceptions
            // until it finds the InvalidOperationException or runs out.
            Exception error = Record.Exception(() => Run(new TestPage { Body = new Control[] { new StandaloneScriptManager(), new StandaloneScriptManager() } }));
            while (error != null && !(error is InvalidOperationException)) error = error.InnerException;
            Assert.IsType<InvalidOperationException>(error);
            Assert.Throws<ArgumentNullException>(() => ScriptManagerBase.GetCurrent(null));
        }

        [Fact]
        public void FirstStylesheetRegistrationOfAKeyWinsAndAStringKeyIsAPageKey()
        {
            string html = Run(new TestPage
            {
                Body = new Control[] { new StandaloneScriptManager() },
                Loaded = page =>
                {
                    ClientScriptManagerBase scripts = ScriptManagerBase.GetCurrent(page).ClientScript;
                    scripts.RegisterClientCssInclude("site", "first.css");
                    // The two-argument call files the key under typeof(Page), so this second call
                    // hits the same key and is ignored.
                    scripts.RegisterClientCssInclude(typeof(Page), "site", "second.css");
                    Assert.True(scripts.IsClientCssIncludeRegistered(typeof(Page), "site"));
                    Assert.False(scripts.IsClientCssIncludeRegistered(typeof(ScriptManagerTests), "site"));
                }
            });
            Assert.Contains("href=\"first.css\"", html);
            Assert.DoesNotContain("second.css", html);
        }
    }
}
