/*
 * Runs the trailer jobs against the local search server through the stub browser engine. The
 * viewer test scans codes and watches the status text and the browser, and the theory runs both
 * link searches. Each test ends by reading the saved links back from the file.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TrailerViewer.Tests {
    public class TrailerJobTests : UiTest {
        //a barcode scanner types the code, then Enter (SendKeys reaches no window under Xvfb)
        static void Scan(Form viewer, string code) {
            Control box = viewer.Controls["textBoxCode"];
            box.Text = code;
            // Calls the protected OnKeyDown, which raises KeyDown and so runs the form's handler
            // just as Enter from a scanner would.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
        }

        [Fact]
        public void ViewerLooksUpStoresAndPlaysTheTrailerOfAScannedCode() {
            using(formMain form = Start()) {
                string path = Write("viewer.dba", "Big Fish", "111", "", "Zardoz", "222", "");
                Load(path);
                // The viewer is shown non-modally, so Click returns and the form is found among
                // the open forms.
                Click(form, "buttonViewer");
                Form viewer = Application.OpenForms.OfType<Form_TrailerViewer>().Single();
                WebBrowser browser = (WebBrowser)viewer.Controls["webBrowserTrailer"];
                Control status = viewer.Controls["labelStatus"];

                Scan(viewer, "111");
                WaitFor(() => browser.Url != null);
                Assert.Equal(Search + "v/bf01", browser.Url.ToString());
                Assert.Equal("Big Fish Official Trailer", browser.Document.Title);
                Assert.Equal("Scan a product code", status.Text);

                Scan(viewer, "222");
                WaitFor(() => status.Text == "No trailer found");
                // 999 is no code in the file, so the not-found status is set without a search and
                // needs no wait.
                Scan(viewer, "999");
                Assert.Equal("No trailer found", status.Text);
                // The link found for 111 is now stored, so this scan plays it at once and restores
                // the prompt without waiting.
                Scan(viewer, "111");
                Assert.Equal("Scan a product code", status.Text);
                Assert.Equal(new[] { "Big Fish", "111", Search + "v/bf01", "Zardoz", "222", "" }, Read(path));
                viewer.Close();
            }
        }

        [Theory]
        [InlineData("buttonFindURLs", true)]
        [InlineData("buttonFindEmpty", false)]
        public void FindLinksSearchesTheTitlesAndSaves(string button, bool linkedToo) {
            using(formMain form = Start()) {
                string path = Write("find.dba", "Big Fish", "111", "http://old/v/1", "Up", "222", "", "Zardoz", "333", "");
                Load(path);
                List<string> answered = Answer(null, "OK");
                Click(form, button);
                // Waits until the single OK dialog has been answered before reading the file.
                WaitFor(() => answered.Count == 1);
                // Finding all links replaces Big Fish's existing link, while finding missing links
                // keeps it and fills only empty ones; Zardoz stays empty in both.
                string bigFish = linkedToo ? Search + "v/bf01" : "http://old/v/1";
                Assert.Equal(new[] { "Big Fish", "111", bigFish, "Up", "222", Search + "v/up02", "Zardoz", "333", "" }, Read(path));
            }
        }

        [Fact]
        public void ClearLinksEmptiesEveryLinkOnceConfirmed() {
            using(formMain form = Start()) {
                Load(Write("unlink.dba", "Big Fish", "111", "http://old/v/1", "Up", "222", "http://old/v/2"));
                Answer(null, "Yes");
                Click(form, "buttonClearURLs");
                Assert.Equal(new[] { "Big Fish", "111", "", "Up", "222", "" }, Read(PathOf("unlink.dba")));
            }
        }
    }
}
