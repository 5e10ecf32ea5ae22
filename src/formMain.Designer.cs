using System.Drawing;
using System.Windows.Forms;

namespace TrailerViewer {
    partial class formMain {
        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.buttonOpen = new Button();
            this.buttonNew = new Button();
            this.buttonImport = new Button();
            this.buttonUpdate = new Button();
            this.buttonClear = new Button();
            this.buttonFindURLs = new Button();
            this.buttonFindEmpty = new Button();
            this.buttonClearURLs = new Button();
            this.buttonViewer = new Button();
            this.SuspendLayout();
            this.buttonOpen.Location = new Point(12, 12);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new Size(200, 30);
            this.buttonOpen.Text = "Open database";
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            this.buttonNew.Location = new Point(12, 48);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new Size(200, 30);
            this.buttonNew.Text = "New database";
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            this.buttonImport.Location = new Point(12, 84);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new Size(200, 30);
            this.buttonImport.Text = "Import CSV";
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            this.buttonUpdate.Location = new Point(12, 120);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new Size(200, 30);
            this.buttonUpdate.Text = "Update from database";
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            this.buttonClear.Location = new Point(12, 156);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new Size(200, 30);
            this.buttonClear.Text = "Clear database";
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            this.buttonFindURLs.Location = new Point(12, 192);
            this.buttonFindURLs.Name = "buttonFindURLs";
            this.buttonFindURLs.Size = new Size(200, 30);
            this.buttonFindURLs.Text = "Find all trailer links";
            this.buttonFindURLs.Click += new System.EventHandler(this.buttonFindURLs_Click);
            this.buttonFindEmpty.Location = new Point(12, 228);
            this.buttonFindEmpty.Name = "buttonFindEmpty";
            this.buttonFindEmpty.Size = new Size(200, 30);
            this.buttonFindEmpty.Text = "Find missing trailer links";
            this.buttonFindEmpty.Click += new System.EventHandler(this.buttonFindEmpty_Click);
            this.buttonClearURLs.Location = new Point(12, 264);
            this.buttonClearURLs.Name = "buttonClearURLs";
            this.buttonClearURLs.Size = new Size(200, 30);
            this.buttonClearURLs.Text = "Clear trailer links";
            this.buttonClearURLs.Click += new System.EventHandler(this.buttonClearURLs_Click);
            this.buttonViewer.Location = new Point(12, 300);
            this.buttonViewer.Name = "buttonViewer";
            this.buttonViewer.Size = new Size(200, 30);
            this.buttonViewer.Text = "Trailer viewer";
            this.buttonViewer.Click += new System.EventHandler(this.buttonViewer_Click);
            this.ClientSize = new Size(224, 342);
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

        private Button buttonOpen;
        private Button buttonNew;
        private Button buttonImport;
        private Button buttonUpdate;
        private Button buttonClear;
        private Button buttonFindURLs;
        private Button buttonFindEmpty;
        private Button buttonClearURLs;
        private Button buttonViewer;
    }
}
