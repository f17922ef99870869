/*
 * Tests the WebUpdate library against a local TestServer. The constructor publishes a software-URL
 * file naming W2100Config, an update-info file with a 2.0.0 Critical version carrying a setup file
 * and a 1.1 Regular one, and the setup file itself; Dispose closes every open form, restores the
 * default proxy and stops the server. Update builds a WebUpdate for a given installed version with
 * Proxy null. Code that awaits network work or dialogs runs through RunUi, which keeps
 * continuations and dialogs on the test's thread while pumping messages. The remaining tests use
 * UpdateInfo, VersionString, SoftwareUrlFile, SoftwareName and UploadProgressDialog directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using Branelor.WebUpdate;
using Branelor.WebUpdate.Dialog;
using Xunit;

namespace Tests
{
    public class WebUpdateTests : IDisposable
    {
        /// <summary>
        /// Served as setup.exe; a downloaded file must contain exactly this text.
        /// </summary>
        const string Setup = "setup program bytes";
        readonly TestServer server = new TestServer();
        /// <summary>
        /// Saved because accepting the proxy dialog replaces WebRequest.DefaultWebProxy; Dispose
        /// puts it back.
        /// </summary>
        readonly IWebProxy defaultProxy = WebRequest.DefaultWebProxy;

        public WebUpdateTests()
        {
            string u = server.Url;
            server.Files["SoftwareInfo.xml"] = "<BranelorSoftwareURLs><SoftwareURLs><SoftwareURL><Name>W2100Config</Name>" +
                "<UpdateInfo>" + u + "W2100.xml</UpdateInfo><Website>" + u + "</Website></SoftwareURL></SoftwareURLs></BranelorSoftwareURLs>";
            // Versions are listed newest first here, while the tests expect them read back in
            // ascending order.
            server.Files["W2100.xml"] = "<Root><UpdateInfo>" +
                "<VersionInfo><Version>2.0.0</Version><UpdateLevel>Critical</UpdateLevel><ReleaseNotes><![CDATA[New radio]]></ReleaseNotes>" +
                "<CustomMessage>Please update</CustomMessage><SetupFile>" + u + "setup.exe</SetupFile></VersionInfo>" +
                "<VersionInfo><Version>1.1</Version><UpdateLevel>Regular</UpdateLevel><ReleaseNotes><![CDATA[Fixes]]></ReleaseNotes></VersionInfo>" +
                "</UpdateInfo></Root>";
            server.Files["setup.exe"] = Setup;
        }

        public void Dispose()
        {
            // ToArray takes a copy, since closing a form removes it from OpenForms during the
            // loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                f.Close();
            WebRequest.DefaultWebProxy = defaultProxy;
            server.Dispose();
        }

        /// <summary>
        /// software defaults to W2100Config, the only name in the URL file; any other name gets
        /// "Software URL File not found".
        /// </summary>
        WebUpdate Update(string current, string software = "W2100Config") =>
            new WebUpdate(new WebUpdateSettings(software, server.Url + "SoftwareInfo.xml") { Proxy = null }, current);

        static Control Find(Form form, string name) => form.Controls.Find(name, true)[0];

        /// <summary>
        /// Check dialogs are told apart from other forms by the IUpdateCheckDialog interface.
        /// </summary>
        static Form[] Dialogs() => Application.OpenForms.Cast<Form>().Where(f => f is IUpdateCheckDialog).ToArray();

        // Mono's WindowsFormsSynchronizationContext posts to the first thread that used Windows Forms,
        // and xunit may run a test on another thread: this one posts to the thread that made it.
        sealed class ThisThreadContext : SynchronizationContext
        {
            /// <summary>
            /// Creating the control gives it a handle on the constructing thread, so BeginInvoke
            /// runs posted callbacks on that thread once messages are pumped.
            /// </summary>
            readonly Control control = new Control();
            public ThisThreadContext() => control.CreateControl();
            public override void Post(SendOrPostCallback d, object state) => control.BeginInvoke(d, state);
            /// <summary>
            /// Copies share this instance, so every copy posts to the same control.
            /// </summary>
            public override SynchronizationContext CreateCopy() => this;
        }

        // Runs body on this thread with that context, pumping messages until it ends (async tests would
        // move later tests off the first Windows Forms thread).
        static void RunUi(Func<Task> body)
        {
            SynchronizationContext old = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new ThisThreadContext());
            // With AutoInstall off, creating controls inside body does not replace the context
            // installed above.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            try
            {
                Task t = body();
                // Gives the task up to 20 seconds, pumping in 20 ms steps so posted continuations
                // and dialogs can run.
                DateTime end = DateTime.Now.AddSeconds(20);
                while (!t.IsCompleted && DateTime.Now < end)
                    UiHelper.Pump(20);
                Assert.True(t.IsCompleted, "timed out");
                // GetResult rethrows the task's exception unwrapped, which lets
                // CheckForUpdateErrors catch a WebException directly.
                t.GetAwaiter().GetResult();
            }
            finally
            {
                // Both restored in finally, so a failure or timeout does not leave this context on
                // the thread.
                WindowsFormsSynchronizationContext.AutoInstall = true;
                SynchronizationContext.SetSynchronizationContext(old);
            }
        }

        [Fact]
        public void CheckForUpdateReturnsThisSoftwaresUpdateInfo()
        {
            UpdateInfo info = null;
            // Installed 1.1 becomes the reference version 1.1.0.0.
            RunUi(async () => info = await Update("1.1").CheckForUpdate());

            Assert.Equal("1.1.0.0", info.ReferenceVersion.ToString());
            // Versions come back in ascending order, each written with four parts.
            Assert.Equal(new[] { "1.1.0.0", "2.0.0.0" }, info.Versions.Select(v => v.Version.ToString()));
            Assert.Equal("W2100Config", info.SoftwareUrls.Name);
            Assert.Equal(new Uri(server.Url + "setup.exe"), info.NewestVersion.SetupFile);
            Assert.Equal("Please update", info.NewestVersion.CustomMessage);
        }

        /// <summary>
        /// Each case breaks one step: an unknown software name, a missing URL file, a missing info
        /// file, and truncated XML.
        /// </summary>
        [Theory]
        [InlineData("Other", null, null, "Software URL File not found")]
        [InlineData("W2100Config", "SoftwareInfo.xml", null, "Software URL File Error: The remote server returned an error: (404) Not Found.")]
        [InlineData("W2100Config", "W2100.xml", null, "Update Info Error: The remote server returned an error: (404) Not Found.")]
        [InlineData("W2100Config", "W2100.xml", "<Root><UpdateInfo><VersionInfo><Version>x</Version>", "Update Info Error: ")]
        public void CheckForUpdateErrors(string software, string file, string content, string message)
        {
            if (file != null)
            {
                server.Files.Remove(file);
                if (content != null)
                    server.Files[file] = content;
            }

            // RunUi rethrows the exception from the awaited check, so Assert.Throws sees it
            // directly.
            var ex = Assert.Throws<WebException>(() => RunUi(() => Update("1.0", software).CheckForUpdate()));

            Assert.StartsWith(message, ex.Message);
        }

        [Theory]
        [InlineData("1.0", "W2100Config", "A newer version is available (installed: 1.0.0.0).")]
        [InlineData("2.0", "W2100Config", "Your software is up to date (version 2.0.0.0).")]
        [InlineData("1.0", "Other", "Error checking for updates: Software URL File not found")]
        public void ShowDialogAndCheckShowsResult(string current, string software, string status)
        {
            RunUi(async () =>
            {
                Form[] before = Dialogs();
                // server.Open is reset before the check starts and set only after the initial
                // status has been asserted.
                server.Open.Reset();
                Task check = Update(current, software).ShowDialogAndCheck();
                // Except(before) picks the dialog this check opened, ignoring any already open.
                Form dlg = Dialogs().Except(before).Single();
                Assert.Equal("Checking for updates...", Find(dlg, "labelStatus").Text);
                server.Open.Set();

                await check;

                Assert.Equal(status, Find(dlg, "labelStatus").Text);
                // The download button and the version list appear only in the newer-version case.
                bool listed = status.StartsWith("A newer");
                Assert.Equal(listed, Find(dlg, "buttonDownload").Visible);
                // Carriage returns are removed so the expected text can use \n; versions run
                // newest first, each with its level, custom message, notes and a blank line.
                Assert.Equal(listed ? "Version 2.0.0.0 (Critical)\nPlease update\nNew radio\n\nVersion 1.1.0.0 (Regular)\nFixes\n\n" : "",
                    Find(dlg, "textBoxVersions").Text.Replace("\r", ""));
            });
        }

        // Modal dialog; Download fetches the setup file and accepts, Close declines
        [Theory]
        [InlineData("buttonDownload", true)]
        [InlineData("buttonClose", false)]
        public void ShowDialogWithCheckResultDownloadsSetupFile(string button, bool accepted)
        {
            WebUpdate update = Update("1.5");
            var info = new UpdateInfo("1.5");
            info.Versions.Add(new VersionInfo { Version = VersionString.Parse("2.0"), ReleaseNotes = "", SetupFile = new Uri(server.Url + "setup.exe") });
            string file = null;
            update.EvtDownloadFinished += (s, e) => file = e.FileName;
            // Starts at the opposite of the expected result, so an unchanged value fails.
            bool result = !accepted;

            RunUi(() =>
            {
                // The UiHelper answers the modal dialog by clicking the chosen button and is
                // disposed once the call returns.
                using (new UiHelper { OnDialog = f => ((Button)Find(f, button)).PerformClick() })
                    result = update.ShowDialogWithCheckResult(info, true);
                return Task.CompletedTask;
            });

            Assert.Equal(accepted, result);
            // The download event fires only when Download was clicked.
            Assert.Equal(accepted, file != null);
            if (accepted)
            {
                Assert.Equal(Setup, File.ReadAllText(file));
                // The downloaded file is deleted only after its contents were checked.
                File.Delete(file);
            }
        }

        /// <summary>
        /// Keeps the info from Initialize and, in ShowDialog, raises the download event for
        /// "setup.exe" and returns true without showing anything.
        /// </summary>
        sealed class CustomDialog : IUpdateCheckDialog
        {
            public event EventHandler<FileDownloadFinishedEventArgs> EvtFileDownloadFinished;
            public UpdateInfo Info;
            public void Initialize(UpdateInfo info, bool modal, bool isError, string errorMessage) => Info = info;
            public void Show() { }
            public bool ShowDialog()
            {
                EvtFileDownloadFinished?.Invoke(this, new FileDownloadFinishedEventArgs("setup.exe"));
                return true;
            }
        }

        [Fact]
        public void CustomDialogStyleUsesTheDialogHandedIn()
        {
            WebUpdate update = Update("1.0");
            update.Settings.DialogStyle = WebUpdateSettings.enDialogStyle.Custom;
            var custom = new CustomDialog();
            var info = new UpdateInfo();
            string file = null;
            update.EvtDownloadFinished += (s, e) => file = e.FileName;

            bool result = false;
            RunUi(() =>
            {
                using (new UiHelper())
                    result = update.ShowDialogWithCheckResult(info, true, custom);
                return Task.CompletedTask;
            });

            Assert.True(result);
            // The same info object must reach the custom dialog, and the file named by its event
            // must be passed on through EvtDownloadFinished.
            Assert.Same(info, custom.Info);
            Assert.Equal("setup.exe", file);
        }

        // A 407 opens ProxyDialog populated from the settings; OK applies the proxy and retries
        [Theory]
        [InlineData(true, "buttonOK")]
        [InlineData(false, "buttonOK")]
        [InlineData(false, "buttonCancel")]
        public void ProxyAuthenticationRequiredOpensProxyDialog(bool authenticate, string button)
        {
            // One denial is set so that the first request gets a 407 and the proxy dialog opens.
            server.ProxyDenials = 1;
            WebUpdate update = Update("1.0");
            // The proxy points at the test server's own port, so the retry after OK goes through
            // it.
            update.Settings.Proxy = new WebProxy("127.0.0.1", server.Port) { UseDefaultCredentials = false };
            string populated = null, error = null;
            UpdateInfo info = null;
            // Abort is a starting value the dialog is not expected to set; the test expects None
            // after the bad address.
            DialogResult afterBadAddress = DialogResult.Abort;

            RunUi(async () =>
            {
                using (new UiHelper
                {
                    OnDialog = f => f.BeginInvoke((Action)(() =>
                    {
                        // Records address, port and the authenticate box as the dialog first shows
                        // them; they must match the proxy in the settings.
                        populated = Find(f, "textBoxAddress").Text + ":" + ((NumericUpDown)Find(f, "nudPort")).Value + ":" + ((CheckBox)Find(f, "checkBoxAuthenticate")).Checked;
                        ((CheckBox)Find(f, "checkBoxAuthenticate")).Checked = authenticate;
                        Find(f, "textBoxUsername").Text = "user";
                        Find(f, "textBoxPassword").Text = "secret";
                        // An address WebProxy cannot parse shows an error and keeps the dialog open.
                        string address = Find(f, "textBoxAddress").Text;
                        // OK with an unparseable address must leave DialogResult at None; the
                        // original address is then restored before the chosen button is clicked.
                        Find(f, "textBoxAddress").Text = "bad address";
                        ((Button)Find(f, "buttonOK")).PerformClick();
                        afterBadAddress = f.DialogResult;
                        Find(f, "textBoxAddress").Text = address;
                        ((Button)Find(f, button)).PerformClick();
                    }))
                })
                {
                    try { info = await update.CheckForUpdate(); }
                    catch (WebException e) { error = e.Message; }
                }
            });

            Assert.Equal("127.0.0.1:" + server.Port + ":True", populated);
            Assert.Equal(DialogResult.None, afterBadAddress);
            if (button == "buttonCancel")
            {
                // Cancel leaves the failed request as the error of the check.
                Assert.StartsWith("Software URL File Error: ", error);
                return;
            }
            Assert.Equal(2, info.Versions.Count);
            var proxy = (WebProxy)update.Settings.Proxy;
            // OK makes the new proxy the process-wide default as well as the settings' proxy.
            Assert.Same(proxy, WebRequest.DefaultWebProxy);
            Assert.Equal(server.Port, proxy.Address.Port);
            // UseDefaultCredentials is the inverse of the authenticate box; with it checked, the
            // typed user name and password become the Basic credentials.
            Assert.Equal(!authenticate, proxy.UseDefaultCredentials);
            if (authenticate)
            {
                NetworkCredential nc = proxy.Credentials.GetCredential(proxy.Address, "Basic");
                Assert.Equal("user:secret", nc.UserName + ":" + nc.Password);
            }
        }

        [Theory]
        [InlineData("1.3", 0, false, false, false, VersionInfo.enUpdateLevel.Regular)]
        [InlineData("1.2", 1, false, false, false, VersionInfo.enUpdateLevel.Regular)]
        [InlineData("1.1", 2, true, true, false, VersionInfo.enUpdateLevel.Critical)]
        [InlineData("bad", 3, true, true, true, VersionInfo.enUpdateLevel.ForcedUpdate)]
        public void UpdateInfoRulesAfterWriteReadRoundTrip(string reference, int newer, bool nonRegular, bool critical, bool forced, VersionInfo.enUpdateLevel highest)
        {
            var written = new UpdateInfo();
            // Versions are written out of order (1.3, 1.1, 1.2) with different levels, a CDATA end
            // marker in the notes and a setup file on 1.3.
            written.Versions.Add(new VersionInfo { Version = VersionString.Parse("1.3"), UpdateLevel = VersionInfo.enUpdateLevel.Regular, ReleaseNotes = "a]]>b", SetupFile = new Uri("http://127.0.0.1/s.exe") });
            written.Versions.Add(new VersionInfo { Version = VersionString.Parse("1.1"), UpdateLevel = VersionInfo.enUpdateLevel.ForcedUpdate, ReleaseNotes = "", CustomMessage = "m" });
            written.Versions.Add(new VersionInfo { Version = VersionString.Parse("1.2"), UpdateLevel = VersionInfo.enUpdateLevel.Critical, ReleaseNotes = "" });
            var el = new XElement("UpdateInfo");
            written.Write(el);
            var info = new UpdateInfo(reference);
            // Read from the parsed text of the element, not the element itself.
            info.Read(XElement.Parse(el.ToString()));

            Assert.Equal(new[] { "1.1.0.0", "1.2.0.0", "1.3.0.0" }, info.Versions.Select(v => v.Version.ToString()));
            Assert.Equal("m", info.Versions[0].CustomMessage);
            // The "]]>" written in the notes must come back as "]] >".
            Assert.Equal("a]] >b", info.NewestVersion.ReleaseNotes);
            Assert.Equal("http://127.0.0.1/s.exe", info.NewestVersion.SetupFile.AbsoluteUri);
            Assert.Equal(newer > 0, info.HasNewerVersion());
            // Newer versions are the tail of the sorted list: reference 1.1 gives 1.2 and 1.3, so
            // Critical is highest and the ForcedUpdate 1.1 does not count; "bad" gives all three.
            Assert.Equal(info.Versions.Skip(3 - newer), info.GetNewerVersions());
            Assert.Equal(nonRegular, info.HasNonRegularUpdate());
            Assert.Equal(critical, info.HasCritialUpdate());
            Assert.Equal(forced, info.HasForcedUpdate());
            Assert.Equal(highest, info.GetHighestUpdateLevel());
        }

        [Theory]
        [InlineData("1.2.3.4.5", "Version string is invalid")]
        [InlineData("x.1", "Cannot parse major")]
        [InlineData("1.-2", "Cannot parse minor")]
        [InlineData("1.2.z", "Cannot parse maintenance")]
        public void VersionStringParseErrors(string text, string message)
        {
            // TryParse must report failure and leave v null, while Parse throws with a message
            // naming the failing part.
            Assert.False(VersionString.TryParse(text, out VersionString v).IsOK());
            Assert.Null(v);
            Assert.StartsWith(message, Assert.Throws<ArgumentException>(() => VersionString.Parse(text)).Message);
        }

        /// <summary>
        /// Build parts compare as text ("10" before "9"), letters ignore case, missing parts equal
        /// zero, and the major part decides before the rest ("2" above "1.99.99.z").
        /// </summary>
        [Theory]
        [InlineData("1.2.3.10", "1.2.3.9", -1)] // build compared as text
        [InlineData("1.10", "1.9", 1)]
        [InlineData("2", "1.99.99.z", 1)]
        [InlineData("1.2.3.abc", "1.2.3.ABC", 0)]
        [InlineData("1", "1.0.0.0", 0)]
        public void VersionStringOrdering(string a, string b, int sign)
        {
            VersionString va = VersionString.Parse(a), vb = VersionString.Parse(b);
            Assert.Equal(sign, Math.Sign(va.CompareTo(vb)));
            // == and < must agree with CompareTo.
            Assert.Equal(sign == 0, va == vb);
            Assert.Equal(sign < 0, va < vb);
        }

        [Fact]
        public void SoftwareUrlFileRoundTripAndDuplicates()
        {
            string path = Path.GetTempFileName();
            var urls = new SoftwareUrlFile();
            urls.Urls["A"] = new SoftwareUrlFile.SoftwareUrls("A") { FormattedName = "A a", UpdateInfo = new Uri("http://127.0.0.1/a.xml"), Website = new Uri("http://127.0.0.1/") };
            urls.Write(path);
            var read = new SoftwareUrlFile();
            read.ReadFromFile(path);
            Assert.Equal("A a", read.Urls["A"].FormattedName);
            Assert.Equal("http://127.0.0.1/a.xml", read.Urls["A"].UpdateInfo.AbsoluteUri);

            XDocument doc = XDocument.Load(path);
            var entry = doc.Root.Element("SoftwareURLs").Element("SoftwareURL");
            // Copies the entry with the same name and changes only FormattedName, giving a
            // duplicate.
            var copy = new XElement(entry);
            copy.Element("FormattedName").Value = "second";
            entry.AddAfterSelf(copy);
            doc.Save(path);
            read.ReadFromFile(path);
            // Reading the file with the duplicate must still give "A a", not "second"; reading the
            // same text from a string must too.
            Assert.Equal("A a", read.Urls["A"].FormattedName);
            read.ReadFromString(doc.ToString());
            Assert.Equal("A a", read.Urls["A"].FormattedName);
            File.Delete(path);
        }

        [Theory]
        [InlineData("W2100 Config", SoftwareName.enSoftwareName.W2100Config)]
        [InlineData("W2100Config", SoftwareName.enSoftwareName.W2100Config)]
        [InlineData("Cardio2D+", SoftwareName.enSoftwareName.Cardio2DPlus)]
        [InlineData("Nothing", null)]
        public void SoftwareNameParse(string name, SoftwareName.enSoftwareName? expected)
        {
            if (expected == null)
                Assert.Equal("Nothing is not the name of a software", Assert.Throws<ArgumentException>(() => SoftwareName.Parse(name)).Message);
            else
                Assert.Equal(expected, SoftwareName.Parse(name));
            // Get maps the enum back to the display name with "+".
            Assert.Equal("Cardio2D+", SoftwareName.Get(SoftwareName.enSoftwareName.Cardio2DPlus));
        }

        [Theory]
        [InlineData(1536, 4096, "1/4 KB", "37 %", 37)]
        [InlineData(5000, 1000, "4/0 KB", "500 %", 100)]
        [InlineData(-2048, 1000, "-2/0 KB", "-204 %", 0)]
        [InlineData(10, 0, "0/0 KB", "0 %", 0)]
        public void UploadProgressShowsKilobytesPercentAndClampedBar(long sent, long total, string bytes, string percent, int bar)
        {
            // In the expected values bytes are whole kilobytes truncated toward zero (1536 gives
            // 1, -2048 gives -2) and the percentage is truncated too (1536 of 4096 gives 37, -2048
            // of 1000 gives -204); the bar is clamped to 0 to 100, and a zero total shows 0 %
            // instead of failing.
            using (var dlg = new UploadProgressDialog("x.bin"))
            {
                dlg.UpdateProgress(sent, total);
                Assert.Equal(bytes, Find(dlg, "labelBytes").Text);
                Assert.Equal(percent, Find(dlg, "labelPercentage").Text);
                Assert.Equal(bar, ((ProgressBar)Find(dlg, "progressBar")).Value);
            }
        }
    }
}
