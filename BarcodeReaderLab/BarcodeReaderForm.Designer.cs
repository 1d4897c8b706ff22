using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Intel.Healthcare;
using Intel.Healthcare.Device;

namespace BarcodeReaderLab
{
    partial class BarcodeReaderForm: System.Windows.Forms.Form
    {
        private BarcodeReader bcReader;
        private Buttons btn;
        private EventHandler<EventArgs> bcHandler;
        private EventHandler<BarcodeEventArgs> mBarcodeScannedHand;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView lvBarcodeTypes;
        private System.Windows.Forms.CheckedListBox typesListCheckBox;
        private System.Windows.Forms.Button btnPopulate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblMinMax;
        private System.Windows.Forms.TrackBar trkbarMax;
        private System.Windows.Forms.TrackBar trkbarMin;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;

        #region Windows Form Designer generated code
        private System.Windows.Forms.Button btnUsing;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnUsingClr;
        private System.Windows.Forms.Button btnStartScan;
        private System.Windows.Forms.Button btnStopScan;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox txtInput;
        private System.Windows.Forms.RadioButton rdbKeypress;
        private System.Windows.Forms.RadioButton rdbCallbackNodata;
        private System.Windows.Forms.RadioButton rdbCallback;
        private System.Windows.Forms.Button btnUnregister;
        private System.Windows.Forms.Button btnRegister;
        #endregion


        #region InitializeComponent

