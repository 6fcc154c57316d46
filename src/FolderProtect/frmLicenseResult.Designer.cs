namespace FolderProtect
{
    partial class frmLicenseResult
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
            this.cmdOK = new Telerik.WinControls.UI.RadButton();
            this.lblLinkDate = new Telerik.WinControls.UI.RadLabel();
            this.lblLinkDate_c = new Telerik.WinControls.UI.RadLabel();
            this.lblPurchaseCount = new Telerik.WinControls.UI.RadLabel();
            this.lblPurchaseCount_c = new Telerik.WinControls.UI.RadLabel();
            this.lblPurchaseDate = new Telerik.WinControls.UI.RadLabel();
            this.lblPurchaseDate_c = new Telerik.WinControls.UI.RadLabel();
            this.lblProductType = new Telerik.WinControls.UI.RadLabel();
            this.lblProductType_c = new Telerik.WinControls.UI.RadLabel();
            this.lblExpireDate = new Telerik.WinControls.UI.RadLabel();
            this.lblExpireDate_c = new Telerik.WinControls.UI.RadLabel();
            this.lblLicensekey_c = new Telerik.WinControls.UI.RadLabel();
            this.lblSerialNo_c = new Telerik.WinControls.UI.RadLabel();
            this.txtLicenseKey = new Telerik.WinControls.UI.RadMaskedEditBox();
            this.cmdCancel = new Telerik.WinControls.UI.RadButton();
            this.lblMessage = new Telerik.WinControls.UI.RadLabel();
            this.panInfo = new System.Windows.Forms.Panel();
            this.panAction = new System.Windows.Forms.Panel();
            this.cmdCheckRemainder = new Telerik.WinControls.UI.RadButton();
            this.lblLicenseKeyInformation = new Telerik.WinControls.UI.RadLabel();
            this.linkGetLicenseKey = new Telerik.WinControls.UI.RadLabel();
            this.lblLicenseKeyInformation_2 = new Telerik.WinControls.UI.RadLabel();
            this.txtLatestLicenseKey = new Telerik.WinControls.UI.RadTextBox();
            this.lblLicensekey_c2 = new Telerik.WinControls.UI.RadLabel();
            this.telerikMetroTheme1 = new Telerik.WinControls.Themes.TelerikMetroTheme();
            this.panCurrent = new System.Windows.Forms.Panel();
            this.txtSerialNo = new Telerik.WinControls.UI.RadTextBox();
            this.lblProductInformation = new Telerik.WinControls.UI.RadLabel();
            this.panLatest = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLinkDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLinkDate_c)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPurchaseCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPurchaseCount_c)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPurchaseDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPurchaseDate_c)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblProductType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblProductType_c)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblExpireDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblExpireDate_c)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLicensekey_c)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSerialNo_c)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLicenseKey)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMessage)).BeginInit();
            this.panInfo.SuspendLayout();
            this.panAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdCheckRemainder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLicenseKeyInformation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkGetLicenseKey)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLicenseKeyInformation_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLatestLicenseKey)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLicensekey_c2)).BeginInit();
            this.panCurrent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSerialNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblProductInformation)).BeginInit();
            this.panLatest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdOK.Location = new System.Drawing.Point(410, 39);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(120, 32);
            this.cmdOK.TabIndex = 11;
            this.cmdOK.Text = "Register";
            this.cmdOK.ThemeName = "TelerikMetro";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // lblLinkDate
            // 
            this.lblLinkDate.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLinkDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblLinkDate.Location = new System.Drawing.Point(305, 128);
            this.lblLinkDate.Name = "lblLinkDate";
            this.lblLinkDate.Size = new System.Drawing.Size(75, 21);
            this.lblLinkDate.TabIndex = 48;
            this.lblLinkDate.Text = "2018-01-01";
            this.lblLinkDate.ThemeName = "ControlDefault";
            // 
            // lblLinkDate_c
            // 
            this.lblLinkDate_c.AutoSize = false;
            this.lblLinkDate_c.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLinkDate_c.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblLinkDate_c.Location = new System.Drawing.Point(15, 128);
            this.lblLinkDate_c.Name = "lblLinkDate_c";
            this.lblLinkDate_c.Size = new System.Drawing.Size(270, 21);
            this.lblLinkDate_c.TabIndex = 47;
            this.lblLinkDate_c.Text = "Link Date";
            this.lblLinkDate_c.ThemeName = "ControlDefault";
            // 
            // lblPurchaseCount
            // 
            this.lblPurchaseCount.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPurchaseCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblPurchaseCount.Location = new System.Drawing.Point(305, 98);
            this.lblPurchaseCount.Name = "lblPurchaseCount";
            this.lblPurchaseCount.Size = new System.Drawing.Size(43, 21);
            this.lblPurchaseCount.TabIndex = 46;
            this.lblPurchaseCount.Text = "1 year";
            this.lblPurchaseCount.ThemeName = "ControlDefault";
            // 
            // lblPurchaseCount_c
            // 
            this.lblPurchaseCount_c.AutoSize = false;
            this.lblPurchaseCount_c.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPurchaseCount_c.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblPurchaseCount_c.Location = new System.Drawing.Point(15, 98);
            this.lblPurchaseCount_c.Name = "lblPurchaseCount_c";
            this.lblPurchaseCount_c.Size = new System.Drawing.Size(270, 21);
            this.lblPurchaseCount_c.TabIndex = 45;
            this.lblPurchaseCount_c.Text = "Purchase Count";
            this.lblPurchaseCount_c.ThemeName = "ControlDefault";
            // 
            // lblPurchaseDate
            // 
            this.lblPurchaseDate.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPurchaseDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblPurchaseDate.Location = new System.Drawing.Point(305, 68);
            this.lblPurchaseDate.Name = "lblPurchaseDate";
            this.lblPurchaseDate.Size = new System.Drawing.Size(75, 21);
            this.lblPurchaseDate.TabIndex = 44;
            this.lblPurchaseDate.Text = "2018-01-01";
            this.lblPurchaseDate.ThemeName = "ControlDefault";
            // 
            // lblPurchaseDate_c
            // 
            this.lblPurchaseDate_c.AutoSize = false;
            this.lblPurchaseDate_c.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPurchaseDate_c.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblPurchaseDate_c.Location = new System.Drawing.Point(15, 68);
            this.lblPurchaseDate_c.Name = "lblPurchaseDate_c";
            this.lblPurchaseDate_c.Size = new System.Drawing.Size(270, 21);
            this.lblPurchaseDate_c.TabIndex = 43;
            this.lblPurchaseDate_c.Text = "Purchase Date";
            this.lblPurchaseDate_c.ThemeName = "ControlDefault";
            // 
            // lblProductType
            // 
            this.lblProductType.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProductType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblProductType.Location = new System.Drawing.Point(305, 66);
            this.lblProductType.Name = "lblProductType";
            this.lblProductType.Size = new System.Drawing.Size(56, 21);
            this.lblProductType.TabIndex = 42;
            this.lblProductType.Text = "Genuine";
            this.lblProductType.ThemeName = "ControlDefault";
            // 
            // lblProductType_c
            // 
            this.lblProductType_c.AutoSize = false;
            this.lblProductType_c.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProductType_c.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblProductType_c.Location = new System.Drawing.Point(15, 66);
            this.lblProductType_c.Name = "lblProductType_c";
            this.lblProductType_c.Size = new System.Drawing.Size(270, 21);
            this.lblProductType_c.TabIndex = 41;
            this.lblProductType_c.Text = "Product type";
            this.lblProductType_c.ThemeName = "ControlDefault";
            // 
            // lblExpireDate
            // 
            this.lblExpireDate.AutoSize = false;
            this.lblExpireDate.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpireDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblExpireDate.Location = new System.Drawing.Point(305, 93);
            this.lblExpireDate.Name = "lblExpireDate";
            this.lblExpireDate.Size = new System.Drawing.Size(469, 38);
            this.lblExpireDate.TabIndex = 40;
            this.lblExpireDate.Text = "0000-00-00";
            this.lblExpireDate.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblExpireDate.ThemeName = "ControlDefault";
            // 
            // lblExpireDate_c
            // 
            this.lblExpireDate_c.AutoSize = false;
            this.lblExpireDate_c.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpireDate_c.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblExpireDate_c.Location = new System.Drawing.Point(15, 93);
            this.lblExpireDate_c.Name = "lblExpireDate_c";
            this.lblExpireDate_c.Size = new System.Drawing.Size(270, 38);
            this.lblExpireDate_c.TabIndex = 39;
            this.lblExpireDate_c.Text = "Expired at";
            this.lblExpireDate_c.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblExpireDate_c.ThemeName = "ControlDefault";
            // 
            // lblLicensekey_c
            // 
            this.lblLicensekey_c.AutoSize = false;
            this.lblLicensekey_c.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLicensekey_c.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblLicensekey_c.Location = new System.Drawing.Point(15, 46);
            this.lblLicensekey_c.Name = "lblLicensekey_c";
            this.lblLicensekey_c.Size = new System.Drawing.Size(270, 21);
            this.lblLicensekey_c.TabIndex = 50;
            this.lblLicensekey_c.Text = "License key";
            this.lblLicensekey_c.ThemeName = "ControlDefault";
            // 
            // lblSerialNo_c
            // 
            this.lblSerialNo_c.AutoSize = false;
            this.lblSerialNo_c.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSerialNo_c.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblSerialNo_c.Location = new System.Drawing.Point(15, 39);
            this.lblSerialNo_c.Name = "lblSerialNo_c";
            this.lblSerialNo_c.Size = new System.Drawing.Size(270, 21);
            this.lblSerialNo_c.TabIndex = 37;
            this.lblSerialNo_c.Text = "Serial No";
            this.lblSerialNo_c.ThemeName = "ControlDefault";
            // 
            // txtLicenseKey
            // 
            this.txtLicenseKey.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLicenseKey.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLicenseKey.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtLicenseKey.Location = new System.Drawing.Point(305, 43);
            this.txtLicenseKey.Mask = "AAAAA-AAAAA";
            this.txtLicenseKey.MaskType = Telerik.WinControls.UI.MaskType.Standard;
            this.txtLicenseKey.Name = "txtLicenseKey";
            this.txtLicenseKey.Size = new System.Drawing.Size(99, 24);
            this.txtLicenseKey.TabIndex = 10;
            this.txtLicenseKey.TabStop = false;
            this.txtLicenseKey.Text = "_____-_____";
            this.txtLicenseKey.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.txtLicenseKey.ThemeName = "TelerikMetro";
            this.txtLicenseKey.UseGenericBorderPaint = true;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdCancel.Location = new System.Drawing.Point(675, 39);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(99, 32);
            this.cmdCancel.TabIndex = 12;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.ThemeName = "TelerikMetro";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = false;
            this.lblMessage.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblMessage.Location = new System.Drawing.Point(15, 3);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(755, 95);
            this.lblMessage.TabIndex = 57;
            this.lblMessage.Text = "If you have purchased a license key, please register it.";
            this.lblMessage.ThemeName = "ControlDefault";
            // 
            // panInfo
            // 
            this.panInfo.Controls.Add(this.lblMessage);
            this.panInfo.Location = new System.Drawing.Point(2, 1);
            this.panInfo.Name = "panInfo";
            this.panInfo.Size = new System.Drawing.Size(786, 101);
            this.panInfo.TabIndex = 58;
            // 
            // panAction
            // 
            this.panAction.Controls.Add(this.cmdCheckRemainder);
            this.panAction.Controls.Add(this.lblLicenseKeyInformation);
            this.panAction.Controls.Add(this.txtLicenseKey);
            this.panAction.Controls.Add(this.linkGetLicenseKey);
            this.panAction.Controls.Add(this.cmdCancel);
            this.panAction.Controls.Add(this.cmdOK);
            this.panAction.Controls.Add(this.lblLicensekey_c);
            this.panAction.Location = new System.Drawing.Point(2, 246);
            this.panAction.Name = "panAction";
            this.panAction.Size = new System.Drawing.Size(786, 140);
            this.panAction.TabIndex = 59;
            // 
            // cmdCheckRemainder
            // 
            this.cmdCheckRemainder.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdCheckRemainder.Location = new System.Drawing.Point(536, 39);
            this.cmdCheckRemainder.Name = "cmdCheckRemainder";
            this.cmdCheckRemainder.Size = new System.Drawing.Size(133, 32);
            this.cmdCheckRemainder.TabIndex = 11;
            this.cmdCheckRemainder.Text = "Usage Info";
            this.cmdCheckRemainder.ThemeName = "TelerikMetro";
            this.cmdCheckRemainder.Click += new System.EventHandler(this.cmdCheckRemainder_Click);
            // 
            // lblLicenseKeyInformation
            // 
            this.lblLicenseKeyInformation.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLicenseKeyInformation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblLicenseKeyInformation.Location = new System.Drawing.Point(15, 11);
            this.lblLicenseKeyInformation.Name = "lblLicenseKeyInformation";
            this.lblLicenseKeyInformation.Size = new System.Drawing.Size(131, 21);
            this.lblLicenseKeyInformation.TabIndex = 51;
            this.lblLicenseKeyInformation.Text = "License information";
            this.lblLicenseKeyInformation.ThemeName = "ControlDefault";
            // 
            // linkGetLicenseKey
            // 
            this.linkGetLicenseKey.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkGetLicenseKey.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkGetLicenseKey.ForeColor = System.Drawing.Color.Blue;
            this.linkGetLicenseKey.Location = new System.Drawing.Point(15, 73);
            this.linkGetLicenseKey.Name = "linkGetLicenseKey";
            this.linkGetLicenseKey.Size = new System.Drawing.Size(476, 21);
            this.linkGetLicenseKey.TabIndex = 60;
            this.linkGetLicenseKey.Text = "Forgottn license Key ? Click here to get your license key via pre registered email";
            this.linkGetLicenseKey.Click += new System.EventHandler(this.linkGetLicenseKey_Click);
            // 
            // lblLicenseKeyInformation_2
            // 
            this.lblLicenseKeyInformation_2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLicenseKeyInformation_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblLicenseKeyInformation_2.Location = new System.Drawing.Point(15, 11);
            this.lblLicenseKeyInformation_2.Name = "lblLicenseKeyInformation_2";
            this.lblLicenseKeyInformation_2.Size = new System.Drawing.Size(206, 21);
            this.lblLicenseKeyInformation_2.TabIndex = 55;
            this.lblLicenseKeyInformation_2.Text = "Latest used License information";
            this.lblLicenseKeyInformation_2.ThemeName = "ControlDefault";
            // 
            // txtLatestLicenseKey
            // 
            this.txtLatestLicenseKey.BackColor = System.Drawing.Color.Transparent;
            this.txtLatestLicenseKey.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLatestLicenseKey.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtLatestLicenseKey.Location = new System.Drawing.Point(305, 35);
            this.txtLatestLicenseKey.MaxLength = 64;
            this.txtLatestLicenseKey.Name = "txtLatestLicenseKey";
            this.txtLatestLicenseKey.ReadOnly = true;
            this.txtLatestLicenseKey.Size = new System.Drawing.Size(179, 26);
            this.txtLatestLicenseKey.TabIndex = 54;
            this.txtLatestLicenseKey.TabStop = false;
            this.txtLatestLicenseKey.ThemeName = "TelerikMetro";
            // 
            // lblLicensekey_c2
            // 
            this.lblLicensekey_c2.AutoSize = false;
            this.lblLicensekey_c2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLicensekey_c2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblLicensekey_c2.Location = new System.Drawing.Point(15, 38);
            this.lblLicensekey_c2.Name = "lblLicensekey_c2";
            this.lblLicensekey_c2.Size = new System.Drawing.Size(270, 21);
            this.lblLicensekey_c2.TabIndex = 53;
            this.lblLicensekey_c2.Text = "License key";
            this.lblLicensekey_c2.ThemeName = "ControlDefault";
            // 
            // panCurrent
            // 
            this.panCurrent.Controls.Add(this.txtSerialNo);
            this.panCurrent.Controls.Add(this.lblProductInformation);
            this.panCurrent.Controls.Add(this.lblSerialNo_c);
            this.panCurrent.Controls.Add(this.lblProductType_c);
            this.panCurrent.Controls.Add(this.lblProductType);
            this.panCurrent.Controls.Add(this.lblExpireDate_c);
            this.panCurrent.Controls.Add(this.lblExpireDate);
            this.panCurrent.Location = new System.Drawing.Point(2, 108);
            this.panCurrent.Name = "panCurrent";
            this.panCurrent.Size = new System.Drawing.Size(786, 132);
            this.panCurrent.TabIndex = 61;
            // 
            // txtSerialNo
            // 
            this.txtSerialNo.BackColor = System.Drawing.Color.Transparent;
            this.txtSerialNo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSerialNo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtSerialNo.Location = new System.Drawing.Point(305, 36);
            this.txtSerialNo.MaxLength = 64;
            this.txtSerialNo.Name = "txtSerialNo";
            this.txtSerialNo.ReadOnly = true;
            this.txtSerialNo.Size = new System.Drawing.Size(284, 26);
            this.txtSerialNo.TabIndex = 44;
            this.txtSerialNo.TabStop = false;
            this.txtSerialNo.ThemeName = "TelerikMetro";
            // 
            // lblProductInformation
            // 
            this.lblProductInformation.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProductInformation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblProductInformation.Location = new System.Drawing.Point(15, 12);
            this.lblProductInformation.Name = "lblProductInformation";
            this.lblProductInformation.Size = new System.Drawing.Size(136, 21);
            this.lblProductInformation.TabIndex = 43;
            this.lblProductInformation.Text = "Product information";
            this.lblProductInformation.ThemeName = "ControlDefault";
            // 
            // panLatest
            // 
            this.panLatest.Controls.Add(this.lblLicenseKeyInformation_2);
            this.panLatest.Controls.Add(this.txtLatestLicenseKey);
            this.panLatest.Controls.Add(this.lblPurchaseCount_c);
            this.panLatest.Controls.Add(this.lblLicensekey_c2);
            this.panLatest.Controls.Add(this.lblPurchaseCount);
            this.panLatest.Controls.Add(this.lblPurchaseDate);
            this.panLatest.Controls.Add(this.lblLinkDate_c);
            this.panLatest.Controls.Add(this.lblPurchaseDate_c);
            this.panLatest.Controls.Add(this.lblLinkDate);
            this.panLatest.Location = new System.Drawing.Point(2, 392);
            this.panLatest.Name = "panLatest";
            this.panLatest.Size = new System.Drawing.Size(786, 156);
            this.panLatest.TabIndex = 62;
            // 
            // frmLicenseResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 551);
            this.ControlBox = false;
            this.Controls.Add(this.panLatest);
            this.Controls.Add(this.panCurrent);
            this.Controls.Add(this.panAction);
            this.Controls.Add(this.panInfo);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "frmLicenseResult";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmLicenseResult";
            this.ThemeName = "TelerikMetro";
            this.Load += new System.EventHandler(this.frmLicenseResult_Load);
            this.Shown += new System.EventHandler(this.frmLicenseResult_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmLicenseResult_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.cmdOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLinkDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLinkDate_c)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPurchaseCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPurchaseCount_c)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPurchaseDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPurchaseDate_c)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblProductType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblProductType_c)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblExpireDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblExpireDate_c)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLicensekey_c)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSerialNo_c)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLicenseKey)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMessage)).EndInit();
            this.panInfo.ResumeLayout(false);
            this.panAction.ResumeLayout(false);
            this.panAction.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdCheckRemainder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLicenseKeyInformation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkGetLicenseKey)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLicenseKeyInformation_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLatestLicenseKey)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLicensekey_c2)).EndInit();
            this.panCurrent.ResumeLayout(false);
            this.panCurrent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSerialNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblProductInformation)).EndInit();
            this.panLatest.ResumeLayout(false);
            this.panLatest.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        private Telerik.WinControls.UI.RadButton cmdOK;
        private Telerik.WinControls.UI.RadLabel lblProductType;
        private Telerik.WinControls.UI.RadLabel lblProductType_c;
        private Telerik.WinControls.UI.RadLabel lblExpireDate;
        private Telerik.WinControls.UI.RadLabel lblExpireDate_c;
        private Telerik.WinControls.UI.RadLabel lblSerialNo_c;
        private Telerik.WinControls.UI.RadLabel lblLinkDate;
        private Telerik.WinControls.UI.RadLabel lblLinkDate_c;
        private Telerik.WinControls.UI.RadLabel lblPurchaseCount;
        private Telerik.WinControls.UI.RadLabel lblPurchaseCount_c;
        private Telerik.WinControls.UI.RadLabel lblPurchaseDate;
        private Telerik.WinControls.UI.RadLabel lblPurchaseDate_c;
        private Telerik.WinControls.UI.RadLabel lblLicensekey_c;
        private Telerik.WinControls.UI.RadMaskedEditBox txtLicenseKey;
        private Telerik.WinControls.UI.RadButton cmdCancel;
        private Telerik.WinControls.UI.RadLabel lblMessage;
        private System.Windows.Forms.Panel panInfo;
        private System.Windows.Forms.Panel panAction;
        private Telerik.WinControls.Themes.TelerikMetroTheme telerikMetroTheme1;
        private Telerik.WinControls.UI.RadLabel linkGetLicenseKey;
        private System.Windows.Forms.Panel panCurrent;
        private Telerik.WinControls.UI.RadLabel lblProductInformation;
        private Telerik.WinControls.UI.RadLabel lblLicenseKeyInformation;
        private Telerik.WinControls.UI.RadTextBox txtSerialNo;
        private Telerik.WinControls.UI.RadLabel lblLicenseKeyInformation_2;
        private Telerik.WinControls.UI.RadTextBox txtLatestLicenseKey;
        private Telerik.WinControls.UI.RadLabel lblLicensekey_c2;
        private System.Windows.Forms.Panel panLatest;
        private Telerik.WinControls.UI.RadButton cmdCheckRemainder;
    }
}
