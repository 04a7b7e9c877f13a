namespace PkgBuilder {
	public partial class MainForm
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
		    this.label1 = new System.Windows.Forms.Label();
		    this.gNumber = new System.Windows.Forms.TextBox();
		    this.browseGNumber = new System.Windows.Forms.Button();
		    this.label2 = new System.Windows.Forms.Label();
		    this.destFolder = new System.Windows.Forms.TextBox();
		    this.browseDestFolder = new System.Windows.Forms.Button();
		    this.configurePkg = new System.Windows.Forms.Button();
		    this.buttonOK = new System.Windows.Forms.Button();
		    this.buttonCancel = new System.Windows.Forms.Button();
		    this.includeConfigurationOnly = new System.Windows.Forms.CheckBox();
		    this.configureBarcodes = new System.Windows.Forms.Button();
		    this.SuspendLayout();
		    // 
		    // label1
		    // 
		    this.label1.AutoSize = true;
		    this.label1.Location = new System.Drawing.Point(9, 9);
		    this.label1.Name = "label1";
		    this.label1.Size = new System.Drawing.Size(97, 13);
		    this.label1.TabIndex = 0;
		    this.label1.Text = "Specify G-Number:";
		    // 
		    // gNumber
		    // 
		    this.gNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
		                | System.Windows.Forms.AnchorStyles.Right)));
		    this.gNumber.Location = new System.Drawing.Point(12, 25);
		    this.gNumber.Name = "gNumber";
		    this.gNumber.Size = new System.Drawing.Size(446, 21);
		    this.gNumber.TabIndex = 1;
		    // 
		    // browseGNumber
		    // 
		    this.browseGNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		    this.browseGNumber.Location = new System.Drawing.Point(464, 23);
		    this.browseGNumber.Name = "browseGNumber";
		    this.browseGNumber.Size = new System.Drawing.Size(75, 23);
		    this.browseGNumber.TabIndex = 2;
		    this.browseGNumber.Text = "Browse...";
		    this.browseGNumber.UseVisualStyleBackColor = true;
		    this.browseGNumber.Click += new System.EventHandler(this.browseGNumber_Click);
		    // 
		    // label2
		    // 
		    this.label2.AutoSize = true;
		    this.label2.Location = new System.Drawing.Point(9, 58);
		    this.label2.Name = "label2";
		    this.label2.Size = new System.Drawing.Size(136, 13);
		    this.label2.TabIndex = 3;
		    this.label2.Text = "Specify Destination Folder:";
		    // 
		    // destFolder
		    // 
		    this.destFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
		                | System.Windows.Forms.AnchorStyles.Right)));
		    this.destFolder.Location = new System.Drawing.Point(12, 74);
		    this.destFolder.Name = "destFolder";
		    this.destFolder.Size = new System.Drawing.Size(446, 21);
		    this.destFolder.TabIndex = 4;
		    // 
		    // browseDestFolder
		    // 
		    this.browseDestFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		    this.browseDestFolder.Location = new System.Drawing.Point(464, 72);
		    this.browseDestFolder.Name = "browseDestFolder";
		    this.browseDestFolder.Size = new System.Drawing.Size(75, 23);
		    this.browseDestFolder.TabIndex = 5;
		    this.browseDestFolder.Text = "Browse...";
		    this.browseDestFolder.UseVisualStyleBackColor = true;
		    this.browseDestFolder.Click += new System.EventHandler(this.browseDestFolder_Click);
		    // 
		    // configurePkg
		    // 
		    this.configurePkg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		    this.configurePkg.AutoSize = true;
		    this.configurePkg.Location = new System.Drawing.Point(12, 138);
		    this.configurePkg.Name = "configurePkg";
		    this.configurePkg.Size = new System.Drawing.Size(123, 23);
		    this.configurePkg.TabIndex = 6;
		    this.configurePkg.Text = "Configure Package...";
		    this.configurePkg.UseVisualStyleBackColor = true;
		    this.configurePkg.Click += new System.EventHandler(this.configurePkg_Click);
		    // 
		    // buttonOK
		    // 
		    this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		    this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		    this.buttonOK.Location = new System.Drawing.Point(464, 138);
		    this.buttonOK.Name = "buttonOK";
		    this.buttonOK.Size = new System.Drawing.Size(75, 23);
		    this.buttonOK.TabIndex = 7;
		    this.buttonOK.Text = "OK";
		    this.buttonOK.UseVisualStyleBackColor = true;
		    this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
		    // 
		    // buttonCancel
		    // 
		    this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		    this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		    this.buttonCancel.Location = new System.Drawing.Point(383, 138);
		    this.buttonCancel.Name = "buttonCancel";
		    this.buttonCancel.Size = new System.Drawing.Size(75, 23);
		    this.buttonCancel.TabIndex = 8;
		    this.buttonCancel.Text = "Cancel";
		    this.buttonCancel.UseVisualStyleBackColor = true;
		    this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
		    // 
		    // includeConfigurationOnly
		    // 
		    this.includeConfigurationOnly.AutoSize = true;
		    this.includeConfigurationOnly.Location = new System.Drawing.Point(170, 142);
		    this.includeConfigurationOnly.Name = "includeConfigurationOnly";
		    this.includeConfigurationOnly.Size = new System.Drawing.Size(154, 17);
		    this.includeConfigurationOnly.TabIndex = 9;
		    this.includeConfigurationOnly.Text = "Include Configuration Only";
		    this.includeConfigurationOnly.UseVisualStyleBackColor = true;
		    // 
		    // configureBarcodes
		    // 
		    this.configureBarcodes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		    this.configureBarcodes.AutoSize = true;
		    this.configureBarcodes.Location = new System.Drawing.Point(12, 109);
		    this.configureBarcodes.Name = "configureBarcodes";
		    this.configureBarcodes.Size = new System.Drawing.Size(123, 23);
		    this.configureBarcodes.TabIndex = 6;
		    this.configureBarcodes.Text = "Configure Barcodes...";
		    this.configureBarcodes.UseVisualStyleBackColor = true;
		    this.configureBarcodes.Click += new System.EventHandler(this.configureBarcodes_Click);
		    // 
		    // MainForm
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.ClientSize = new System.Drawing.Size(551, 173);
		    this.Controls.Add(this.includeConfigurationOnly);
		    this.Controls.Add(this.buttonCancel);
		    this.Controls.Add(this.buttonOK);
		    this.Controls.Add(this.configureBarcodes);
		    this.Controls.Add(this.configurePkg);
		    this.Controls.Add(this.browseDestFolder);
		    this.Controls.Add(this.destFolder);
		    this.Controls.Add(this.label2);
		    this.Controls.Add(this.browseGNumber);
		    this.Controls.Add(this.gNumber);
		    this.Controls.Add(this.label1);
		    this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		    this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		    this.MaximizeBox = false;
		    this.MinimumSize = new System.Drawing.Size(557, 195);
		    this.Name = "MainForm";
		    this.Text = "TELDEVO eXpress Config";
		    this.ResumeLayout(false);
		    this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox gNumber;
		private System.Windows.Forms.Button browseGNumber;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox destFolder;
		private System.Windows.Forms.Button browseDestFolder;
		private System.Windows.Forms.Button configurePkg;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.CheckBox includeConfigurationOnly;
		private System.Windows.Forms.Button configureBarcodes;
	}
}
