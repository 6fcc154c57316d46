namespace FolderProtect
{
    partial class frmRegisterInitial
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
            this.lblSerialNo_c = new Telerik.WinControls.UI.RadLabel();
            this.txtSerialNo = new Telerik.WinControls.UI.RadMaskedEditBox();
            this.lblReActivateKey_c = new Telerik.WinControls.UI.RadLabel();
            this.txtReActivateKey = new Telerik.WinControls.UI.RadTextBox();
            this.chkSendEMail = new System.Windows.Forms.CheckBox();
            this.cmdOK = new Telerik.WinControls.UI.RadButton();
            this.cmdCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = false;
            this.lblMessage.Location = new System.Drawing.Point(15, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(470, 40);
            this.lblMessage.ThemeName = "ControlDefault";
            // 
            // lblSerialNo_c
            // 
            this.lblSerialNo_c.Location = new System.Drawing.Point(15, 62);
            this.lblSerialNo_c.Name = "lblSerialNo_c";
            this.lblSerialNo_c.Size = new System.Drawing.Size(150, 21);
            this.lblSerialNo_c.ThemeName = "ControlDefault";
            // 
            // txtSerialNo
            // 
            this.txtSerialNo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSerialNo.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSerialNo.Location = new System.Drawing.Point(175, 60);
            this.txtSerialNo.Mask = "AAAAA-AAAAA-AAAAA-AAAAA";
            this.txtSerialNo.MaskType = Telerik.WinControls.UI.MaskType.Standard;
            this.txtSerialNo.Name = "txtSerialNo";
            this.txtSerialNo.Size = new System.Drawing.Size(210, 24);
            this.txtSerialNo.TabIndex = 0;
            this.txtSerialNo.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.txtSerialNo.ThemeName = "TelerikMetro";
            // 
            // lblReActivateKey_c
            // 
            this.lblReActivateKey_c.Location = new System.Drawing.Point(15, 94);
            this.lblReActivateKey_c.Name = "lblReActivateKey_c";
            this.lblReActivateKey_c.Size = new System.Drawing.Size(150, 21);
            this.lblReActivateKey_c.ThemeName = "ControlDefault";
            // 
            // txtReActivateKey
            // 
            this.txtReActivateKey.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtReActivateKey.Location = new System.Drawing.Point(175, 92);
            this.txtReActivateKey.MaxLength = 64;
            this.txtReActivateKey.Name = "txtReActivateKey";
            this.txtReActivateKey.Size = new System.Drawing.Size(210, 24);
            this.txtReActivateKey.TabIndex = 1;
            this.txtReActivateKey.ThemeName = "TelerikMetro";
            // 
            // chkSendEMail
            // 
            this.chkSendEMail.Location = new System.Drawing.Point(15, 122);
            this.chkSendEMail.Name = "chkSendEMail";
            this.chkSendEMail.Size = new System.Drawing.Size(470, 24);
            this.chkSendEMail.TabIndex = 2;
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(280, 160);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(100, 32);
            this.cmdOK.TabIndex = 3;
            this.cmdOK.ThemeName = "TelerikMetro";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(385, 160);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 32);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.ThemeName = "TelerikMetro";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmRegisterInitial
            // 
            this.AcceptButton = this.cmdOK;
            this.ClientSize = new System.Drawing.Size(500, 205);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblSerialNo_c);
            this.Controls.Add(this.txtSerialNo);
            this.Controls.Add(this.lblReActivateKey_c);
            this.Controls.Add(this.txtReActivateKey);
            this.Controls.Add(this.chkSendEMail);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRegisterInitial";
            this.ThemeName = "TelerikMetro";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Telerik.WinControls.UI.RadLabel lblMessage;
        private Telerik.WinControls.UI.RadLabel lblSerialNo_c;
        private Telerik.WinControls.UI.RadMaskedEditBox txtSerialNo;
        private Telerik.WinControls.UI.RadLabel lblReActivateKey_c;
        private Telerik.WinControls.UI.RadTextBox txtReActivateKey;
        private System.Windows.Forms.CheckBox chkSendEMail;
        private Telerik.WinControls.UI.RadButton cmdOK;
        private Telerik.WinControls.UI.RadButton cmdCancel;
    }
}
