namespace FolderProtect
{
    partial class frmPassword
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
            this.lblMessage = new Telerik.WinControls.UI.RadLabel();
            this.lblPassword_c = new Telerik.WinControls.UI.RadLabel();
            this.txtPassword = new Telerik.WinControls.UI.RadTextBox();
            this.lblPasswordConfirm_c = new Telerik.WinControls.UI.RadLabel();
            this.txtPasswordConfirm = new Telerik.WinControls.UI.RadTextBox();
            this.chkSaveToServer = new System.Windows.Forms.CheckBox();
            this.cmdOK = new Telerik.WinControls.UI.RadButton();
            this.cmdCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(15, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(370, 21);
            this.lblMessage.ThemeName = "ControlDefault";
            // 
            // lblPassword_c
            // 
            this.lblPassword_c.Location = new System.Drawing.Point(15, 45);
            this.lblPassword_c.Name = "lblPassword_c";
            this.lblPassword_c.Size = new System.Drawing.Size(120, 21);
            this.lblPassword_c.ThemeName = "ControlDefault";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(145, 43);
            this.txtPassword.MaxLength = 64;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(240, 24);
            this.txtPassword.TabIndex = 0;
            this.txtPassword.ThemeName = "TelerikMetro";
            // 
            // lblPasswordConfirm_c
            // 
            this.lblPasswordConfirm_c.Location = new System.Drawing.Point(15, 77);
            this.lblPasswordConfirm_c.Name = "lblPasswordConfirm_c";
            this.lblPasswordConfirm_c.Size = new System.Drawing.Size(120, 21);
            this.lblPasswordConfirm_c.ThemeName = "ControlDefault";
            // 
            // txtPasswordConfirm
            // 
            this.txtPasswordConfirm.Location = new System.Drawing.Point(145, 75);
            this.txtPasswordConfirm.MaxLength = 64;
            this.txtPasswordConfirm.Name = "txtPasswordConfirm";
            this.txtPasswordConfirm.PasswordChar = '*';
            this.txtPasswordConfirm.Size = new System.Drawing.Size(240, 24);
            this.txtPasswordConfirm.TabIndex = 1;
            this.txtPasswordConfirm.ThemeName = "TelerikMetro";
            // 
            // chkSaveToServer
            // 
            this.chkSaveToServer.Location = new System.Drawing.Point(145, 105);
            this.chkSaveToServer.Name = "chkSaveToServer";
            this.chkSaveToServer.Size = new System.Drawing.Size(240, 24);
            this.chkSaveToServer.TabIndex = 2;
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(180, 140);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(100, 32);
            this.cmdOK.TabIndex = 3;
            this.cmdOK.Text = "OK";
            this.cmdOK.ThemeName = "TelerikMetro";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(285, 140);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 32);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.ThemeName = "TelerikMetro";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmPassword
            // 
            this.AcceptButton = this.cmdOK;
            this.ClientSize = new System.Drawing.Size(400, 185);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblPassword_c);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblPasswordConfirm_c);
            this.Controls.Add(this.txtPasswordConfirm);
            this.Controls.Add(this.chkSaveToServer);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPassword";
            this.ThemeName = "TelerikMetro";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Telerik.WinControls.UI.RadLabel lblMessage;
        private Telerik.WinControls.UI.RadLabel lblPassword_c;
        private Telerik.WinControls.UI.RadTextBox txtPassword;
        private Telerik.WinControls.UI.RadLabel lblPasswordConfirm_c;
        private Telerik.WinControls.UI.RadTextBox txtPasswordConfirm;
        private System.Windows.Forms.CheckBox chkSaveToServer;
        private Telerik.WinControls.UI.RadButton cmdOK;
        private Telerik.WinControls.UI.RadButton cmdCancel;
    }
}
