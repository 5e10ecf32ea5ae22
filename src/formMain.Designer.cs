namespace TrailerViewer {
    partial class formMain {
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
            this.buttonOpen = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonFindURLs = new System.Windows.Forms.Button();
            this.buttonFindEmpty = new System.Windows.Forms.Button();
            this.buttonClearURLs = new System.Windows.Forms.Button();
            this.buttonViewer = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonOpen
            // 
            this.buttonOpen.Location = new System.Drawing.Point(12, 12);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(200, 30);
            this.buttonOpen.Text = "Open database";
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new System.Drawing.Point(12, 48);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(200, 30);
            this.buttonNew.Text = "New database";
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonImport
            // 
            this.buttonImport.Location = new System.Drawing.Point(12, 84);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(200, 30);
            this.buttonImport.Text = "Import CSV";
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.Location = new System.Drawing.Point(12, 120);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(200, 30);
            this.buttonUpdate.Text = "Update from database";
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(12, 156);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(200, 30);
            this.buttonClear.Text = "Clear database";
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonFindURLs
            // 
            this.buttonFindURLs.Location = new System.Drawing.Point(12, 192);
            this.buttonFindURLs.Name = "buttonFindURLs";
            this.buttonFindURLs.Size = new System.Drawing.Size(200, 30);
            this.buttonFindURLs.Text = "Find all trailer links";
            this.buttonFindURLs.Click += new System.EventHandler(this.buttonFindURLs_Click);
            // 
            // buttonFindEmpty
            // 
            this.buttonFindEmpty.Location = new System.Drawing.Point(12, 228);
            this.buttonFindEmpty.Name = "buttonFindEmpty";
            this.buttonFindEmpty.Size = new System.Drawing.Size(200, 30);
            this.buttonFindEmpty.Text = "Find missing trailer links";
            this.buttonFindEmpty.Click += new System.EventHandler(this.buttonFindEmpty_Click);
            // 
            // buttonClearURLs
            // 
            this.buttonClearURLs.Location = new System.Drawing.Point(12, 264);
            this.buttonClearURLs.Name = "buttonClearURLs";
            this.buttonClearURLs.Size = new System.Drawing.Size(200, 30);
            this.buttonClearURLs.Text = "Clear trailer links";
            this.buttonClearURLs.Click += new System.EventHandler(this.buttonClearURLs_Click);
            // 
            // buttonViewer
            // 
            this.buttonViewer.Location = new System.Drawing.Point(12, 300);
            this.buttonViewer.Name = "buttonViewer";
            this.buttonViewer.Size = new System.Drawing.Size(200, 30);
            this.buttonViewer.Text = "Trailer viewer";
            this.buttonViewer.Click += new System.EventHandler(this.buttonViewer_Click);
            // 
            // formMain
            // 
            this.ClientSize = new System.Drawing.Size(224, 342);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.buttonFindURLs);
            this.Controls.Add(this.buttonFindEmpty);
            this.Controls.Add(this.buttonClearURLs);
            this.Controls.Add(this.buttonViewer);
            this.Name = "formMain";
            this.Text = "Trailer Viewer";
            this.Load += new System.EventHandler(this.formMain_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button buttonOpen;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonFindURLs;
        private System.Windows.Forms.Button buttonFindEmpty;
        private System.Windows.Forms.Button buttonClearURLs;
        private System.Windows.Forms.Button buttonViewer;
    }
}
