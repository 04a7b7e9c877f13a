namespace PkgBuilder
{
    public partial class DDFSelectorForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Configurations = new System.Windows.Forms.ListBox();
            this.accept         = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Configurations
            // 
            this.Configurations.Anchor      = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Configurations.FormattingEnabled = true;
            this.Configurations.Location          = new System.Drawing.Point(12, 12);
            this.Configurations.Name              = "Configurations";
            this.Configurations.Size              = new System.Drawing.Size(207, 121);
            this.Configurations.TabIndex          = 0;
            this.Configurations.SelectedIndexChanged += new System.EventHandler(this.Configurations_SelectedIndexChanged);
            // 
            // accept
            // 
            this.accept.Anchor   = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.accept.Enabled  = false;
            this.accept.Location = new System.Drawing.Point(144, 143);
            this.accept.Name     = "accept";
            this.accept.Size     = new System.Drawing.Size(75, 23);
            this.accept.TabIndex = 1;
            this.accept.Text = "&Accept";
            this.accept.UseVisualStyleBackColor = true;
            this.accept.Click += new System.EventHandler(this.accept_Click);
            // 
            // DDFSelectorForm
            // 
            this.AcceptButton = this.accept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(231, 178);
            this.Controls.Add(this.accept);
            this.Controls.Add(this.Configurations);
            this.Name = "DDFSelectorForm";
            this.Text = "Select Configuration";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button accept;
        public System.Windows.Forms.ListBox Configurations;
    }
}
