/*
 * Edits the serial settings kept in Ctrl_Profile.ctrl and can open the port with them. The
 * constructor loads the current values into the controls. OK and Open both go through store, which
 * checks the entries and copies them back, so a failed check leaves the profile untouched. Open
 * then passes the stored values to Modbus_Poll.modbus.Open with eight data bits and records the
 * outcome in portOpen.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace UI01
{
    /// <summary>
    /// Interface > Config: the serial port settings of Ctrl_Profile; Open also opens the port.
    /// </summary>
    public class FormInterface : Form
    {
        private ComboBox comboBoxPort;
        private ComboBox comboBoxBaud;
        private ComboBox comboBoxParity;
        private ComboBox comboBoxStopBits;
        private NumericUpDown numericUpDownStation;
        private CheckBox checkBoxRS485;
        private Button buttonOpen;
        private Button buttonOK;
        private Button buttonCancel;

        public FormInterface()
        {
            InitializeComponent();
            Ctrl_Profile p = Ctrl_Profile.ctrl;
            // The ports found on the machine are listed, but the box keeps the stored name even
            // when it is not among them.
            comboBoxPort.Items.AddRange(SerialPort.GetPortNames());
            comboBoxPort.Text = p.portName;
            comboBoxBaud.Text = p.portRate.ToString();
            comboBoxParity.SelectedItem = p.portParity;
            comboBoxStopBits.SelectedItem = p.portStopBits;
            // The stored ID must lie in the 1 to 247 range set in InitializeComponent, or setting
            // Value throws.
            numericUpDownStation.Value = p.unitTargetStationID;
            checkBoxRS485.Checked = p.port485;
        }

        private void InitializeComponent()
        {
            this.comboBoxPort = new ComboBox();
            this.comboBoxBaud = new ComboBox();
            this.comboBoxParity = new ComboBox();
            this.comboBoxStopBits = new ComboBox();
            this.numericUpDownStation = new NumericUpDown();
            this.checkBoxRS485 = new CheckBox();
            this.buttonOpen = new Button();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            string[] captions = { "Port", "Baud Rate", "Parity", "Stop Bits", "Station ID" };
            string[] names = { "comboBoxPort", "comboBoxBaud", "comboBoxParity", "comboBoxStopBits", "numericUpDownStation" };
            Control[] inputs = { comboBoxPort, comboBoxBaud, comboBoxParity, comboBoxStopBits, numericUpDownStation };
            for (int i = 0; i < inputs.Length; i++)
            {
                this.Controls.Add(new Label { Text = captions[i], Left = 12, Top = 15 + 30 * i, Width = 90 });
                inputs[i].Name = names[i];
                inputs[i].SetBounds(110, 12 + 30 * i, 180, 24);
                this.Controls.Add(inputs[i]);
            }
            // The port box takes a typed name as well, such as a pseudo-terminal path.
            this.comboBoxPort.DropDownStyle = ComboBoxStyle.DropDown;
            this.comboBoxBaud.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxBaud.Items.AddRange(new object[] { "9600", "19200", "38400", "57600", "115200" });
            this.comboBoxParity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxParity.Items.AddRange(new object[] { Parity.None, Parity.Odd, Parity.Even });
            this.comboBoxStopBits.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxStopBits.Items.AddRange(new object[] { StopBits.One, StopBits.Two });
            this.numericUpDownStation.Minimum = 1;
            this.numericUpDownStation.Maximum = 247;
            this.checkBoxRS485.Name = "checkBoxRS485";
            this.checkBoxRS485.Text = "RS-485";
            this.checkBoxRS485.SetBounds(110, 162, 180, 24);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Text = "Open";
            this.buttonOpen.SetBounds(12, 200, 88, 28);
            this.buttonOpen.Click += new EventHandler(this.buttonOpen_Click);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "OK";
            this.buttonOK.SetBounds(108, 200, 88, 28);
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.SetBounds(204, 200, 88, 28);
            this.Controls.Add(this.checkBoxRS485);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(304, 240);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FormInterface";
            this.Text = "Interface";
        }

        private bool store()
        {
            int rate;
            // Only the port and baud text are checked here. Parity and stop bits come from fixed
            // lists that the constructor preselects, and the station ID comes from a box limited
            // to 1-247, so its byte cast cannot overflow.
            if (comboBoxPort.Text.Trim() == "" || !int.TryParse(comboBoxBaud.Text, out rate))
            {
                MessageBox.Show("Select a port and a baud rate.", "Interface", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            Ctrl_Profile p = Ctrl_Profile.ctrl;
            p.portName = comboBoxPort.Text.Trim();
            p.portRate = rate;
            p.portParity = (Parity)comboBoxParity.SelectedItem;
            p.portStopBits = (StopBits)comboBoxStopBits.SelectedItem;
            p.unitTargetStationID = (byte)numericUpDownStation.Value;
            p.port485 = checkBoxRS485.Checked;
            return true;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (store())
                this.DialogResult = DialogResult.OK;
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            if (!store())
                return;
            Ctrl_Profile p = Ctrl_Profile.ctrl;
            if (Modbus_Poll.modbus.Open(p.portName, p.portRate, 8, p.portParity, p.portStopBits,
                    p.portReadTimeout, p.portWriteTimeout, p.portMaxTrial, p.port485))
            {
                // The station ID check is on exactly when RS-485 was chosen.
                Modbus_Poll.modbus.CheckStationID = p.port485;
                p.portOpen = true;
                ((ToolStripMenuItem)p.objectTemp).Text = "Cl&ose";
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                p.portOpen = false;
                MessageBox.Show("Can not open " + p.portName + ".\r\n" + Modbus_Poll.modbus.modbusStatus, "Interface",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
