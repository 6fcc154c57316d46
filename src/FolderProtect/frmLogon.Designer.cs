namespace FolderProtect
{
    partial class frmLogon
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblPassword_c = new Telerik.WinControls.UI.RadLabel();
            this.txtPassword = new Telerik.WinControls.UI.RadTextBox();
            this.linkGetPassword = new Telerik.WinControls.UI.RadLabel();
            this.cmdOK = new Telerik.WinControls.UI.RadButton();
            this.cmdCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPassword_c
            // 
            this.lblPassword_c.Location = new System.Drawing.Point(15, 18);
            this.lblPassword_c.Name = "lblPassword_c";
            this.lblPassword_c.Size = new System.Drawing.Size(120, 21);
            this.lblPassword_c.ThemeName = "ControlDefault";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(145, 16);
            this.txtPassword.MaxLength = 64;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(240, 24);
            this.txtPassword.TabIndex = 0;
            this.txtPassword.ThemeName = "TelerikMetro";
            // 
            // linkGetPassword
            // 
            this.linkGetPassword.AutoSize = false;
            this.linkGetPassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkGetPassword.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkGetPassword.ForeColor = System.Drawing.Color.Blue;
            this.linkGetPassword.Location = new System.Drawing.Point(15, 52);
            this.linkGetPassword.Name = "linkGetPassword";
            this.linkGetPassword.Size = new System.Drawing.Size(370, 42);
            this.linkGetPassword.Click += new System.EventHandler(this.linkGetPassword_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(180, 100);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(100, 32);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "OK";
            this.cmdOK.ThemeName = "TelerikMetro";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(285, 100);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 32);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.ThemeName = "TelerikMetro";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmLogon
            // 
            this.AcceptButton = this.cmdOK;
            this.ClientSize = new System.Drawing.Size(400, 145);
            this.Controls.Add(this.lblPassword_c);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.linkGetPassword);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogon";
            this.ThemeName = "TelerikMetro";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Telerik.WinControls.UI.RadLabel lblPassword_c;
        private Telerik.WinControls.UI.RadTextBox txtPassword;
        private Telerik.WinControls.UI.RadLabel linkGetPassword;
        private Telerik.WinControls.UI.RadButton cmdOK;
        private Telerik.WinControls.UI.RadButton cmdCancel;
    }
}
