/*
 * Turns a scanned product code into a trailer. The code is matched against the loaded codes, and a
 * title that already has a link plays at once in the embedded browser. A title without a link is
 * handed to DataClass.GetSingleURL along with this form. The status text and the cleared, focused
 * box show what the viewer waits for.
 */
using System.Windows.Forms;

namespace TrailerViewer {
    public partial class Form_TrailerViewer : Form {
        public Form_TrailerViewer() {
            InitializeComponent();
            SetWaiting();
        }

        //a barcode scanner types the product code, then Enter
        private void textBoxCode_KeyDown(object sender, KeyEventArgs e) {
            if(e.KeyCode != Keys.Enter)
                return;
            // With Big Fish→111 and Zardoz→222 loaded, scanning 222 gives index 1 and so the title
            // Zardoz.
            int index = DataClass.movieData.IndexOfValue(textBoxCode.Text);
            if(index < 0) {
                SetNotFound();
                return;
            }
            string title = DataClass.movieData.Keys[index];
            if(DataClass.movieURLs[title] != "") {
                SetWaiting();
                PlayVideo(title);
            } else {
                labelStatus.Text = "Searching for a trailer...";
                DataClass.GetSingleURL(this, textBoxCode.Text);
            }
        }

        //back to waiting for the next scan
        public void SetWaiting() {
            labelStatus.Text = "Scan a product code";
            textBoxCode.Clear();
            textBoxCode.Focus();
        }

        public void SetNotFound() {
            labelStatus.Text = "No trailer found";
            textBoxCode.Clear();
        }

        public void PlayVideo(string title) {
            webBrowserTrailer.Navigate(DataClass.movieURLs[title]);
        }
    }
}
