namespace AudioCapture
{
    partial class Form1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.continueBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.contentPnl = new System.Windows.Forms.Panel();
            this.femaleRBtn = new System.Windows.Forms.RadioButton();
            this.maleRBtn = new System.Windows.Forms.RadioButton();
            this.yearsBox = new System.Windows.Forms.TextBox();
            this.yearsLbl = new System.Windows.Forms.Label();
            this.sample2Lbl = new System.Windows.Forms.Label();
            this.sample2Btn = new System.Windows.Forms.Button();
            this.sample1Lbl = new System.Windows.Forms.Label();
            this.sample1Btn = new System.Windows.Forms.Button();
            this.pb1 = new System.Windows.Forms.PictureBox();
            this.btnPnl = new System.Windows.Forms.Panel();
            this.verifyBtn = new System.Windows.Forms.Button();
            this.contentPnl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb1)).BeginInit();
            this.btnPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // continueBtn
            // 
            this.continueBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.continueBtn.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.continueBtn.Location = new System.Drawing.Point(504, 0);
            this.continueBtn.Name = "continueBtn";
            this.continueBtn.Size = new System.Drawing.Size(134, 32);
            this.continueBtn.TabIndex = 1;
            this.continueBtn.Text = "Continue ->";
            this.continueBtn.UseVisualStyleBackColor = true;
            this.continueBtn.Click += new System.EventHandler(this.continueBtn_Click);
            this.continueBtn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Continue_KeyDown);
            // 
            // previousBtn
            // 
            this.previousBtn.Enabled = false;
            this.previousBtn.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.previousBtn.Location = new System.Drawing.Point(157, 0);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(134, 32);
            this.previousBtn.TabIndex = 2;
            this.previousBtn.Text = "<- Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            this.previousBtn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Continue_KeyDown);
            // 
            // contentPnl
            // 
            this.contentPnl.Controls.Add(this.femaleRBtn);
            this.contentPnl.Controls.Add(this.maleRBtn);
            this.contentPnl.Controls.Add(this.yearsBox);
            this.contentPnl.Controls.Add(this.yearsLbl);
            this.contentPnl.Controls.Add(this.sample2Lbl);
            this.contentPnl.Controls.Add(this.sample2Btn);
            this.contentPnl.Controls.Add(this.sample1Lbl);
            this.contentPnl.Controls.Add(this.sample1Btn);
            this.contentPnl.Controls.Add(this.pb1);
            this.contentPnl.Dock = System.Windows.Forms.DockStyle.Top;
            this.contentPnl.Location = new System.Drawing.Point(0, 0);
            this.contentPnl.Name = "contentPnl";
            this.contentPnl.Size = new System.Drawing.Size(795, 599);
            this.contentPnl.TabIndex = 3;
            // 
            // femaleRBtn
            // 
            this.femaleRBtn.AutoSize = true;
            this.femaleRBtn.BackColor = System.Drawing.Color.White;
            this.femaleRBtn.Font = new System.Drawing.Font("Verdana", 14.25F);
            this.femaleRBtn.Location = new System.Drawing.Point(395, 327);
            this.femaleRBtn.Name = "femaleRBtn";
            this.femaleRBtn.Size = new System.Drawing.Size(96, 27);
            this.femaleRBtn.TabIndex = 9;
            this.femaleRBtn.Text = "Female";
            this.femaleRBtn.UseVisualStyleBackColor = false;
            this.femaleRBtn.Visible = false;
            this.femaleRBtn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.yearsBox_KeyDown);
            // 
            // maleRBtn
            // 
            this.maleRBtn.AutoSize = true;
            this.maleRBtn.BackColor = System.Drawing.Color.White;
            this.maleRBtn.Checked = true;
            this.maleRBtn.Font = new System.Drawing.Font("Verdana", 14.25F);
            this.maleRBtn.Location = new System.Drawing.Point(304, 327);
            this.maleRBtn.Name = "maleRBtn";
            this.maleRBtn.Size = new System.Drawing.Size(72, 27);
            this.maleRBtn.TabIndex = 8;
            this.maleRBtn.TabStop = true;
            this.maleRBtn.Text = "Male";
            this.maleRBtn.UseVisualStyleBackColor = false;
            this.maleRBtn.Visible = false;
            this.maleRBtn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.yearsBox_KeyDown);
            // 
            // yearsBox
            // 
            this.yearsBox.Font = new System.Drawing.Font("Verdana", 12F);
            this.yearsBox.Location = new System.Drawing.Point(431, 237);
            this.yearsBox.Name = "yearsBox";
            this.yearsBox.Size = new System.Drawing.Size(146, 27);
            this.yearsBox.TabIndex = 7;
            this.yearsBox.Visible = false;
            this.yearsBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.yearsBox_KeyDown);
            // 
            // yearsLbl
            // 
            this.yearsLbl.AutoSize = true;
            this.yearsLbl.BackColor = System.Drawing.Color.White;
            this.yearsLbl.Font = new System.Drawing.Font("Verdana", 14.25F);
            this.yearsLbl.Location = new System.Drawing.Point(217, 237);
            this.yearsLbl.Name = "yearsLbl";
            this.yearsLbl.Size = new System.Drawing.Size(208, 23);
            this.yearsLbl.TabIndex = 6;
            this.yearsLbl.Text = "Years of Experience:";
            this.yearsLbl.Visible = false;
            // 
            // sample2Lbl
            // 
            this.sample2Lbl.AutoSize = true;
            this.sample2Lbl.BackColor = System.Drawing.Color.White;
            this.sample2Lbl.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold);
            this.sample2Lbl.Location = new System.Drawing.Point(229, 493);
            this.sample2Lbl.Name = "sample2Lbl";
            this.sample2Lbl.Size = new System.Drawing.Size(164, 25);
            this.sample2Lbl.TabIndex = 5;
            this.sample2Lbl.Text = "Data Needed";
            this.sample2Lbl.Visible = false;
            // 
            // sample2Btn
            // 
            this.sample2Btn.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            this.sample2Btn.Location = new System.Drawing.Point(432, 493);
            this.sample2Btn.Name = "sample2Btn";
            this.sample2Btn.Size = new System.Drawing.Size(134, 32);
            this.sample2Btn.TabIndex = 4;
            this.sample2Btn.Text = "Sample";
            this.sample2Btn.UseVisualStyleBackColor = true;
            this.sample2Btn.Visible = false;
            this.sample2Btn.Click += new System.EventHandler(this.sample2Btn_Click);
            this.sample2Btn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Continue_KeyDown);
            // 
            // sample1Lbl
            // 
            this.sample1Lbl.AutoSize = true;
            this.sample1Lbl.BackColor = System.Drawing.Color.White;
            this.sample1Lbl.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold);
            this.sample1Lbl.Location = new System.Drawing.Point(229, 260);
            this.sample1Lbl.Name = "sample1Lbl";
            this.sample1Lbl.Size = new System.Drawing.Size(164, 25);
            this.sample1Lbl.TabIndex = 3;
            this.sample1Lbl.Text = "Data Needed";
            this.sample1Lbl.Visible = false;
            // 
            // sample1Btn
            // 
            this.sample1Btn.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            this.sample1Btn.Location = new System.Drawing.Point(432, 259);
            this.sample1Btn.Name = "sample1Btn";
            this.sample1Btn.Size = new System.Drawing.Size(134, 32);
            this.sample1Btn.TabIndex = 1;
            this.sample1Btn.Text = "Sample";
            this.sample1Btn.UseVisualStyleBackColor = true;
            this.sample1Btn.Visible = false;
            this.sample1Btn.Click += new System.EventHandler(this.sample1Btn_Click);
            this.sample1Btn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Continue_KeyDown);
            // 
            // pb1
            // 
            this.pb1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pb1.ErrorImage = null;
            this.pb1.Image = ((System.Drawing.Image)(resources.GetObject("pb1.Image")));
            this.pb1.Location = new System.Drawing.Point(0, 0);
            this.pb1.Name = "pb1";
            this.pb1.Size = new System.Drawing.Size(795, 599);
            this.pb1.TabIndex = 0;
            this.pb1.TabStop = false;
            // 
            // btnPnl
            // 
            this.btnPnl.Controls.Add(this.verifyBtn);
            this.btnPnl.Controls.Add(this.previousBtn);
            this.btnPnl.Controls.Add(this.continueBtn);
            this.btnPnl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnPnl.Location = new System.Drawing.Point(0, 605);
            this.btnPnl.Name = "btnPnl";
            this.btnPnl.Size = new System.Drawing.Size(795, 38);
            this.btnPnl.TabIndex = 4;
            // 
            // verifyBtn
            // 
            this.verifyBtn.Enabled = false;
            this.verifyBtn.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            this.verifyBtn.Location = new System.Drawing.Point(330, 0);
            this.verifyBtn.Name = "verifyBtn";
            this.verifyBtn.Size = new System.Drawing.Size(134, 32);
            this.verifyBtn.TabIndex = 3;
            this.verifyBtn.Text = "Verify Data";
            this.verifyBtn.UseVisualStyleBackColor = true;
            this.verifyBtn.Visible = false;
            this.verifyBtn.Click += new System.EventHandler(this.verifyBtn_Click);
            this.verifyBtn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Continue_KeyDown);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(795, 643);
            this.Controls.Add(this.btnPnl);
            this.Controls.Add(this.contentPnl);
            this.Name = "Form1";
            this.Text = "Audio Capture";
            this.contentPnl.ResumeLayout(false);
            this.contentPnl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb1)).EndInit();
            this.btnPnl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button continueBtn;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.Panel contentPnl;
        private System.Windows.Forms.Panel btnPnl;
        private System.Windows.Forms.PictureBox pb1;
        private System.Windows.Forms.Button sample1Btn;
        private System.Windows.Forms.Button verifyBtn;
        private System.Windows.Forms.Label sample1Lbl;
        private System.Windows.Forms.Label sample2Lbl;
        private System.Windows.Forms.Button sample2Btn;
        private System.Windows.Forms.Label yearsLbl;
        private System.Windows.Forms.TextBox yearsBox;
        private System.Windows.Forms.RadioButton femaleRBtn;
        private System.Windows.Forms.RadioButton maleRBtn;

    }
}
