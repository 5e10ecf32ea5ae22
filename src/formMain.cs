/*
 * Main window whose buttons each start one static DataClass job. The form registers itself with
 * DataClass when built and, on Load, lets DataClass offer the last database again. Every control
 * except Open and New is enabled only while DataClass.fileLoaded is true, and UpdateButtons is
 * public so that state can be refreshed from outside.
 */
using System;
using System.Windows.Forms;

namespace TrailerViewer {
    public partial class formMain : Form {
        public formMain() {
            InitializeComponent();
            // InitializeComponent runs first so that the buttons UpdateButtons walks through
            // exist.
            DataClass.SetMainForm(this);
            UpdateButtons();
        }

        //offers the previously loaded database at start
        private void formMain_Load(object sender, EventArgs e) {
            DataClass.LoadLast();
        }

        //every job but open and new saves into the open file, so it waits for one
        public void UpdateButtons() {
            foreach(Control button in Controls) {
                if(button != buttonOpen && button != buttonNew)
                    button.Enabled = DataClass.fileLoaded;
            }
        }

        private void buttonOpen_Click(object sender, EventArgs e) {
            DataClass.LoadData();
        }

        private void buttonNew_Click(object sender, EventArgs e) {
            DataClass.CreateData();
        }

        private void buttonImport_Click(object sender, EventArgs e) {
            DataClass.ImportCSV();
        }

        private void buttonUpdate_Click(object sender, EventArgs e) {
            DataClass.AppendData();
        }

        private void buttonClear_Click(object sender, EventArgs e) {
            DataClass.ClearDatabase();
        }

        private void buttonFindURLs_Click(object sender, EventArgs e) {
            DataClass.FindURLs();
        }

        private void buttonFindEmpty_Click(object sender, EventArgs e) {
            DataClass.FindURLsForEmpty();
        }

        private void buttonClearURLs_Click(object sender, EventArgs e) {
            DataClass.ClearURLs();
        }

        private void buttonViewer_Click(object sender, EventArgs e) {
            // Each click opens another, non-modal viewer, so several can be open at once.
            new Form_TrailerViewer().Show();
        }
    }
}
