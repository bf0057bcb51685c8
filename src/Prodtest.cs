/*
 * Lets the user halt a production test by setting a stop flag on the owning main form, either by
 * clicking the OK button or by closing the window.
 */
using System;
using System.Windows.Forms;

namespace CydeTia {
    public partial class Prodtest : Form {
        private frmMain parent;

        public Prodtest(frmMain p) {
            InitializeComponent();
            parent = p;
        }

        private void btnOK_Click(object sender, EventArgs e) {
            this.txtCustomMessage.ResetText();
            this.txtCustomMessage.Text = "Production Test stopped";
            parent._ProdTestStop = true;
        }

        private void Prodtest_FormClosed(object sender, FormClosedEventArgs e) {
            try {
                // Closing the window stops the test too; any exception from this assignment is
                // swallowed so it cannot escape the close handler.
                parent._ProdTestStop = true;
            }
            catch {
            }
        }

        private void Prodtest_Load(object sender, EventArgs e) {
        }
    }
}
