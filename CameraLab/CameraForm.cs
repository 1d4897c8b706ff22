using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Intel.Healthcare;
using Intel.Healthcare.Device;

namespace CameraLab
{
    /// <summary>
    /// Demo form that reserves a camera, previews it into pnlPreview, adjusts its options, captures
    /// frames and registers hardware button callbacks.
    /// </summary>
    public class CameraForm : Form
    {
        private IContainer components = null;
        private TrackBar optionRange;
        private ComboBox optbox;
        private PictureBox picImage;
        private Button btnStopPreview;
        private Button btnStartPreview;
        private Label lblOption;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label lblVideoSize;
        private Label lblImageSize;
        private Panel pnlPreview;
        private GroupBox groupBox2;
        private GroupBox groupBox4;
        private Button btnUnregister;
        private Button btnRegister;
        private TextBox txtInput;
        private RadioButton rdbKeypress;
        private RadioButton rdbCallbackNodata;
        private RadioButton rdbCallback;
        private Button btnResetAll;
        private Button btnCapture;
        private Button btnResetSingle;

        // Button variables
        private Buttons btn;
        private EventHandler<EventArgs> caHandler;
        private EventHandler<CameraEventArgs> mCameraScannedHand;

        // Camera variables
        private Camera oCam = new Camera();
        private CameraOptions camOpts;
        /// <summary>
        /// True while no preview is running: at start and after a capture. Stop calls StopPreview
        /// only when this is false.
        /// </summary>
        private bool capture = true;

