/*
 * Starts the real site through start.sh on free loopback ports, downloads one page and counts
 * literal occurrences of scripts, includes and stylesheets; each test runs its own server.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Tests
{
    public class SiteTests
    {
        static int FreePort()
        {
            // Binding to port 0 lets the system pick an unused port, which is read back and then
            // released for the site to take.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Runs start.sh as the README does, on free loopback ports, and returns what path serves.
        /// </summary>
        public static string Serve(string path)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "start.sh"))) root = Path.GetDirectoryName(root);
            int port = FreePort();
            ProcessStartInfo info = new ProcessStartInfo("bash", "start.sh") { WorkingDirectory = root, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            info.EnvironmentVariables["PORT"] = port.ToString();
            // Both ports go to start.sh through environment variables, with PORT being the HTTP
            // port the test downloads from.
            info.EnvironmentVariables["FCGI_PORT"] = FreePort().ToString();
            StringBuilder log = new StringBuilder();
            using (Process site = Process.Start(info))
            {
                // Output and error lines arrive on other threads, so they share the log under a
                // lock; the log is shown only if the site never answers.
                site.OutputDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
                site.ErrorDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
                site.BeginOutputReadLine();
                site.BeginErrorReadLine();
                try
                {
                    // Polls once a second for up to three minutes.
                    for (DateTime end = DateTime.Now.AddMinutes(3); ; Thread.Sleep(1000))
                    {
                        // Only errors with no response, such as a refused connection, are retried;
                        // an HTTP error status escapes at once and fails the test. The loop also
                        // gives up once the process has exited.
                        try { return new WebClient().DownloadString("http://127.0.0.1:" + port + path); }
                        catch (WebException e) when (e.Response == null) { if (DateTime.Now > end || site.HasExited) throw new Exception("site did not answer:\n" + log); }
                    }
                }
                finally
                {
                    // Runs even when the download throws: kill sends SIGTERM, then up to 30
                    // seconds are allowed for the site to exit.
                    Process.Start("kill", "-TERM " + site.Id).WaitForExit();
                    site.WaitForExit(30000);
                }
            }
        }

        public static int Count(string page, string text)
        {
            // Escaping makes the text match literally, so dots and parentheses in script snippets
            // count as themselves.
            return Regex.Matches(page, Regex.Escape(text)).Count;
        }

        [Fact]
        public void DefaultPageWritesEachControlsScriptOnce()
        {
            string page = Serve("/Default.aspx");
            Assert.Equal(1, Count(page, "var SplitButton1 = new Ext.SplitButton ({arrowHandler : onArrowClick"));
            Assert.Equal(1, Count(page, "var ColorMenu1 = new Ext.menu.ColorMenu ({palette : new Ext.ColorPalette ({allowReselect : true"));
            Assert.Equal(1, Count(page, "var DateMenu1 = new Ext.menu.DateMenu ({picker : new Ext.DatePicker"));
            Assert.Equal(1, Count(page, "var CheckItem1 = new Ext.menu.CheckItem ({checked : false"));
            Assert.Equal(1, Count(page, "var ColorItem1 = new Ext.menu.ColorItem ({palette : new Ext.ColorPalette"));
            Assert.Equal(1, Count(page, "var ColorPalette1 = new Ext.ColorPalette"));
            Assert.Equal(1, Count(page, "src=\"ext/ext-all.js\""));
        }

        [Fact]
        public void StandaloneExampleWritesItsScriptsAndStylesheetIntoTheHead()
        {
            string page = Serve("/standalone/Default.aspx");
            string head = page.Substring(0, page.IndexOf("</head>"));
            Assert.Equal(1, Count(head, "src=\"ext/ext-all.js\""));
            Assert.Equal(1, Count(head, "var SplitButton1 = new Ext.SplitButton"));
            Assert.Equal(1, Count(head, "var ColorMenu1 = new Ext.menu.ColorMenu ({palette : new Ext.ColorPalette"));
            Assert.Equal(1, Count(head, "href=\"site.css\""));
        }
    }
}
