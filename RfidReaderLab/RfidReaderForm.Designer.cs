namespace RfidReaderLab
{
    partial class RfidReaderForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnStopScan = new System.Windows.Forms.Button();
            this.btnStartScan = new System.Windows.Forms.Button();
            this.RfidTagList = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnWriteTags = new System.Windows.Forms.Button();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtTag = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtKeypressInput = new System.Windows.Forms.TextBox();
            this.btnUnregister = new System.Windows.Forms.Button();
            this.btnRegister = new System.Windows.Forms.Button();
            this.rdbKeypress = new System.Windows.Forms.RadioButton();
            this.rdbCallbackNodata = new System.Windows.Forms.RadioButton();
            this.rdbCallback = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnStopScan
            // 
            this.btnStopScan.Enabled = false;
            this.btnStopScan.Location = new System.Drawing.Point(146, 123);
            this.btnStopScan.Name = "btnStopScan";
            this.btnStopScan.Size = new System.Drawing.Size(114, 31);
            this.btnStopScan.TabIndex = 28;
            this.btnStopScan.Text = "Stop Scan/Release";
            this.btnStopScan.UseVisualStyleBackColor = true;
            this.btnStopScan.Click += new System.EventHandler(this.btnStopScan_Click);
            // 
            // btnStartScan
            // 
            this.btnStartScan.Location = new System.Drawing.Point(15, 123);
            this.btnStartScan.Name = "btnStartScan";
            this.btnStartScan.Size = new System.Drawing.Size(114, 31);
            this.btnStartScan.TabIndex = 27;
            this.btnStartScan.Text = "Start Scan";
            this.btnStartScan.UseVisualStyleBackColor = true;
            this.btnStartScan.Click += new System.EventHandler(this.btnStartScan_Click);
            // 
            // RfidTagList
            // 
            this.RfidTagList.FormattingEnabled = true;
            this.RfidTagList.Location = new System.Drawing.Point(76, 9);
            this.RfidTagList.Name = "RfidTagList";
            this.RfidTagList.Size = new System.Drawing.Size(157, 21);
            this.RfidTagList.TabIndex = 6;
            this.RfidTagList.SelectedIndexChanged += new System.EventHandler(this.RfidTagList_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 23);
            this.label3.TabIndex = 31;
            this.label3.Text = "Rfid Tags";
            // 
            // btnWriteTags
            // 
            this.btnWriteTags.Enabled = false;
            this.btnWriteTags.Location = new System.Drawing.Point(5, 50);
            this.btnWriteTags.Name = "btnWriteTags";
            this.btnWriteTags.Size = new System.Drawing.Size(114, 31);
            this.btnWriteTags.TabIndex = 32;
            this.btnWriteTags.Text = "Write Tags";
            this.btnWriteTags.UseVisualStyleBackColor = true;
            this.btnWriteTags.Click += new System.EventHandler(this.btnWriteTags_Click);
            // 
            // txtInput
            // 
            this.txtInput.Location = new System.Drawing.Point(6, 19);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(266, 20);
            this.txtInput.TabIndex = 33;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtInput);
            this.groupBox1.Controls.Add(this.btnWriteTags);
            this.groupBox1.Location = new System.Drawing.Point(15, 226);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(287, 93);
            this.groupBox1.TabIndex = 34;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "write tags";
            // 
            // txtTag
            // 
            this.txtTag.Location = new System.Drawing.Point(15, 19);
            this.txtTag.Multiline = true;
            this.txtTag.Name = "txtTag";
            this.txtTag.Size = new System.Drawing.Size(257, 86);
            this.txtTag.TabIndex = 34;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtTag);
            this.groupBox2.Controls.Add(this.btnStartScan);
            this.groupBox2.Controls.Add(this.btnStopScan);
            this.groupBox2.Location = new System.Drawing.Point(15, 37);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(287, 173);
            this.groupBox2.TabIndex = 35;
            this.groupBox2.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtKeypressInput);
            this.groupBox4.Controls.Add(this.btnUnregister);
            this.groupBox4.Controls.Add(this.btnRegister);
            this.groupBox4.Controls.Add(this.rdbKeypress);
            this.groupBox4.Controls.Add(this.rdbCallbackNodata);
            this.groupBox4.Controls.Add(this.rdbCallback);
            this.groupBox4.Location = new System.Drawing.Point(320, 46);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(219, 118);
            this.groupBox4.TabIndex = 48;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Callback/Callback without data/KeyPress";
            // 
            // txtKeypressInput
            // 
            this.txtKeypressInput.Location = new System.Drawing.Point(7, 92);
            this.txtKeypressInput.Name = "txtKeypressInput";
            this.txtKeypressInput.Size = new System.Drawing.Size(195, 20);
            this.txtKeypressInput.TabIndex = 45;
            // 
            // btnUnregister
            // 
            this.btnUnregister.Location = new System.Drawing.Point(116, 49);
            this.btnUnregister.Name = "btnUnregister";
            this.btnUnregister.Size = new System.Drawing.Size(86, 31);
            this.btnUnregister.TabIndex = 44;
            this.btnUnregister.Text = "Unregister";
            this.btnUnregister.UseVisualStyleBackColor = true;
            this.btnUnregister.Click += new System.EventHandler(this.btnUnregister_Click);
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new System.Drawing.Point(116, 16);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(86, 31);
            this.btnRegister.TabIndex = 43;
            this.btnRegister.Text = "Register";
            this.btnRegister.UseVisualStyleBackColor = true;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // rdbKeypress
            // 
            this.rdbKeypress.Location = new System.Drawing.Point(7, 62);
            this.rdbKeypress.Name = "rdbKeypress";
            this.rdbKeypress.Size = new System.Drawing.Size(103, 24);
            this.rdbKeypress.TabIndex = 13;
            this.rdbKeypress.TabStop = true;
            this.rdbKeypress.Text = "Keypress";
            this.rdbKeypress.UseVisualStyleBackColor = true;
            this.rdbKeypress.CheckedChanged += new System.EventHandler(this.rdbKeypress_CheckedChanged);
            // 
            // rdbCallbackNodata
            // 
            this.rdbCallbackNodata.Location = new System.Drawing.Point(7, 41);
            this.rdbCallbackNodata.Name = "rdbCallbackNodata";
            this.rdbCallbackNodata.Size = new System.Drawing.Size(117, 24);
            this.rdbCallbackNodata.TabIndex = 12;
            this.rdbCallbackNodata.TabStop = true;
            this.rdbCallbackNodata.Text = "Callback no data";
            this.rdbCallbackNodata.UseVisualStyleBackColor = true;
            // 
            // rdbCallback
            // 
            this.rdbCallback.Location = new System.Drawing.Point(7, 19);
            this.rdbCallback.Name = "rdbCallback";
            this.rdbCallback.Size = new System.Drawing.Size(103, 24);
            this.rdbCallback.TabIndex = 11;
            this.rdbCallback.TabStop = true;
            this.rdbCallback.Text = "Callback";
            this.rdbCallback.UseVisualStyleBackColor = true;
            // 
            // RfidReaderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(567, 338);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.RfidTagList);
            this.Name = "RfidReaderForm";
            this.Text = "RfidReaderForm";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnStopScan;
        private System.Windows.Forms.Button btnStartScan;
        private System.Windows.Forms.ComboBox RfidTagList;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnWriteTags;
        private System.Windows.Forms.TextBox txtInput;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtTag;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnUnregister;
        private System.Windows.Forms.Button btnRegister;
        private System.Windows.Forms.RadioButton rdbKeypress;
        private System.Windows.Forms.RadioButton rdbCallbackNodata;
        private System.Windows.Forms.RadioButton rdbCallback;
        private System.Windows.Forms.TextBox txtKeypressInput;
    }
}
