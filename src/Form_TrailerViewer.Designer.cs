namespace TrailerViewer {
    partial class Form_TrailerViewer {
        //required designer variable
        private System.ComponentModel.IContainer components = null;

        //clean up any resources being used
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.labelStatus = new System.Windows.Forms.Label();
            this.textBoxCode = new System.Windows.Forms.TextBox();
            this.webBrowserTrailer = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // labelStatus
            // 
            this.labelStatus.Location = new System.Drawing.Point(12, 12);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(400, 20);
            // 
            // textBoxCode
            // 
            this.textBoxCode.Location = new System.Drawing.Point(12, 36);
            this.textBoxCode.Name = "textBoxCode";
            this.textBoxCode.Size = new System.Drawing.Size(200, 20);
            this.textBoxCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCode_KeyDown);
            // 
            // webBrowserTrailer
            // 
            this.webBrowserTrailer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.webBrowserTrailer.Location = new System.Drawing.Point(12, 62);
            this.webBrowserTrailer.Name = "webBrowserTrailer";
            this.webBrowserTrailer.Size = new System.Drawing.Size(616, 406);
            // 
            // Form_TrailerViewer
            // 
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.textBoxCode);
            this.Controls.Add(this.webBrowserTrailer);
            this.Name = "Form_TrailerViewer";
            this.Text = "Trailer Viewer";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.TextBox textBoxCode;
        private System.Windows.Forms.WebBrowser webBrowserTrailer;
    }
}
