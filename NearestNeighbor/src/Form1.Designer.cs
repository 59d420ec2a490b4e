namespace Nearest_Neighbor
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button browseBtn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox attrListBox;
        private System.Windows.Forms.ListBox classListBox;
        private System.Windows.Forms.TextBox fileNameBox;
        private System.Windows.Forms.Label Attributes;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button calcBtn;
        private System.Windows.Forms.TextBox kBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RichTextBox resultBox;
        private System.Windows.Forms.Button loadBtn;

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
            this.browseBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.attrListBox = new System.Windows.Forms.ListBox();
            this.classListBox = new System.Windows.Forms.ListBox();
            this.fileNameBox = new System.Windows.Forms.TextBox();
            this.Attributes = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.calcBtn = new System.Windows.Forms.Button();
            this.kBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.resultBox = new System.Windows.Forms.RichTextBox();
            this.loadBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // browseBtn
            // 
            this.browseBtn.Location = new System.Drawing.Point(276, 25);
            this.browseBtn.Name = "browseBtn";
            this.browseBtn.Size = new System.Drawing.Size(117, 23);
            this.browseBtn.TabIndex = 0;
            this.browseBtn.Text = "Browse...";
            this.browseBtn.UseVisualStyleBackColor = true;
            this.browseBtn.Click += new System.EventHandler(this.browseBtn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Browse to .knn file";
            // 
            // attrListBox
            // 
            this.attrListBox.FormattingEnabled = true;
            this.attrListBox.Location = new System.Drawing.Point(12, 77);
            this.attrListBox.Name = "attrListBox";
            this.attrListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.attrListBox.Size = new System.Drawing.Size(94, 264);
            this.attrListBox.TabIndex = 2;
            // 
            // classListBox
            // 
            this.classListBox.FormattingEnabled = true;
            this.classListBox.Location = new System.Drawing.Point(112, 77);
            this.classListBox.Name = "classListBox";
            this.classListBox.Size = new System.Drawing.Size(94, 264);
            this.classListBox.TabIndex = 3;
            // 
            // fileNameBox
            // 
            this.fileNameBox.Location = new System.Drawing.Point(15, 25);
            this.fileNameBox.Name = "fileNameBox";
            this.fileNameBox.Size = new System.Drawing.Size(255, 20);
            this.fileNameBox.TabIndex = 4;
            // 
            // Attributes
            // 
            this.Attributes.AutoSize = true;
            this.Attributes.Location = new System.Drawing.Point(12, 61);
            this.Attributes.Name = "Attributes";
            this.Attributes.Size = new System.Drawing.Size(51, 13);
            this.Attributes.TabIndex = 5;
            this.Attributes.Text = "Attributes";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(109, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Class Label";
            // 
            // calcBtn
            // 
            this.calcBtn.Location = new System.Drawing.Point(399, 77);
            this.calcBtn.Name = "calcBtn";
            this.calcBtn.Size = new System.Drawing.Size(117, 23);
            this.calcBtn.TabIndex = 7;
            this.calcBtn.Text = "Calculate";
            this.calcBtn.UseVisualStyleBackColor = true;
            this.calcBtn.Click += new System.EventHandler(this.calcBtn_Click);
            // 
            // kBox
            // 
            this.kBox.Location = new System.Drawing.Point(212, 79);
            this.kBox.Name = "kBox";
            this.kBox.Size = new System.Drawing.Size(181, 20);
            this.kBox.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(212, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(151, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "K (should be odd to break ties)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(212, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Results";
            // 
            // resultBox
            // 
            this.resultBox.Location = new System.Drawing.Point(212, 118);
            this.resultBox.Name = "resultBox";
            this.resultBox.Size = new System.Drawing.Size(304, 223);
            this.resultBox.TabIndex = 11;
            this.resultBox.Text = "";
            this.resultBox.WordWrap = false;
            // 
            // loadBtn
            // 
            this.loadBtn.Location = new System.Drawing.Point(399, 25);
            this.loadBtn.Name = "loadBtn";
            this.loadBtn.Size = new System.Drawing.Size(117, 23);
            this.loadBtn.TabIndex = 12;
            this.loadBtn.Text = "Load File";
            this.loadBtn.UseVisualStyleBackColor = true;
            this.loadBtn.Click += new System.EventHandler(this.loadBtn_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(528, 352);
            this.Controls.Add(this.loadBtn);
            this.Controls.Add(this.resultBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.kBox);
            this.Controls.Add(this.calcBtn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Attributes);
            this.Controls.Add(this.fileNameBox);
            this.Controls.Add(this.classListBox);
            this.Controls.Add(this.attrListBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.browseBtn);
            this.Name = "Form1";
            this.Text = "K-Nearest Neighbor";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
