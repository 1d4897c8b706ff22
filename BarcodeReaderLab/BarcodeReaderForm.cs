using System;
using System.Windows.Forms;
using System.ComponentModel;
using Intel.Healthcare;
using Intel.Healthcare.Device;


namespace BarcodeReaderLab
{
    public partial class BarcodeReaderForm : System.Windows.Forms.Form
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public BarcodeReaderForm()
        {
            //IMPORTANT: Required for Windows Form Designer support  
            InitializeComponent();

            //Associate the Form with a handle in a Buttons object
            btn = new Buttons(this.Handle);
            // The handlers are built once and kept in fields, so Register and Unregister add and
            // remove the same delegate instances.
            bcHandler = new EventHandler<EventArgs>(btn_BcClick);
            mBarcodeScannedHand = new EventHandler<BarcodeEventArgs>(mBtn_BarcodesScanned);
            // The input box stays disabled until the Keypress option is chosen.
            txtInput.Enabled = false;

        }//End Section

        #endregion

        #region Form Load

        /// <summary>
        /// Form Load event handler
        /// </summary>
        private void BarcodeReaderForm_Load(object sender, EventArgs e)
        {
            //Load the headers in the ListView
            LoadLVHeaders();

        }//End Section

        #endregion

        #region Populate Supported Types

        /// <summary>
        /// Populate button click event handler. Obtains the list of supported types and displays them in the checked list box
        /// </summary>
        private void btnPopulate_Click(object sender, EventArgs e)
        {
            // The list is cleared first so that repeated clicks do not add each type twice.
            typesListCheckBox.Items.Clear();
            try
            {
                //Create a BarcodeReader object, releasing one that a button press reserved
                if (bcReader != null)
                    bcReader.ReleaseDevice();
                bcReader = new BarcodeReader();

                //Iterate and populate the supported types
                foreach (BarcodeType bType in bcReader.SupportedTypes)
                {
                    typesListCheckBox.Items.Add(bType.ToString());
                }
                for (int i = 0; i < typesListCheckBox.Items.Count; i++)
                {
                    // Every supported type starts checked, so a scan right after populating looks
                    // for all of them.
                    typesListCheckBox.SetItemChecked(i, true);
                }
                //Release the Device
                bcReader.ReleaseDevice();
                bcReader.Dispose();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "BarcodeDemo Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bcReader.ReleaseDevice();
                bcReader.Dispose();
            }
        }//End Section

        #endregion

        #region ValidateForm

