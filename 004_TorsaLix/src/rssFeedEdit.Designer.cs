namespace TorsaLix {
	partial class rssFeedEdit {
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing ) {
			if ( disposing && ( components != null ) ) {
				components.Dispose( );
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent( ) {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( rssFeedEdit ) );
			this.mainPanel = new System.Windows.Forms.Panel( );
			this.label2 = new System.Windows.Forms.Label( );
			this.customGroupBox = new MPPAdmin.Components.CustomGroupBox( );
			this.label6 = new System.Windows.Forms.Label( );
			this.numLineClamp = new System.Windows.Forms.NumericUpDown( );
			this.label4 = new System.Windows.Forms.Label( );
			this.fixHeightCBox = new System.Windows.Forms.CheckBox( );
			this.cmdBackColor = new System.Windows.Forms.Button( );
			this.lblRssFeedBackColor = new System.Windows.Forms.Label( );
			this.cmdTextColor = new System.Windows.Forms.Button( );
			this.lblRssFeedTextColor = new System.Windows.Forms.Label( );
			this.label5 = new System.Windows.Forms.Label( );
			this.numRssFeedRefresh = new System.Windows.Forms.NumericUpDown( );
			this.lblRssFeedRefresh = new System.Windows.Forms.Label( );
			this.label3 = new System.Windows.Forms.Label( );
			this.numRssFeedSpeed = new System.Windows.Forms.NumericUpDown( );
			this.lblRssFeedSpeed = new System.Windows.Forms.Label( );
			this.numRssFeedLimit = new System.Windows.Forms.NumericUpDown( );
			this.lblRssFeedLimit = new System.Windows.Forms.Label( );
			this.label1 = new System.Windows.Forms.Label( );
			this.numRssFeedEffectSpeed = new System.Windows.Forms.NumericUpDown( );
			this.lblRssFeedEffectSpeed = new System.Windows.Forms.Label( );
			this.cmbRssFeedEffect = new System.Windows.Forms.ComboBox( );
			this.lblRssFeedEffect = new System.Windows.Forms.Label( );
			this.chkRssFeedDescription = new System.Windows.Forms.CheckBox( );
			this.lblRssFeedDescription = new System.Windows.Forms.Label( );
			this.chkRssFeedDate = new System.Windows.Forms.CheckBox( );
			this.lblRssFeedDate = new System.Windows.Forms.Label( );
			this.chkRssFeedImage = new System.Windows.Forms.CheckBox( );
			this.lblRssFeedImage = new System.Windows.Forms.Label( );
			this.txtRssFeedLink = new System.Windows.Forms.TextBox( );
			this.lblRssFeedLink = new System.Windows.Forms.Label( );
			this.CancBtn = new System.Windows.Forms.Button( );
			this.OkBtn = new System.Windows.Forms.Button( );
			this.logoBox = new System.Windows.Forms.PictureBox( );
			this.colorDialog = new System.Windows.Forms.ColorDialog( );
			this.mainPanel.SuspendLayout( );
			this.customGroupBox.SuspendLayout( );
			( (System.ComponentModel.ISupportInitialize)( this.numLineClamp ) ).BeginInit( );
			( (System.ComponentModel.ISupportInitialize)( this.numRssFeedRefresh ) ).BeginInit( );
			( (System.ComponentModel.ISupportInitialize)( this.numRssFeedSpeed ) ).BeginInit( );
			( (System.ComponentModel.ISupportInitialize)( this.numRssFeedLimit ) ).BeginInit( );
			( (System.ComponentModel.ISupportInitialize)( this.numRssFeedEffectSpeed ) ).BeginInit( );
			( (System.ComponentModel.ISupportInitialize)( this.logoBox ) ).BeginInit( );
			this.SuspendLayout( );
			// 
			// mainPanel
			// 
			resources.ApplyResources( this.mainPanel, "mainPanel" );
			this.mainPanel.Controls.Add( this.label2 );
			this.mainPanel.Controls.Add( this.customGroupBox );
			this.mainPanel.Controls.Add( this.CancBtn );
			this.mainPanel.Controls.Add( this.OkBtn );
			this.mainPanel.Controls.Add( this.logoBox );
			this.mainPanel.Name = "mainPanel";
			// 
			// label2
			// 
			resources.ApplyResources( this.label2, "label2" );
			this.label2.Name = "label2";
			// 
			// customGroupBox
			// 
			resources.ApplyResources( this.customGroupBox, "customGroupBox" );
			this.customGroupBox.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.customGroupBox.BorderColorLight = System.Drawing.SystemColors.ControlLightLight;
			this.customGroupBox.BorderRadius = 2;
			this.customGroupBox.Controls.Add( this.label6 );
			this.customGroupBox.Controls.Add( this.numLineClamp );
			this.customGroupBox.Controls.Add( this.label4 );
			this.customGroupBox.Controls.Add( this.fixHeightCBox );
			this.customGroupBox.Controls.Add( this.cmdBackColor );
			this.customGroupBox.Controls.Add( this.lblRssFeedBackColor );
			this.customGroupBox.Controls.Add( this.cmdTextColor );
			this.customGroupBox.Controls.Add( this.lblRssFeedTextColor );
			this.customGroupBox.Controls.Add( this.label5 );
			this.customGroupBox.Controls.Add( this.numRssFeedRefresh );
			this.customGroupBox.Controls.Add( this.lblRssFeedRefresh );
			this.customGroupBox.Controls.Add( this.label3 );
			this.customGroupBox.Controls.Add( this.numRssFeedSpeed );
			this.customGroupBox.Controls.Add( this.lblRssFeedSpeed );
			this.customGroupBox.Controls.Add( this.numRssFeedLimit );
			this.customGroupBox.Controls.Add( this.lblRssFeedLimit );
			this.customGroupBox.Controls.Add( this.label1 );
			this.customGroupBox.Controls.Add( this.numRssFeedEffectSpeed );
			this.customGroupBox.Controls.Add( this.lblRssFeedEffectSpeed );
			this.customGroupBox.Controls.Add( this.cmbRssFeedEffect );
			this.customGroupBox.Controls.Add( this.lblRssFeedEffect );
			this.customGroupBox.Controls.Add( this.chkRssFeedDescription );
			this.customGroupBox.Controls.Add( this.lblRssFeedDescription );
			this.customGroupBox.Controls.Add( this.chkRssFeedDate );
			this.customGroupBox.Controls.Add( this.lblRssFeedDate );
			this.customGroupBox.Controls.Add( this.chkRssFeedImage );
			this.customGroupBox.Controls.Add( this.lblRssFeedImage );
			this.customGroupBox.Controls.Add( this.txtRssFeedLink );
			this.customGroupBox.Controls.Add( this.lblRssFeedLink );
			this.customGroupBox.Name = "customGroupBox";
			this.customGroupBox.TabStop = false;
			// 
			// label6
			// 
			resources.ApplyResources( this.label6, "label6" );
			this.label6.Name = "label6";
			// 
			// numLineClamp
			// 
			resources.ApplyResources( this.numLineClamp, "numLineClamp" );
			this.numLineClamp.Maximum = new decimal( new int[] {
            30,
            0,
            0,
            0} );
			this.numLineClamp.Minimum = new decimal( new int[] {
            3,
            0,
            0,
            0} );
			this.numLineClamp.Name = "numLineClamp";
			this.numLineClamp.Value = new decimal( new int[] {
            10,
            0,
            0,
            0} );
			// 
			// label4
			// 
			resources.ApplyResources( this.label4, "label4" );
			this.label4.Image = global::TorsaLix.Properties.Resources.info_but;
			this.label4.Name = "label4";
			// 
			// fixHeightCBox
			// 
			resources.ApplyResources( this.fixHeightCBox, "fixHeightCBox" );
			this.fixHeightCBox.Name = "fixHeightCBox";
			this.fixHeightCBox.UseVisualStyleBackColor = true;
			this.fixHeightCBox.CheckedChanged += new System.EventHandler( this.fixHeightCBox_CheckedChanged );
			// 
			// cmdBackColor
			// 
			resources.ApplyResources( this.cmdBackColor, "cmdBackColor" );
			this.cmdBackColor.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 52 ) ) ) ), ( (int)( ( (byte)( 127 ) ) ) ), ( (int)( ( (byte)( 208 ) ) ) ) );
			this.cmdBackColor.Name = "cmdBackColor";
			this.cmdBackColor.UseVisualStyleBackColor = false;
			this.cmdBackColor.Click += new System.EventHandler( this.cmdBackColor_Click );
			// 
			// lblRssFeedBackColor
			// 
			resources.ApplyResources( this.lblRssFeedBackColor, "lblRssFeedBackColor" );
			this.lblRssFeedBackColor.Name = "lblRssFeedBackColor";
			// 
			// cmdTextColor
			// 
			resources.ApplyResources( this.cmdTextColor, "cmdTextColor" );
			this.cmdTextColor.BackColor = System.Drawing.Color.White;
			this.cmdTextColor.Name = "cmdTextColor";
			this.cmdTextColor.UseVisualStyleBackColor = false;
			this.cmdTextColor.Click += new System.EventHandler( this.cmdTextColor_Click );
			// 
			// lblRssFeedTextColor
			// 
			resources.ApplyResources( this.lblRssFeedTextColor, "lblRssFeedTextColor" );
			this.lblRssFeedTextColor.Name = "lblRssFeedTextColor";
			// 
			// label5
			// 
			resources.ApplyResources( this.label5, "label5" );
			this.label5.Name = "label5";
			// 
			// numRssFeedRefresh
			// 
			resources.ApplyResources( this.numRssFeedRefresh, "numRssFeedRefresh" );
			this.numRssFeedRefresh.Increment = new decimal( new int[] {
            60,
            0,
            0,
            0} );
			this.numRssFeedRefresh.Maximum = new decimal( new int[] {
            86400,
            0,
            0,
            0} );
			this.numRssFeedRefresh.Minimum = new decimal( new int[] {
            60,
            0,
            0,
            0} );
			this.numRssFeedRefresh.Name = "numRssFeedRefresh";
			this.numRssFeedRefresh.Value = new decimal( new int[] {
            60,
            0,
            0,
            0} );
			// 
			// lblRssFeedRefresh
			// 
			resources.ApplyResources( this.lblRssFeedRefresh, "lblRssFeedRefresh" );
			this.lblRssFeedRefresh.Name = "lblRssFeedRefresh";
			// 
			// label3
			// 
			resources.ApplyResources( this.label3, "label3" );
			this.label3.Name = "label3";
			// 
			// numRssFeedSpeed
			// 
			resources.ApplyResources( this.numRssFeedSpeed, "numRssFeedSpeed" );
			this.numRssFeedSpeed.Increment = new decimal( new int[] {
            100,
            0,
            0,
            0} );
			this.numRssFeedSpeed.Maximum = new decimal( new int[] {
            60000,
            0,
            0,
            0} );
			this.numRssFeedSpeed.Minimum = new decimal( new int[] {
            100,
            0,
            0,
            0} );
			this.numRssFeedSpeed.Name = "numRssFeedSpeed";
			this.numRssFeedSpeed.Value = new decimal( new int[] {
            1000,
            0,
            0,
            0} );
			// 
			// lblRssFeedSpeed
			// 
			resources.ApplyResources( this.lblRssFeedSpeed, "lblRssFeedSpeed" );
			this.lblRssFeedSpeed.Name = "lblRssFeedSpeed";
			// 
			// numRssFeedLimit
			// 
			resources.ApplyResources( this.numRssFeedLimit, "numRssFeedLimit" );
			this.numRssFeedLimit.Maximum = new decimal( new int[] {
            30,
            0,
            0,
            0} );
			this.numRssFeedLimit.Minimum = new decimal( new int[] {
            1,
            0,
            0,
            0} );
			this.numRssFeedLimit.Name = "numRssFeedLimit";
			this.numRssFeedLimit.Value = new decimal( new int[] {
            10,
            0,
            0,
            0} );
			// 
			// lblRssFeedLimit
			// 
			resources.ApplyResources( this.lblRssFeedLimit, "lblRssFeedLimit" );
			this.lblRssFeedLimit.Name = "lblRssFeedLimit";
			// 
			// label1
			// 
			resources.ApplyResources( this.label1, "label1" );
			this.label1.Name = "label1";
			// 
			// numRssFeedEffectSpeed
			// 
			resources.ApplyResources( this.numRssFeedEffectSpeed, "numRssFeedEffectSpeed" );
			this.numRssFeedEffectSpeed.Increment = new decimal( new int[] {
            100,
            0,
            0,
            0} );
			this.numRssFeedEffectSpeed.Maximum = new decimal( new int[] {
            5000,
            0,
            0,
            0} );
			this.numRssFeedEffectSpeed.Minimum = new decimal( new int[] {
            100,
            0,
            0,
            0} );
			this.numRssFeedEffectSpeed.Name = "numRssFeedEffectSpeed";
			this.numRssFeedEffectSpeed.Value = new decimal( new int[] {
            1000,
            0,
            0,
            0} );
			// 
			// lblRssFeedEffectSpeed
			// 
			resources.ApplyResources( this.lblRssFeedEffectSpeed, "lblRssFeedEffectSpeed" );
			this.lblRssFeedEffectSpeed.Name = "lblRssFeedEffectSpeed";
			// 
			// cmbRssFeedEffect
			// 
			resources.ApplyResources( this.cmbRssFeedEffect, "cmbRssFeedEffect" );
			this.cmbRssFeedEffect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRssFeedEffect.FormattingEnabled = true;
			this.cmbRssFeedEffect.Items.AddRange( new object[] {
            resources.GetString("cmbRssFeedEffect.Items"),
            resources.GetString("cmbRssFeedEffect.Items1"),
            resources.GetString("cmbRssFeedEffect.Items2"),
            resources.GetString("cmbRssFeedEffect.Items3")} );
			this.cmbRssFeedEffect.Name = "cmbRssFeedEffect";
			this.cmbRssFeedEffect.SelectedIndexChanged += new System.EventHandler( this.cmbRssFeedEffect_SelectedIndexChanged );
			// 
			// lblRssFeedEffect
			// 
			resources.ApplyResources( this.lblRssFeedEffect, "lblRssFeedEffect" );
			this.lblRssFeedEffect.Name = "lblRssFeedEffect";
			// 
			// chkRssFeedDescription
			// 
			resources.ApplyResources( this.chkRssFeedDescription, "chkRssFeedDescription" );
			this.chkRssFeedDescription.Name = "chkRssFeedDescription";
			this.chkRssFeedDescription.UseVisualStyleBackColor = true;
			// 
			// lblRssFeedDescription
			// 
			resources.ApplyResources( this.lblRssFeedDescription, "lblRssFeedDescription" );
			this.lblRssFeedDescription.Name = "lblRssFeedDescription";
			// 
			// chkRssFeedDate
			// 
			resources.ApplyResources( this.chkRssFeedDate, "chkRssFeedDate" );
			this.chkRssFeedDate.Name = "chkRssFeedDate";
			this.chkRssFeedDate.UseVisualStyleBackColor = true;
			// 
			// lblRssFeedDate
			// 
			resources.ApplyResources( this.lblRssFeedDate, "lblRssFeedDate" );
			this.lblRssFeedDate.Name = "lblRssFeedDate";
			// 
			// chkRssFeedImage
			// 
			resources.ApplyResources( this.chkRssFeedImage, "chkRssFeedImage" );
			this.chkRssFeedImage.Name = "chkRssFeedImage";
			this.chkRssFeedImage.UseVisualStyleBackColor = true;
			// 
			// lblRssFeedImage
			// 
			resources.ApplyResources( this.lblRssFeedImage, "lblRssFeedImage" );
			this.lblRssFeedImage.Name = "lblRssFeedImage";
			// 
			// txtRssFeedLink
			// 
			resources.ApplyResources( this.txtRssFeedLink, "txtRssFeedLink" );
			this.txtRssFeedLink.Name = "txtRssFeedLink";
			this.txtRssFeedLink.Click += new System.EventHandler( this.txtRssFeedLink_Click );
			this.txtRssFeedLink.Enter += new System.EventHandler( this.txtRssFeedLink_Enter );
			this.txtRssFeedLink.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtRssFeedLink_KeyPress );
			this.txtRssFeedLink.Leave += new System.EventHandler( this.txtRssFeedLink_Leave );
			// 
			// lblRssFeedLink
			// 
			resources.ApplyResources( this.lblRssFeedLink, "lblRssFeedLink" );
			this.lblRssFeedLink.Name = "lblRssFeedLink";
			// 
			// CancBtn
			// 
			resources.ApplyResources( this.CancBtn, "CancBtn" );
			this.CancBtn.Name = "CancBtn";
			this.CancBtn.UseVisualStyleBackColor = true;
			this.CancBtn.Click += new System.EventHandler( this.CancBtnClick );
			// 
			// OkBtn
			// 
			resources.ApplyResources( this.OkBtn, "OkBtn" );
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.UseVisualStyleBackColor = true;
			this.OkBtn.Click += new System.EventHandler( this.OkBtnClick );
			// 
			// logoBox
			// 
			resources.ApplyResources( this.logoBox, "logoBox" );
			this.logoBox.Image = global::TorsaLix.Properties.Resources.widget_settings;
			this.logoBox.Name = "logoBox";
			this.logoBox.TabStop = false;
			// 
			// rssFeedEdit
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.mainPanel );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "rssFeedEdit";
			this.mainPanel.ResumeLayout( false );
			this.mainPanel.PerformLayout( );
			this.customGroupBox.ResumeLayout( false );
			this.customGroupBox.PerformLayout( );
			( (System.ComponentModel.ISupportInitialize)( this.numLineClamp ) ).EndInit( );
			( (System.ComponentModel.ISupportInitialize)( this.numRssFeedRefresh ) ).EndInit( );
			( (System.ComponentModel.ISupportInitialize)( this.numRssFeedSpeed ) ).EndInit( );
			( (System.ComponentModel.ISupportInitialize)( this.numRssFeedLimit ) ).EndInit( );
			( (System.ComponentModel.ISupportInitialize)( this.numRssFeedEffectSpeed ) ).EndInit( );
			( (System.ComponentModel.ISupportInitialize)( this.logoBox ) ).EndInit( );
			this.ResumeLayout( false );

		}

		private System.Windows.Forms.Panel mainPanel;
		private System.Windows.Forms.PictureBox logoBox;
		private System.Windows.Forms.Button OkBtn;
		private System.Windows.Forms.Button CancBtn;
		private MPPAdmin.Components.CustomGroupBox customGroupBox;
		private System.Windows.Forms.Label lblRssFeedLink;
		private System.Windows.Forms.TextBox txtRssFeedLink;
		private System.Windows.Forms.Label lblRssFeedImage;
		private System.Windows.Forms.CheckBox chkRssFeedImage;
		private System.Windows.Forms.CheckBox chkRssFeedDate;
		private System.Windows.Forms.Label lblRssFeedDate;
		private System.Windows.Forms.CheckBox chkRssFeedDescription;
		private System.Windows.Forms.Label lblRssFeedDescription;
		private System.Windows.Forms.Label lblRssFeedEffect;
		private System.Windows.Forms.ComboBox cmbRssFeedEffect;
		private System.Windows.Forms.Label lblRssFeedEffectSpeed;
		private System.Windows.Forms.NumericUpDown numRssFeedEffectSpeed;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numRssFeedLimit;
		private System.Windows.Forms.Label lblRssFeedLimit;
		private System.Windows.Forms.Label lblRssFeedRefresh;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numRssFeedSpeed;
		private System.Windows.Forms.Label lblRssFeedSpeed;
		private System.Windows.Forms.NumericUpDown numRssFeedRefresh;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button cmdTextColor;
		private System.Windows.Forms.Label lblRssFeedTextColor;
		private System.Windows.Forms.Label lblRssFeedBackColor;
		private System.Windows.Forms.Button cmdBackColor;
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.NumericUpDown numLineClamp;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox fixHeightCBox;

		#endregion
	}
}
