namespace CydeTia {
    partial class Prodtest {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Prodtest));
            this.btnOK = new System.Windows.Forms.Button();
            this.txtCustomMessage = new System.Windows.Forms.TextBox();
            this.txtValueI = new System.Windows.Forms.Label();
            this.txtCurrent = new System.Windows.Forms.Label();
            this.txtValueU = new System.Windows.Forms.Label();
            this.txtVoltage = new System.Windows.Forms.Label();
            this.txtTemp1 = new System.Windows.Forms.Label();
            this.txtTemp2 = new System.Windows.Forms.Label();
            this.txtValueT1 = new System.Windows.Forms.Label();
            this.txtValueT2 = new System.Windows.Forms.Label();
            this.txtMainSwitch = new System.Windows.Forms.Label();
            this.txtProtection = new System.Windows.Forms.Label();
            this.txtValueMS = new System.Windows.Forms.Label();
            this.txtValueProtect = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtCustomMessage
            // 
            resources.ApplyResources(this.txtCustomMessage, "txtCustomMessage");
            this.txtCustomMessage.Name = "txtCustomMessage";
            // 
            // txtValueI
            // 
            resources.ApplyResources(this.txtValueI, "txtValueI");
            this.txtValueI.BackColor = System.Drawing.Color.Snow;
            this.txtValueI.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtValueI.MaximumSize = new System.Drawing.Size(350, 103);
            this.txtValueI.MinimumSize = new System.Drawing.Size(310, 103);
            this.txtValueI.Name = "txtValueI";
            // 
            // txtCurrent
            // 
            resources.ApplyResources(this.txtCurrent, "txtCurrent");
            this.txtCurrent.Name = "txtCurrent";
            // 
            // txtValueU
            // 
            resources.ApplyResources(this.txtValueU, "txtValueU");
            this.txtValueU.BackColor = System.Drawing.Color.Snow;
            this.txtValueU.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtValueU.MaximumSize = new System.Drawing.Size(350, 103);
            this.txtValueU.MinimumSize = new System.Drawing.Size(310, 103);
            this.txtValueU.Name = "txtValueU";
            // 
            // txtVoltage
            // 
            resources.ApplyResources(this.txtVoltage, "txtVoltage");
            this.txtVoltage.Name = "txtVoltage";
            // 
            // txtTemp1
            // 
            resources.ApplyResources(this.txtTemp1, "txtTemp1");
            this.txtTemp1.Name = "txtTemp1";
            // 
            // txtTemp2
            // 
            resources.ApplyResources(this.txtTemp2, "txtTemp2");
            this.txtTemp2.Name = "txtTemp2";
            // 
            // txtValueT1
            // 
            resources.ApplyResources(this.txtValueT1, "txtValueT1");
            this.txtValueT1.BackColor = System.Drawing.Color.Snow;
            this.txtValueT1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtValueT1.MaximumSize = new System.Drawing.Size(350, 84);
            this.txtValueT1.MinimumSize = new System.Drawing.Size(310, 84);
            this.txtValueT1.Name = "txtValueT1";
            // 
            // txtValueT2
            // 
            resources.ApplyResources(this.txtValueT2, "txtValueT2");
            this.txtValueT2.BackColor = System.Drawing.Color.Snow;
            this.txtValueT2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtValueT2.MaximumSize = new System.Drawing.Size(350, 84);
            this.txtValueT2.MinimumSize = new System.Drawing.Size(310, 84);
            this.txtValueT2.Name = "txtValueT2";
            // 
            // txtMainSwitch
            // 
            resources.ApplyResources(this.txtMainSwitch, "txtMainSwitch");
            this.txtMainSwitch.Name = "txtMainSwitch";
            // 
            // txtProtection
            // 
            resources.ApplyResources(this.txtProtection, "txtProtection");
            this.txtProtection.Name = "txtProtection";
            // 
            // txtValueMS
            // 
            resources.ApplyResources(this.txtValueMS, "txtValueMS");
            this.txtValueMS.BackColor = System.Drawing.Color.Snow;
            this.txtValueMS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtValueMS.MaximumSize = new System.Drawing.Size(220, 84);
            this.txtValueMS.MinimumSize = new System.Drawing.Size(200, 84);
            this.txtValueMS.Name = "txtValueMS";
            // 
            // txtValueProtect
            // 
            resources.ApplyResources(this.txtValueProtect, "txtValueProtect");
            this.txtValueProtect.BackColor = System.Drawing.Color.Red;
            this.txtValueProtect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtValueProtect.MaximumSize = new System.Drawing.Size(200, 84);
            this.txtValueProtect.MinimumSize = new System.Drawing.Size(200, 84);
            this.txtValueProtect.Name = "txtValueProtect";
            // 
            // Prodtest
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Controls.Add(this.txtValueProtect);
            this.Controls.Add(this.txtValueMS);
            this.Controls.Add(this.txtProtection);
            this.Controls.Add(this.txtMainSwitch);
            this.Controls.Add(this.txtValueT2);
            this.Controls.Add(this.txtValueT1);
            this.Controls.Add(this.txtTemp2);
            this.Controls.Add(this.txtTemp1);
            this.Controls.Add(this.txtVoltage);
            this.Controls.Add(this.txtValueU);
            this.Controls.Add(this.txtCurrent);
            this.Controls.Add(this.txtValueI);
            this.Controls.Add(this.txtCustomMessage);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Prodtest";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Prodtest_FormClosed);
            this.Load += new System.EventHandler(this.Prodtest_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.TextBox txtCustomMessage;
        public System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label txtCurrent;
        private System.Windows.Forms.Label txtVoltage;
        private System.Windows.Forms.Label txtTemp1;
        private System.Windows.Forms.Label txtTemp2;
        private System.Windows.Forms.Label txtMainSwitch;
        private System.Windows.Forms.Label txtProtection;
        public System.Windows.Forms.Label txtValueI;
        public System.Windows.Forms.Label txtValueU;
        public System.Windows.Forms.Label txtValueT1;
        public System.Windows.Forms.Label txtValueT2;
        public System.Windows.Forms.Label txtValueMS;
        public System.Windows.Forms.Label txtValueProtect;
    }
}
