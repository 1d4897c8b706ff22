/*
 * A Windows Forms window drives an RFID reader in two ways. In manual scanning, Start Scan fills
 * the combo box with tag IDs, choosing an ID shows that tag's data as ASCII text, and Write Tags
 * stores new text on the chosen tag. Alternatively, a Buttons object bound to the form's window
 * handle can be registered for one of three actions when its RFID button is used: a scan callback
 * carrying data, a callback without data, or a keypress action. Callbacks are passed through
 * Invoke so that controls are updated on the form's thread. Register and Unregister enable each
 * other in turn, and the mode radio buttons stay locked while a registration is active.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Intel.Healthcare;
using Intel.Healthcare.Device;

namespace RfidReaderLab
{
    public partial class RfidReaderForm : Form
    {
        /// <summary>
        /// The manual scan, selection, write and no-data callback paths all share this one reader.
        /// </summary>
        RfidReader objReader = new RfidReader();
        ASCIIEncoding encode = new ASCIIEncoding();
        /// <summary>
        /// Only RfidTagList_SelectedIndexChanged sets this, and only for entries past the
        /// placeholder, so it stays null until a tag is picked; Stop Scan does not reset it.
        /// </summary>
        RfidTag selectedTag;
        Buttons btn;

        /// <summary>
        /// These delegates are built once in the constructor and reused by Register, Unregister and
        /// Dispose for both += and -=.
        /// </summary>
        private EventHandler<EventArgs> rfidHandler;
        private EventHandler<RfidEventArgs> mRfidScannedHand;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                // The reader is released and the button handlers removed as the form is disposed.
                objReader.ReleaseDevice();                
                btn.RfidTagsScanned -= mRfidScannedHand;
                btn.RfidButtonClick -= rfidHandler;
            }
            base.Dispose(disposing);
           
        }

        public RfidReaderForm()
        {
            InitializeComponent();
            // Reading Handle forces creation of the window handle, which Buttons receives before
            // any handler is attached.
            btn = new Buttons(this.Handle);
            rfidHandler = new System.EventHandler<EventArgs>(btn_RfidClick);
            mRfidScannedHand = new System.EventHandler<RfidEventArgs>(mBtn_RfidScanned);

            // The keypress text box stays disabled until the Keypress radio button is checked.
            txtKeypressInput.Enabled = false;
        }

        private void btnStartScan_Click(object sender, EventArgs e)
        {            
            // The placeholder sits at index 0, which the selection handler skips and which
            // SelectedIndex = 0 below relies on.
            RfidTagList.Items.Add("Select an Rfid Tag");
            try
            {
                objReader.StartScan();
                objReader.WaitForTag(5000);
                foreach (RfidTag tag in objReader.RfidTags)
                {
                    RfidTagList.Items.Add(tag.Id);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // This runs even if the scan threw, because the placeholder is always present; it
            // raises SelectedIndexChanged, which clears txtTag. The buttons are also switched so
            // Stop/Release becomes reachable.
            RfidTagList.SelectedIndex = 0;
            EnableButtons(true);
                       
        }

        private void btnStopScan_Click(object sender, EventArgs e)
        {
            RfidTagList.Items.Clear();
            RfidTagList.ResetText();
            txtTag.Clear();
            txtInput.Clear();
            try
            {
                objReader.ReleaseDevice();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
          
            EnableButtons(false);            
        }
        private void RfidTagList_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtTag.Clear();
            // Index 0 (the placeholder) and -1 (no selection) both leave txtTag empty.
            if (RfidTagList.SelectedIndex > 0)
            {
                try
                {
                    // The loop does not break, so if two tags share an Id, the later one becomes
                    // selectedTag.
                    foreach (RfidTag tag in objReader.RfidTags)
                    {
                        if (tag.Id == RfidTagList.SelectedItem.ToString())
                        {
                            selectedTag = tag;
                            // Trim('\0') removes NUL padding at both ends, so stored bytes of
                            // 'A','B',0,0 display as "AB".
                            txtTag.Text = encode.GetString(tag.Data).Trim('\0');
                           
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
           
        }
        /// <summary>
        /// Passing true enables Stop and Write and disables Start; passing false does the reverse.
        /// </summary>
        private void EnableButtons(bool enable)
        {
            btnStopScan.Enabled = enable;
            btnWriteTags.Enabled = enable;
            btnStartScan.Enabled = !enable;
        }

        private void btnWriteTags_Click(object sender, EventArgs e)
        {
            string str = txtInput.Text.Trim();
            try
            {
                // ASCIIEncoding replaces non-ASCII characters with '?', so the input "héllo" is
                // written as "h?llo".
                byte[] mData = encode.GetBytes(str);
                objReader.WriteTagData(selectedTag, mData);

                // The display is refreshed from selectedTag.Data rather than from the typed text.
                txtTag.Text = encode.GetString(selectedTag.Data).Trim('\0');
                               
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // Focus returns to the input box so the user can correct the text after a failed
                // write.
                txtInput.Focus();
                
            }

        }

        private void btn_RfidClick(Object sender, System.EventArgs args)
        {            
            // Invoke runs RfidClicked synchronously on the form's thread with the same sender and
            // args.
            this.Invoke(new EventHandler<EventArgs>(RfidClicked), new object[] { sender, args });
        }

        private void RfidClicked(Object sender, EventArgs args)
        {
            try
            {
                objReader.StartScan();
                objReader.WaitForTag(5000);
                // Only the first tag found is read, and the reader is released straight
                // afterwards.
                RfidTag tag = objReader.RfidTags[0];
                txtTag.Text = encode.GetString(tag.Data).Trim('\0');
                objReader.ReleaseDevice();              

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // The catch also releases the reader so that a failed read does not leave it held.
                objReader.ReleaseDevice();
            }

        }

        private void mBtn_RfidScanned(Object sender, RfidEventArgs args)
        {
            try
            {
                // Invoke rethrows exceptions raised inside RfidScanned, so those reach this catch,
                // which then releases the reader supplied in the event args.
                this.Invoke(new EventHandler<RfidEventArgs>(RfidScanned), new object[] { sender, args });

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                args.RfidReader.ReleaseDevice();
            }
        }

        private void RfidScanned(Object sender, RfidEventArgs args)
        {
            // This reads from the reader carried in the event args, not from objReader, and uses
            // its first tag.
            RfidTag tag = args.RfidReader.RfidTags[0];
            txtTag.Text = encode.GetString(tag.Data).Trim('\0');
            args.RfidReader.ReleaseDevice();
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {

            if (rdbCallback.Checked == true)
            {
                try
                {                    
                    btn.RfidTagsScanned += mRfidScannedHand;
                    MessageBox.Show("Callback was registered");                                        
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    // Returning here leaves the radio buttons and Register enabled, so the user
                    // can retry.
                    return;
                }
            }
            else if (rdbCallbackNodata.Checked == true)
            {
                try
                {                                        
                    btn.RfidButtonClick += rfidHandler;
                    MessageBox.Show("Callback no data was registered");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
            }
            else if (rdbKeypress.Checked == true)
            {
                try
                {                    
                     // The keypress payload is taken from txtKeypressInput, while ResetTxtInput
                     // afterwards clears the separate write-tags box.
                     btn.RegisterKeyPressAction(Buttons.HCButtonType.Rfid, txtKeypressInput.Text);
                     MessageBox.Show("Keypress action was registered");
                     ResetTxtInput();
              
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
            }
            // This block runs when registration succeeded or no option was checked, so Unregister
            // still becomes available to restore the controls.
            rdbCallback.Enabled = false;
            rdbCallbackNodata.Enabled = false;
            rdbKeypress.Enabled = false;
            btnRegister.Enabled = false;
            btnUnregister.Enabled = true;
            
        }

        private void btnUnregister_Click(object sender, EventArgs e)
        {

            // The radio buttons were disabled at registration, so the checked one still names the
            // mode that was registered.
            if (rdbCallback.Checked == true)
            {
                try
                {                  
                    btn.RfidTagsScanned -= mRfidScannedHand;
                    MessageBox.Show("Callback was unregistered");
                    rdbCallback.Checked = false;
                    txtTag.Clear();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else if (rdbCallbackNodata.Checked == true)
            {
                try
                {                    
                    btn.RfidButtonClick -= rfidHandler;
                    MessageBox.Show("Callback no data was unregistered.");
                    rdbCallbackNodata.Checked = false; 
                    txtTag.Clear();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else if (rdbKeypress.Checked == true)
            {
                try
                {
                    txtKeypressInput.Clear();                  
                    btn.UnRegisterKeyPressAction(Buttons.HCButtonType.Rfid);
                    MessageBox.Show("Key press action was unregistered.");
                    // Unchecking Keypress raises rdbKeypress_CheckedChanged, which disables
                    // txtKeypressInput again.
                    rdbKeypress.Checked = false;
                    txtInput.Clear();
                   
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                
            }

            // These controls are restored even if the unregistration above threw.
            rdbCallback.Enabled = true;
            rdbCallbackNodata.Enabled = true;
            rdbKeypress.Enabled = true;
            btnRegister.Enabled = true;
            btnUnregister.Enabled = false;

        }

        private void ResetTxtInput()
        {
            txtInput.Clear();
            txtInput.Focus();
        }

        private void rdbKeypress_CheckedChanged(object sender, EventArgs e)
        {
            // Checking Keypress prompts for the action data and enables its text box; unchecking
            // disables the box.
            if (rdbKeypress.Checked == true)
            {
                MessageBox.Show("Enter the Data for Key Press Action");
                txtKeypressInput.Enabled = true;
                txtKeypressInput.Focus();
            }
            else
            {
                txtKeypressInput.Enabled = false;
            }
            
        }



    }
}
