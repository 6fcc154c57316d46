namespace FolderProtect
{
    partial class frmRegisterCheck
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
            this.cmdRegisterLicense = new Telerik.WinControls.UI.RadButton();
            this.cmdReRegister = new Telerik.WinControls.UI.RadButton();
            this.cmdQuit = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = false;
            this.lblMessage.Location = new System.Drawing.Point(15, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(470, 70);
            this.lblMessage.ThemeName = "ControlDefault";
            // 
            // cmdRegisterLicense
            // 
            this.cmdRegisterLicense.Location = new System.Drawing.Point(15, 95);
            this.cmdRegisterLicense.Name = "cmdRegisterLicense";
            this.cmdRegisterLicense.Size = new System.Drawing.Size(180, 32);
            this.cmdRegisterLicense.TabIndex = 0;
            this.cmdRegisterLicense.ThemeName = "TelerikMetro";
            this.cmdRegisterLicense.Click += new System.EventHandler(this.cmdRegisterLicense_Click);
            // 
            // cmdReRegister
            // 
            this.cmdReRegister.Location = new System.Drawing.Point(200, 95);
            this.cmdReRegister.Name = "cmdReRegister";
            this.cmdReRegister.Size = new System.Drawing.Size(180, 32);
            this.cmdReRegister.TabIndex = 1;
            this.cmdReRegister.ThemeName = "TelerikMetro";
            this.cmdReRegister.Click += new System.EventHandler(this.cmdReRegister_Click);
            // 
            // cmdQuit
            // 
            this.cmdQuit.Location = new System.Drawing.Point(385, 95);
            this.cmdQuit.Name = "cmdQuit";
            this.cmdQuit.Size = new System.Drawing.Size(100, 32);
            this.cmdQuit.TabIndex = 2;
            this.cmdQuit.ThemeName = "TelerikMetro";
            this.cmdQuit.Click += new System.EventHandler(this.cmdQuit_Click);
            // 
            // frmRegisterCheck
            // 
            this.ClientSize = new System.Drawing.Size(500, 140);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.cmdRegisterLicense);
            this.Controls.Add(this.cmdReRegister);
            this.Controls.Add(this.cmdQuit);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRegisterCheck";
            this.ThemeName = "TelerikMetro";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        private Telerik.WinControls.UI.RadLabel lblMessage;
        private Telerik.WinControls.UI.RadButton cmdRegisterLicense;
        private Telerik.WinControls.UI.RadButton cmdReRegister;
        private Telerik.WinControls.UI.RadButton cmdQuit;
    }
}