        /// <summary>
        /// InitializeComponent: This is the main function to initialize all the componet on the form
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lvBarcodeTypes = new System.Windows.Forms.ListView();
            this.typesListCheckBox = new System.Windows.Forms.CheckedListBox();
            this.btnPopulate = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblMinMax = new System.Windows.Forms.Label();
            this.trkbarMax = new System.Windows.Forms.TrackBar();
            this.trkbarMin = new System.Windows.Forms.TrackBar();
            this.btnClear = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnUsing = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnUsingClr = new System.Windows.Forms.Button();
            this.btnStartScan = new System.Windows.Forms.Button();
            this.btnStopScan = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnUnregister = new System.Windows.Forms.Button();
            this.btnRegister = new System.Windows.Forms.Button();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.rdbKeypress = new System.Windows.Forms.RadioButton();
            this.rdbCallbackNodata = new System.Windows.Forms.RadioButton();
            this.rdbCallback = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkbarMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkbarMin)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvBarcodeTypes
            // 
            this.lvBarcodeTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvBarcodeTypes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvBarcodeTypes.Location = new System.Drawing.Point(174, 234);
            this.lvBarcodeTypes.Name = "lvBarcodeTypes";
            this.lvBarcodeTypes.Size = new System.Drawing.Size(531, 199);
            this.lvBarcodeTypes.TabIndex = 26;
            this.lvBarcodeTypes.UseCompatibleStateImageBehavior = false;
            this.lvBarcodeTypes.View = System.Windows.Forms.View.Details;
            // 
            // typesListCheckBox
            // 
            this.typesListCheckBox.FormattingEnabled = true;
            this.typesListCheckBox.Location = new System.Drawing.Point(12, 234);
            this.typesListCheckBox.Name = "typesListCheckBox";
            this.typesListCheckBox.Size = new System.Drawing.Size(141, 199);
            this.typesListCheckBox.TabIndex = 27;
            this.typesListCheckBox.SelectedIndexChanged += new System.EventHandler(this.typesListCheckBox_SelectedIndexChanged);
            // 
            // btnPopulate
            // 
            this.btnPopulate.Location = new System.Drawing.Point(12, 18);
            this.btnPopulate.Name = "btnPopulate";
            this.btnPopulate.Size = new System.Drawing.Size(141, 31);
            this.btnPopulate.TabIndex = 28;
            this.btnPopulate.Text = "Populate Supported Types";
            this.btnPopulate.UseVisualStyleBackColor = true;
            this.btnPopulate.Click += new System.EventHandler(this.btnPopulate_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 202);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(141, 23);
            this.label1.TabIndex = 29;
            this.label1.Text = "Supported Barcode Types";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblMinMax);
            this.groupBox1.Controls.Add(this.trkbarMax);
            this.groupBox1.Controls.Add(this.trkbarMin);
            this.groupBox1.Controls.Add(this.btnClear);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(343, 15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(362, 97);
            this.groupBox1.TabIndex = 41;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Barcode Value Range";
            // 
            // lblMinMax
            // 
            this.lblMinMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMinMax.Location = new System.Drawing.Point(8, 55);
            this.lblMinMax.Name = "lblMinMax";
            this.lblMinMax.Size = new System.Drawing.Size(123, 34);
            this.lblMinMax.TabIndex = 46;
            this.lblMinMax.Text = "Min, Max(0,0)";
            // 
            // trkbarMax
            // 
            this.trkbarMax.Location = new System.Drawing.Point(174, 49);
            this.trkbarMax.Maximum = 20;
            this.trkbarMax.Name = "trkbarMax";
            this.trkbarMax.Size = new System.Drawing.Size(176, 45);
            this.trkbarMax.TabIndex = 45;
            this.trkbarMax.Scroll += new System.EventHandler(this.trkbarMax_Scroll);
            // 
            // trkbarMin
            // 
            this.trkbarMin.Location = new System.Drawing.Point(174, 10);
            this.trkbarMin.Maximum = 20;
            this.trkbarMin.Name = "trkbarMin";
            this.trkbarMin.Size = new System.Drawing.Size(176, 45);
            this.trkbarMin.TabIndex = 44;
            this.trkbarMin.Scroll += new System.EventHandler(this.trkbarMin_Scroll);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(6, 19);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(125, 31);
            this.btnClear.TabIndex = 43;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(142, 55);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 23);
            this.label4.TabIndex = 42;
            this.label4.Text = "Max";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(142, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 23);
            this.label3.TabIndex = 41;
            this.label3.Text = "Min";
            // 
            // btnUsing
            // 
            this.btnUsing.Location = new System.Drawing.Point(6, 21);
            this.btnUsing.Name = "btnUsing";
            this.btnUsing.Size = new System.Drawing.Size(116, 31);
            this.btnUsing.TabIndex = 42;
            this.btnUsing.Text = "Scan";
            this.btnUsing.UseVisualStyleBackColor = true;
            this.btnUsing.Click += new System.EventHandler(this.btnUsing_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnUsingClr);
            this.groupBox3.Controls.Add(this.btnUsing);
            this.groupBox3.Location = new System.Drawing.Point(12, 58);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(141, 103);
            this.groupBox3.TabIndex = 44;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Using Statement";
            // 
            // btnUsingClr
            // 
            this.btnUsingClr.Location = new System.Drawing.Point(6, 58);
            this.btnUsingClr.Name = "btnUsingClr";
            this.btnUsingClr.Size = new System.Drawing.Size(116, 31);
            this.btnUsingClr.TabIndex = 45;
            this.btnUsingClr.Text = "Clear";
            this.btnUsingClr.UseVisualStyleBackColor = true;
            this.btnUsingClr.Click += new System.EventHandler(this.btnUsingClr_Click);
            // 
            // btnStartScan
            // 
            this.btnStartScan.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnStartScan.Location = new System.Drawing.Point(6, 15);
            this.btnStartScan.Name = "btnStartScan";
            this.btnStartScan.Size = new System.Drawing.Size(141, 31);
            this.btnStartScan.TabIndex = 14;
            this.btnStartScan.Text = "Scan";
            this.btnStartScan.UseVisualStyleBackColor = true;
            this.btnStartScan.Click += new System.EventHandler(this.btnStartScan_Click);
            // 
            // btnStopScan
            // 
            this.btnStopScan.Location = new System.Drawing.Point(6, 52);
            this.btnStopScan.Name = "btnStopScan";
            this.btnStopScan.Size = new System.Drawing.Size(141, 31);
            this.btnStopScan.TabIndex = 15;
            this.btnStopScan.Text = "Clear";
            this.btnStopScan.UseVisualStyleBackColor = true;
            this.btnStopScan.Click += new System.EventHandler(this.btnStopScan_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnStopScan);
            this.groupBox2.Controls.Add(this.btnStartScan);
            this.groupBox2.Location = new System.Drawing.Point(174, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(157, 100);
            this.groupBox2.TabIndex = 43;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Reserve/Release";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnUnregister);
            this.groupBox4.Controls.Add(this.btnRegister);
            this.groupBox4.Controls.Add(this.txtInput);
            this.groupBox4.Controls.Add(this.rdbKeypress);
            this.groupBox4.Controls.Add(this.rdbCallbackNodata);
            this.groupBox4.Controls.Add(this.rdbCallback);
            this.groupBox4.Location = new System.Drawing.Point(174, 118);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(529, 110);
            this.groupBox4.TabIndex = 45;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "BarcodeCallback/Callback without data/KeyPress";
            // 
            // btnUnregister
            // 
            this.btnUnregister.Location = new System.Drawing.Point(169, 49);
            this.btnUnregister.Name = "btnUnregister";
            this.btnUnregister.Size = new System.Drawing.Size(116, 31);
            this.btnUnregister.TabIndex = 44;
            this.btnUnregister.Text = "Unregister";
            this.btnUnregister.UseVisualStyleBackColor = true;
            this.btnUnregister.Click += new System.EventHandler(this.btnUnregister_Click);
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new System.Drawing.Point(169, 16);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(116, 31);
            this.btnRegister.TabIndex = 43;
            this.btnRegister.Text = "Register";
            this.btnRegister.UseVisualStyleBackColor = true;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // txtInput
            // 
            this.txtInput.Location = new System.Drawing.Point(6, 84);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(279, 20);
            this.txtInput.TabIndex = 16;
            // 
            // rdbKeypress
            // 
            this.rdbKeypress.Location = new System.Drawing.Point(7, 62);
            this.rdbKeypress.Name = "rdbKeypress";
            this.rdbKeypress.Size = new System.Drawing.Size(117, 24);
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
            this.rdbCallbackNodata.Size = new System.Drawing.Size(150, 24);
            this.rdbCallbackNodata.TabIndex = 12;
            this.rdbCallbackNodata.TabStop = true;
            this.rdbCallbackNodata.Text = "Callback no data";
            this.rdbCallbackNodata.UseVisualStyleBackColor = true;
            // 
            // rdbCallback
            // 
            this.rdbCallback.Location = new System.Drawing.Point(7, 19);
            this.rdbCallback.Name = "rdbCallback";
            this.rdbCallback.Size = new System.Drawing.Size(150, 24);
            this.rdbCallback.TabIndex = 11;
            this.rdbCallback.TabStop = true;
            this.rdbCallback.Text = "Callback";
            this.rdbCallback.UseVisualStyleBackColor = true;
            // 
            // BarcodeReaderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(715, 445);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnPopulate);
            this.Controls.Add(this.typesListCheckBox);
            this.Controls.Add(this.lvBarcodeTypes);
            this.Name = "BarcodeReaderForm";
            this.Text = "BarcodeReaderForm";
            this.Load += new System.EventHandler(this.BarcodeReaderForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkbarMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkbarMin)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }//End Section

        #endregion

    }
}