        public CameraForm()
        {
            InitializeComponent();
            // Reading Handle creates the native window if it does not exist yet, so this must
            // follow InitializeComponent.
            btn = new Buttons(this.Handle);
            // Kept in fields so that Register, Unregister and Dispose add and remove the same
            // handler instances.
            caHandler = new EventHandler<EventArgs>(btn_CaClick);
            mCameraScannedHand = new EventHandler<CameraEventArgs>(mBtn_FrameScanned);
            // Only enabled while the Keypress option is checked.
            txtInput.Enabled = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Releases the camera and detaches both button handlers, so no callback reaches a
                // disposed form.
                oCam.ReleaseDevice();
                btn.FramesCaptured -= mCameraScannedHand;
                btn.CameraButtonClick -= caHandler;
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.optionRange = new System.Windows.Forms.TrackBar();
            this.optbox = new System.Windows.Forms.ComboBox();
            this.picImage = new System.Windows.Forms.PictureBox();
            this.btnStopPreview = new System.Windows.Forms.Button();
            this.btnStartPreview = new System.Windows.Forms.Button();
            this.lblOption = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblVideoSize = new System.Windows.Forms.Label();
            this.lblImageSize = new System.Windows.Forms.Label();
            this.pnlPreview = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnResetAll = new System.Windows.Forms.Button();
            this.btnResetSingle = new System.Windows.Forms.Button();
            this.btnCapture = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnUnregister = new System.Windows.Forms.Button();
            this.btnRegister = new System.Windows.Forms.Button();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.rdbKeypress = new System.Windows.Forms.RadioButton();
            this.rdbCallbackNodata = new System.Windows.Forms.RadioButton();
            this.rdbCallback = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.optionRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // optionRange
            // 
            this.optionRange.Enabled = false;
            this.optionRange.Location = new System.Drawing.Point(239, 146);
            this.optionRange.Name = "optionRange";
            this.optionRange.Size = new System.Drawing.Size(176, 45);
            this.optionRange.TabIndex = 19;
            this.optionRange.Scroll += new System.EventHandler(this.optionRange_Scroll);
            // 
            // optbox
            // 
            this.optbox.FormattingEnabled = true;
            this.optbox.Location = new System.Drawing.Point(239, 55);
            this.optbox.Name = "optbox";
            this.optbox.Size = new System.Drawing.Size(176, 21);
            this.optbox.TabIndex = 17;
            this.optbox.SelectedIndexChanged += new System.EventHandler(this.optbox_SelectedIndexChanged);
            // 
            // picImage
            // 
            this.picImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picImage.Location = new System.Drawing.Point(239, 249);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(157, 118);
            this.picImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picImage.TabIndex = 15;
            this.picImage.TabStop = false;
            // 
            // btnStopPreview
            // 
            this.btnStopPreview.Enabled = false;
            this.btnStopPreview.Location = new System.Drawing.Point(8, 60);
            this.btnStopPreview.Name = "btnStopPreview";
            this.btnStopPreview.Size = new System.Drawing.Size(149, 30);
            this.btnStopPreview.TabIndex = 14;
            this.btnStopPreview.Text = "Stop Preview/Release";
            this.btnStopPreview.UseVisualStyleBackColor = true;
            this.btnStopPreview.Click += new System.EventHandler(this.btnStopPreview_Click);
            // 
            // btnStartPreview
            // 
            this.btnStartPreview.Location = new System.Drawing.Point(8, 19);
            this.btnStartPreview.Name = "btnStartPreview";
            this.btnStartPreview.Size = new System.Drawing.Size(149, 31);
            this.btnStartPreview.TabIndex = 13;
            this.btnStartPreview.Text = "Start Preview/Reserve";
            this.btnStartPreview.UseVisualStyleBackColor = true;
            this.btnStartPreview.Click += new System.EventHandler(this.btnStartPreview_Click);
            // 
            // lblOption
            // 
            this.lblOption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOption.Location = new System.Drawing.Point(236, 26);
            this.lblOption.Name = "lblOption";
            this.lblOption.Size = new System.Drawing.Size(144, 23);
            this.lblOption.TabIndex = 20;
            this.lblOption.Text = "Supported Options";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(429, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 23);
            this.label1.TabIndex = 21;
            this.label1.Text = "Preview Window";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(236, 107);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(144, 23);
            this.label2.TabIndex = 22;
            this.label2.Text = "Adjust option range";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(236, 204);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(130, 23);
            this.label3.TabIndex = 23;
            this.label3.Text = "Captured image";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(429, 378);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 23);
            this.label4.TabIndex = 24;
            this.label4.Text = "Video size:";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(236, 387);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(73, 23);
            this.label5.TabIndex = 25;
            this.label5.Text = "Image size:";
            // 
            // lblVideoSize
            // 
            this.lblVideoSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVideoSize.Location = new System.Drawing.Point(508, 378);
            this.lblVideoSize.Name = "lblVideoSize";
            this.lblVideoSize.Size = new System.Drawing.Size(72, 23);
            this.lblVideoSize.TabIndex = 26;
            // 
            // lblImageSize
            // 
            this.lblImageSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImageSize.Location = new System.Drawing.Point(293, 370);
            this.lblImageSize.Name = "lblImageSize";
            this.lblImageSize.Size = new System.Drawing.Size(122, 65);
            this.lblImageSize.TabIndex = 27;
            // 
            // pnlPreview
            // 
            this.pnlPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlPreview.Location = new System.Drawing.Point(432, 49);
            this.pnlPreview.Name = "pnlPreview";
            this.pnlPreview.Size = new System.Drawing.Size(313, 297);
            this.pnlPreview.TabIndex = 28;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnResetAll);
            this.groupBox2.Controls.Add(this.btnResetSingle);
            this.groupBox2.Controls.Add(this.btnStartPreview);
            this.groupBox2.Controls.Add(this.btnStopPreview);
            this.groupBox2.Controls.Add(this.btnCapture);
            this.groupBox2.Location = new System.Drawing.Point(10, 26);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(172, 216);
            this.groupBox2.TabIndex = 46;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Reserve/Release";
            // 
            // btnResetAll
            // 
            this.btnResetAll.Enabled = false;
            this.btnResetAll.Location = new System.Drawing.Point(8, 173);
            this.btnResetAll.Name = "btnResetAll";
            this.btnResetAll.Size = new System.Drawing.Size(149, 31);
            this.btnResetAll.TabIndex = 18;
            this.btnResetAll.Text = "Reset All Options";
            this.btnResetAll.UseVisualStyleBackColor = true;
            this.btnResetAll.Click += new System.EventHandler(this.btnResetAll_Click);
            // 
            // btnResetSingle
            // 
            this.btnResetSingle.Enabled = false;
            this.btnResetSingle.Location = new System.Drawing.Point(8, 136);
            this.btnResetSingle.Name = "btnResetSingle";
            this.btnResetSingle.Size = new System.Drawing.Size(149, 31);
            this.btnResetSingle.TabIndex = 17;
            this.btnResetSingle.Text = "Reset Current Option Value";
            this.btnResetSingle.UseVisualStyleBackColor = true;
            this.btnResetSingle.Click += new System.EventHandler(this.btnResetSingle_Click);
            // 
            // btnCapture
            // 
            this.btnCapture.Enabled = false;
            this.btnCapture.Location = new System.Drawing.Point(8, 99);
            this.btnCapture.Name = "btnCapture";
            this.btnCapture.Size = new System.Drawing.Size(149, 31);
            this.btnCapture.TabIndex = 16;
            this.btnCapture.Text = "Capture Preview";
            this.btnCapture.UseVisualStyleBackColor = true;
            this.btnCapture.Click += new System.EventHandler(this.btnCapture_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnUnregister);
            this.groupBox4.Controls.Add(this.btnRegister);
            this.groupBox4.Controls.Add(this.txtInput);
            this.groupBox4.Controls.Add(this.rdbKeypress);
            this.groupBox4.Controls.Add(this.rdbCallbackNodata);
            this.groupBox4.Controls.Add(this.rdbCallback);
            this.groupBox4.Location = new System.Drawing.Point(10, 265);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(219, 118);
            this.groupBox4.TabIndex = 47;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Callback/Callback without data/KeyPress";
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
            // txtInput
            // 
            this.txtInput.Location = new System.Drawing.Point(6, 84);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(196, 20);
            this.txtInput.TabIndex = 16;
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
            // CameraForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(757, 444);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.pnlPreview);
            this.Controls.Add(this.lblImageSize);
            this.Controls.Add(this.lblVideoSize);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblOption);
            this.Controls.Add(this.optionRange);
            this.Controls.Add(this.optbox);
            this.Controls.Add(this.picImage);
            this.Name = "CameraForm";
            this.Text = "CameraForm";
            ((System.ComponentModel.ISupportInitialize)(this.optionRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region lab UI methods

        /// <summary>
        /// Handles the StartPreview button that starts the device preview (video recording).
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void btnStartPreview_Click(object sender, EventArgs e)
        {
            // On any failure the device is released and the controls are disabled, while Start
            // stays enabled for another try.
            try
            {
                Preview();
                GetOptions();
                btnStartPreview.Enabled = false;
                EnableControls(true);
                // Marks the preview as running, so Stop will call StopPreview.
                capture = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                oCam.ReleaseDevice();
                EnableControls(false);
            }
        }

        // Preview a device.
        private void Preview()
        {
            oCam.ReserveDevice();//reserve device before device setting
            
            // Size and rate are set before the preview starts. lblVideoSize shows this requested
            // 160x120, not a size read back from the device.
            Size size = new Size(160, 120);
            int fps = 30;
            
            oCam.VideoSize        = size;
            oCam.VideoFrameRate   = fps;            
            // The preview is rendered into pnlPreview's window.
            oCam.StartPreview(pnlPreview.Handle);
            
            lblVideoSize.Text = size.Width.ToString() + "x" + size.Height.ToString();
        }

        /// <summary>
        /// Enables device controls.
        /// </summary>
        /// <param name="enable">
        /// If true, this control is enabled; otherwise, false. 
        /// </param>
        private void EnableControls(bool enable)
        {
            // The slider is left out here. It is enabled only once an option is picked.
            btnStopPreview.Enabled = enable;
            btnCapture.Enabled = enable;
            btnResetSingle.Enabled = enable;
            btnResetAll.Enabled = enable;
            optbox.Enabled = enable;
        }

        /// <summary>
        /// Selects a supported option (feature).
        /// </summary>
        private void GetOptions()
        {
            // Errors are shown but not rethrown, so the preview still counts as started, with an
            // empty option list.
            try
            {
                //Get camera options
                camOpts = oCam.SupportedOptions;
                // Index 0 is a placeholder, so item i (i > 0) is an option Description.
                // ResetControls clears the list on stop or capture, so each start lists the
                // options only once.
                optbox.Items.Add("Select an option");
                foreach (CameraOption option in camOpts)
                {
                    optbox.Items.Add(option.Description);
                }
                // The resulting SelectedIndexChanged is ignored because the index is 0.
                optbox.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Handles the StopPreview button click event.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void btnStopPreview_Click(object sender, EventArgs e)
        {
            try
            {
                // The device is always released, but StopPreview is skipped once a capture has
                // ended the preview.
                if (!capture)
                {
                    oCam.StopPreview();
                }
                oCam.ReleaseDevice();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // Runs even if stop or release threw, so the form returns to its pre-start state.
            btnCapture.Enabled = false;
            btnStartPreview.Enabled = true;
            ResetControls();
        }
        
        /// <summary>
        /// Handles the optbox_SelectedIndexChanged event.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void optbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the placeholder (0) and the empty list after Clear (-1).
            if (optbox.SelectedIndex > 0)
            {
                try
                {
                    // Maximum is set before Minimum, and Value last. A DefaultValue outside
                    // MinValue..MaxValue makes the TrackBar throw, which is reported, and the
                    // slider is not enabled.
                    CameraOption op = camOpts[optbox.Items[optbox.SelectedIndex].ToString()];
                    //maximum
                    optionRange.Maximum = op.MaxValue;
                    //minimum
                    optionRange.Minimum = op.MinValue;
                    //initial value
                    optionRange.Value = op.DefaultValue;
                    optionRange.Enabled = true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

            }
        }

        /// <summary>
        /// Handles the optionRange_Scroll event.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void optionRange_Scroll(object sender, EventArgs e)
        {
            // Each scroll step writes the slider value straight to the device.
            CameraOption op = camOpts[optbox.Items[optbox.SelectedIndex].ToString()];
            try
            {
                oCam.SetOptionValue(op, optionRange.Value);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Handles the Capture button that stops a preview and takes a frame from the device.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void btnCapture_Click(object sender, EventArgs e)
        {
            try
            {
                CaptureFrame();
                ResetControls();
                btnCapture.Enabled = false;
                btnStartPreview.Enabled = true;
                // ResetControls just disabled Stop. It is re-enabled so the reserved device can
                // still be released.
                btnStopPreview.Enabled = true;
                // With this flag set, Stop only releases the device.
                capture = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Captures a frame from the device to the picture box.
        /// </summary>
        private void CaptureFrame()
        {
            oCam.CaptureFrame();
            // The newest frame is the last one in oCam.Frames.
            Frame capturedFrameData = oCam.Frames[oCam.Frames.Count - 1];
            picImage.Image = capturedFrameData.Image;
            // Color depth is in bits per pixel, e.g. Format24bppRgb gives 24.
            lblImageSize.Text =
                " Width = " + picImage.Image.Size.Width +
                "\n Heigh = " + picImage.Image.Size.Height +
                "\n Color depth = " + Image.GetPixelFormatSize(capturedFrameData.Image.PixelFormat);
        }

        /// <summary>
        /// Resets the controls on the form.
        /// </summary>
        private void ResetControls()
        {
            // Any SelectedIndexChanged raised by clearing carries index -1 and is ignored.
            optbox.Items.Clear();
            optionRange.Enabled = false;
            btnStopPreview.Enabled = false;
            btnResetSingle.Enabled = false;
            btnResetAll.Enabled = false;            
            optbox.Enabled = false;
        }

        /// <summary>
        /// Button callback with no arguments
        /// </summary>       
        void btn_CaClick(object sender, EventArgs args)
        {            
            // Invoke runs the handler on the thread that owns the form and blocks until it
            // finishes. Controls may only be touched from that thread.
            this.Invoke(new EventHandler<EventArgs>(CameraClicked), new object[] { sender, args });
        }

        /// <summary>
        /// Runs a full reserve, preview, capture and release cycle for each button press. The
        /// form's buttons and capture flag stay unchanged.
        /// </summary>
        private void CameraClicked(object sender, EventArgs args)
        {
            try
            {                
                Preview();
                CaptureFrame();                
                oCam.ReleaseDevice();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // Released on failure too, so the device is not left reserved.
                oCam.ReleaseDevice();
            }
        }

        /// <summary>
        /// Array of frame event callback for scaner
        /// </summary>
        void mBtn_FrameScanned(object sender, CameraEventArgs args)
        {
            try
            {
                // Exceptions thrown inside FrameScanned are rethrown by Invoke, so this catch also
                // releases the camera for them.
                this.Invoke(new EventHandler<CameraEventArgs>(FrameScanned), new object[] { sender, args });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                args.Camera.ReleaseDevice();
            }
        }

        private void FrameScanned(object sender, CameraEventArgs args)
        {
            // Takes the first frame, unlike CaptureFrame, and releases the camera carried in the
            // event, not oCam.
            picImage.Image = args.Camera.Frames[0].Image;                
            args.Camera.ReleaseDevice();
        }

        /// <summary>
        /// Register callback
        /// </summary>    
        private void btnRegister_Click(object sender, EventArgs e)
        {            
            if (rdbCallback.Checked)
            {
                try
                {
                    btn.FramesCaptured += mCameraScannedHand;
                    MessageBox.Show("Callback was registered");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    // Returning keeps the register controls enabled after a failure.
                    return;
                }
            }
            else if (rdbCallbackNodata.Checked)
            {
                try
                {
                    btn.CameraButtonClick += caHandler;
                    MessageBox.Show("Callback no data was registered");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
            }
            else if (rdbKeypress.Checked)
            {
                try
                {
                    // The typed text becomes the action for the Default button. The box is cleared
                    // afterwards.
                    btn.RegisterKeyPressAction(Buttons.HCButtonType.Default, txtInput.Text);
                    MessageBox.Show("Keypress action was registered");
                    ResetTxtInput();                                        
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
            }
            
            // Locking the radios makes Unregister act on the same choice that was registered.
            rdbCallback.Enabled = false;
            rdbCallbackNodata.Enabled = false;
            rdbKeypress.Enabled = false;
            btnRegister.Enabled = false;  
            btnUnregister.Enabled = true;
        }

        /// <summary>
        /// Unregister callback
        /// </summary>    
        private void btnUnregister_Click(object sender, EventArgs e)
        {
            if (rdbCallback.Checked)
            {
                try
                {                    
                    btn.FramesCaptured -= mCameraScannedHand;
                    MessageBox.Show("Callback was unregistered");
                    rdbCallback.Checked = false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else if (rdbCallbackNodata.Checked)
            {
                try
                {
                    btn.CameraButtonClick -= caHandler;
                    MessageBox.Show("Callback no data was unregistered.");
                    rdbCallbackNodata.Checked = false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else if (rdbKeypress.Checked)
            {
                try
                {
                    btn.UnRegisterKeyPressAction(Buttons.HCButtonType.Default);
                    MessageBox.Show("Key press action was unregistered.");
                    txtInput.Clear();
                    // Unchecking raises rdbKeypress_CheckedChanged, which disables txtInput.
                    rdbKeypress.Checked = false;                                        
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            rdbCallback.Enabled = true;
            rdbCallbackNodata.Enabled = true;
            rdbKeypress.Enabled = true;
            btnRegister.Enabled = true;                                    
            btnUnregister.Enabled = false;
        }

        /// <summary>
        /// Reset Tex Input contents
        /// </summary>    
        private void ResetTxtInput()
        {
            txtInput.Clear();
            txtInput.Focus();
        }

        /// <summary>
        /// Reset selected Option to default value
        /// </summary>    
        private void btnResetSingle_Click(object sender, EventArgs e)
        {
            // A null result from the lookup is reported as no option selected.
            CameraOption op = camOpts[optbox.Items[optbox.SelectedIndex].ToString()];
            try
            {
                if (op != null)
                {
                    // The device is reset first, then the slider range and position are refreshed,
                    // Maximum before Minimum.
                    oCam.SetOptionValue(op, op.DefaultValue);
                    optionRange.Maximum = op.MaxValue;
                    optionRange.Minimum = op.MinValue;
                    optionRange.Value = op.DefaultValue;
                }
                else
                {
                    MessageBox.Show("Error : No Option Selected");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reset all Options to default value.
        /// </summary>    
        private void btnResetAll_Click(object sender, EventArgs e)
        {
            try
            {
                // The placeholder selection and slider reset repeat on every pass but leave the
                // same end state. With no options the UI is untouched.
                foreach (CameraOption op in camOpts)
                {
                    oCam.SetOptionValue(op, op.DefaultValue);
                    optbox.SelectedIndex = 0;
                    optionRange.Value = optionRange.Minimum;
                    optionRange.Enabled = false;                    
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// KeyPress
        /// </summary>
        private void rdbKeypress_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbKeypress.Checked)
            {
                MessageBox.Show("Enter the Data for Key Press Action");
                // The text box is editable only while Keypress is checked.
                txtInput.Enabled = true;
                txtInput.Focus();
            }
            else
            {
                txtInput.Enabled = false;
            }            
        }
        #endregion        
    }
}