        /// <summary>
        /// Validations needs to be performed before the scanning commences
        /// </summary>
        private bool ValidateForm()
        {
            // This check comes first because the second one would also fail on an empty list, but
            // its message would not say that the list must be populated.
            if (typesListCheckBox.Items.Count == 0)
            {
                MessageBox.Show("Click on 'Populate Supported Types' button to generate a list of supported types.", 
                    "BarcodeDemo Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (typesListCheckBox.CheckedItems.Count == 0)
            {
                MessageBox.Show("Select a supported type before scanning for barcodes.", 
                    "BarcodeDemo Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;

        }//End Section

        #endregion

        #region Scan for Barcode

        /// <summary>
        /// Start Scan button click event handler. Called when the "Start Scan" button is clicked.
        /// </summary>
        private void btnStartScan_Click(object sender, EventArgs e)
        {
            //Check to see if there are types selected
            if (!ValidateForm())
                return;

            //Reset/Clear the LV
            ResetLV();

            //Validate the Min, Value range: for scan...
            if (trkbarMin.Value > trkbarMax.Value)
            {
                MessageBox.Show("Max value is less than Min value.", 
                    "BarcodeDemo Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                bcReader = new BarcodeReader();

                // The device is reserved before scanning and released right after, so it is held
                // only for the length of one scan.
                bcReader.ReserveDevice();
                ScanForBarcode();
                EnableButtons(true);

                //Release the reader to allow other applications access it for scanning
                bcReader.ReleaseDevice();
                bcReader.Dispose();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                // Releases the device on failure too, so a failed scan does not keep it reserved.
                bcReader.ReleaseDevice();
                bcReader.Dispose();
            }

        }//End Section

        #endregion

        #region Stop Scan

        /// <summary>
        /// Stop Scan & Clear button click event handler
        /// </summary>
        private void btnStopScan_Click(object sender, EventArgs e)
        {
            try
            {
                bcReader.ReleaseDevice();
                bcReader.Dispose();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }

            //Reset/Clear the LV
            ResetLV();

            EnableButtons(false);

        }//End Section

        #endregion

        #region SelectedIndexChange

        /// <summary>
        /// Check box list item was selected or deselected
        /// </summary>
        private void typesListCheckBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                bcReader.ReleaseDevice();
                bcReader.Dispose();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }

            // Changing the selection ends any reserved session and returns the buttons to the
            // ready-to-scan state.
            EnableButtons(false);

            // The Scan button is enabled only while at least one type is checked.
            if (typesListCheckBox.CheckedItems.Count > 0)
                btnStartScan.Enabled = true;
            else
                btnStartScan.Enabled = false;

        }//End Section

        #endregion

        #region Clear

        /// <summary>
        /// Clear the Trackbars and the Labels
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Resetting both to 0 means no length range is passed to the reader on the next scan.
            trkbarMin.Value = 0;
            trkbarMax.Value = 0;
            lblMinMax.Text = "Min, Max(0,0)";

        }//End Section

        #endregion

        #region Trackbar Scroll Event Handlers

        public void trkbarMax_Scroll(object sender, System.EventArgs e)
        {
            // Keeps Min <= Max. Dragging Max below Min pulls Min down with it, e.g. Min 8 and Max
            // moved to 5 gives Min 5.
            if (trkbarMax.Value < trkbarMin.Value)
            {
                trkbarMin.Value = trkbarMax.Value;
                trkbarMin.Refresh();
            }
            lblMinMax.Text = "Min, Max( " + trkbarMin.Value.ToString() + "," + trkbarMax.Value.ToString() + ")";

        }//End Section

        private void trkbarMin_Scroll(object sender, System.EventArgs e)
        {
            // Keeps Min <= Max. Dragging Min above Max pushes Max up with it, e.g. Max 4 and Min
            // moved to 9 gives Max 9.
            if (trkbarMax.Value < trkbarMin.Value)
            {
                trkbarMax.Value = trkbarMin.Value;
                trkbarMax.Refresh();
            }
            lblMinMax.Text = "Min, Max( " + trkbarMin.Value.ToString() + "," + trkbarMax.Value.ToString() + ")";

        }//End Section

        #endregion

        #region ListView 

        /// <summary>
        /// Reset the LV: Clear and Re-load the headers
        /// </summary>
        private void ResetLV()
        {
            //Clear the LV
            lvBarcodeTypes.Clear();

            //re-load the LV headers
            LoadLVHeaders();

        }//End Section

        /// <summary>
        /// Loads the ListView with headers
        /// </summary>
        private void LoadLVHeaders()
        {
            // Called after ListView.Clear, which removes the columns as well as the items, so the
            // headers must be added again. These are the three columns filled per barcode.
            lvBarcodeTypes.Columns.Add("BarcodeType", 100);
            lvBarcodeTypes.Columns.Add("Value", 320);
            lvBarcodeTypes.Columns.Add("AIM SI", 120);

        }//End Section

        #endregion

        #region Enable Buttons

        /// <summary>
        /// Enable/Disable Buttons
        /// </summary>
        private void EnableButtons(bool enable)
        {
            btnStopScan.Enabled = enable;
            // Scan and Clear are never enabled together, so a reserved session must be cleared
            // before a new scan.
            btnStartScan.Enabled = !enable;

        }//End Section

        #endregion

        #region Scan For Barcode

        /// <summary>
        /// Sets the list of types to scan for and scans for spepcific barcodes
        /// </summary>
        private void ScanForBarcode()
        {
            // Builds a fresh set of scan types holding only the checked entries, so unchecked
            // types are not scanned for.
            BarcodeTypes bTypes = new BarcodeTypes();
            for (int i = 0; i < typesListCheckBox.Items.Count; i++)
            {
                if (typesListCheckBox.GetItemChecked(i) == true)
                {
                    // The index i of a checked item is used as an index into SupportedTypes, so
                    // this relies on the list box holding the types in the same order the reader
                    // reports them, as btnPopulate_Click fills it.
                    bTypes.Add(bcReader.SupportedTypes[i]);
                }
            }

            //Set the barcode types for scanning
            bcReader.ScanTypes = bTypes;
            PopulateBarcodes();

        }//End Section

        /// <summary>
        /// Scan for barcodes and add them to the list view
        /// </summary>
        private void PopulateBarcodes()
        {
            //Set Min/Length for the Barcodereader
            if (trkbarMin.Value > 0 || trkbarMax.Value > 0)
            {
                // Lengths are passed to the reader only when at least one trackbar is above zero.
                // With both at 0 the reader keeps its own length settings, so (0,0) means no range
                // is applied. The trackbars run from 0 to 20.
                bcReader.MinimumLength = trkbarMin.Value;
                bcReader.MaximumLength = trkbarMax.Value;
            }

            //Start scanning for barcodes
            bcReader.StartScan();

            //Wait for 5 seconds for barcode read
            bcReader.WaitForBarcode(5000);
            
            //Get the barcodes
            Barcodes barcodes = bcReader.Barcodes;

            //Fill the Barcodes in the list view...
            foreach (Barcode barcode in barcodes)
            {
                // The values are in the same order as the headers: type, value and AIM SI.
                string[] tmpStr = { barcode.Type.ToString(), barcode.Value, barcode.AIMSI };
                ListViewItem lvItem = new ListViewItem(tmpStr);
                lvBarcodeTypes.Items.Add(lvItem);
            }

        }//End Section

        #endregion

        #region using Statement

        private void btnUsing_Click(object sender, EventArgs e)
        {
            //Check to see if there are types selected
            if (!ValidateForm())
                return;
            try
            {
                // The using block disposes the reader when the scan returns, even if
                // ScanForBarcode throws. A reader that a button press reserved is released first.
                if (bcReader != null)
                    bcReader.ReleaseDevice();
                using (bcReader = new BarcodeReader())
                {
                    ScanForBarcode();
                    // Scan stays disabled until its Clear button is pressed, which also empties
                    // the list.
                    btnUsing.Enabled = false;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }

        }//End Section

        private void btnUsingClr_Click(object sender, EventArgs e)
        {
            ResetLV();
            btnUsing.Enabled = true;

        }//End Section

        #endregion

        #region ButtonRegister/BarcodeClick Event

        /// <summary>
        /// BarcodeButtonClick Event Handler
        /// </summary>
        private void btn_BcClick(object sender, EventArgs args)
        {
            // Invoke runs BarcodeClicked on the thread that owns the form and blocks until it
            // finishes, so the reader and the controls are used from the UI thread.
            Invoke(new EventHandler<EventArgs>(BarcodeClicked), new object[] { sender, args });
        }

        private void BarcodeClicked(object sender, EventArgs args)
        {
            try
            {
                // A reader reserved by an earlier press is released before it is replaced.
                if (bcReader != null)
                    bcReader.ReleaseDevice();
                bcReader = new BarcodeReader();

                bcReader.ReserveDevice();
                PopulateBarcodes();
                // Switches to the state where only Clear is enabled, as after a reserved scan.
                EnableButtons(true);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                bcReader.ReleaseDevice();
                bcReader.Dispose();
            }

        }//End Section

        #endregion

        #region BarcodesScanned Event

        void mBtn_BarcodesScanned(object sender, BarcodeEventArgs args)
        {
            try
            {
            // cross thread
            Invoke(new EventHandler<BarcodeEventArgs>(BarcodeScanned), new object[] { sender, args });
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                // If the call onto the UI thread fails, the reader carried in the event args is
                // still released, so the device is not left reserved.
                args.BarcodeReader.ReleaseDevice();
            }

        }//End Section

        private void BarcodeScanned(object sender, BarcodeEventArgs args)
        {
            if (trkbarMin.Value > 0 || trkbarMax.Value > 0)
            {
                args.BarcodeReader.MinimumLength = trkbarMin.Value;
                args.BarcodeReader.MaximumLength = trkbarMax.Value;
            }
            Barcodes barcodes = args.BarcodeReader.Barcodes;
            foreach (Barcode barcode in barcodes)
            {
                string[] tmpStr = { barcode.Type.ToString(), barcode.Value, barcode.AIMSI };
                ListViewItem lvItem = new ListViewItem(tmpStr);
                lvBarcodeTypes.Items.Add(lvItem);

            }//End foreach

            // The device is released once its barcodes have been copied into the list, so other
            // applications can reserve it again.
            args.BarcodeReader.ReleaseDevice();

        }//End Section
        #endregion

        #region Register /Unregister

        /// <summary>
        /// Register button handler
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {
            if (rdbCallback.Checked)
            {
                try
                {
                    btn.BarcodesScanned += mBarcodeScannedHand;
                    MessageBox.Show("Callback was registered");
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message);
                    return;
                }
            }
            else if (rdbCallbackNodata.Checked)
            {
                try
                {
                    btn.BarcodeButtonClick += bcHandler;
                    MessageBox.Show("Callback no data was registered");
                }
                catch(Exception exception)
                {
                    MessageBox.Show(exception.Message);
                    return;
                }
            }
            else if (rdbKeypress.Checked)
            {
                try
                {
                    // The text typed in txtInput is the data given for the scan button's key press
                    // action.
                    btn.RegisterKeyPressAction(Buttons.HCButtonType.BarcodeButtonType, txtInput.Text);
                    MessageBox.Show("Keypress action was registered");
                    ResetTxtInput();
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message);
                    return;
                }
            }

            EnableButtonCtrls(true);

        }//End Section

        /// <summary>
        /// Unregister button handler
        /// </summary>
        private void btnUnregister_Click(object sender, EventArgs e)
        {
            if (rdbCallback.Checked)
            {
                try
                {
                    btn.BarcodesScanned -= mBarcodeScannedHand;
                    MessageBox.Show("Callback was unregistered");
                    // Unchecking the radio button means a later Register needs a fresh choice.
                    rdbCallback.Checked = false;
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message);
                }
            }
            else if (rdbCallbackNodata.Checked)
            {
                try
                {
                    btn.BarcodeButtonClick -= bcHandler;
                    MessageBox.Show("Callback no data was unregistered.");
                    rdbCallbackNodata.Checked = false;
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message);
                }
            }
            else if (rdbKeypress.Checked)
            {
                try
                {
                    btn.UnRegisterKeyPressAction(Buttons.HCButtonType.BarcodeButtonType);
                    MessageBox.Show("Key press action was unregistered.");
                    txtInput.Clear();
                    rdbKeypress.Checked = false;
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message);
                }
            }
            // Re-enables the option choices and Register whether or not the removal succeeded.
            EnableButtonCtrls(false);
            ResetLV();

        }//End Section

        private void EnableButtonCtrls(bool enabled)
        {
            // The radio buttons are locked while something is registered. Unregister picks what to
            // remove from the checked radio button, so it must still be the one used at Register.
            rdbCallback.Enabled = !enabled;
            rdbCallbackNodata.Enabled = !enabled;
            rdbKeypress.Enabled = !enabled;

            btnRegister.Enabled = !enabled;
            btnUnregister.Enabled = enabled;

        }//End Section

        private void ResetTxtInput()
        {
            txtInput.Clear();
            txtInput.Focus();

        }//End Section

        #endregion

        #region KeyPress

        private void rdbKeypress_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbKeypress.Checked)
            {
                MessageBox.Show("Enter the Data for Key Press Action");
                txtInput.Enabled = true;
                txtInput.Focus();
            }
            else
                txtInput.Enabled = false;

        }//End Section

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The device is released as the form is disposed, so other applications can
                // reserve it.
                components.Dispose();
                //Release the reader to allow other applications access it for scanning
                if (bcReader != null)
                    bcReader.ReleaseDevice();
                btn.BarcodesScanned -= mBarcodeScannedHand;
                btn.BarcodeButtonClick -= bcHandler;
            }
            base.Dispose(disposing);

        }//End Section
        #endregion
    }
}
