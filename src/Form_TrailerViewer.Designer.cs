using System.Drawing;
using System.Windows.Forms;

namespace TrailerViewer {
    partial class Form_TrailerViewer {
        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.labelStatus = new Label();
            this.textBoxCode = new TextBox();
            this.webBrowserTrailer = new WebBrowser();
            this.SuspendLayout();
            this.labelStatus.Location = new Point(12, 12);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new Size(400, 20);
            this.textBoxCode.Location = new Point(12, 36);
            this.textBoxCode.Name = "textBoxCode";
            this.textBoxCode.Size = new Size(200, 20);
            this.textBoxCode.KeyDown += new KeyEventHandler(this.textBoxCode_KeyDown);
            this.webBrowserTrailer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.webBrowserTrailer.Location = new Point(12, 62);
            this.webBrowserTrailer.Name = "webBrowserTrailer";
            this.webBrowserTrailer.Size = new Size(616, 406);
            this.ClientSize = new Size(640, 480);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.textBoxCode);
            this.Controls.Add(this.webBrowserTrailer);
            this.Name = "Form_TrailerViewer";
            this.Text = "Trailer Viewer";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Label labelStatus;
        private TextBox textBoxCode;
        private WebBrowser webBrowserTrailer;
    }
}
