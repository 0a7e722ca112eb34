/*
 * Shows a modal prompt built from the calInput title, quantity and unit fields of
 * Ctrl_Profile.ctrl, and passes the parsed numbers back through the same shared object. The
 * constructor sets calCancel to true, so only a successful OK clears it; Cancel, Esc or closing
 * the window leave it set. Callers should read calInputValue only when calCancel is false.
 */
using System;
using System.Windows.Forms;

namespace UI01.Calib
{
    /// <summary>
    /// Asks for the one or two values that Ctrl_Profile's calInput fields describe; an empty
    /// quantity hides its row. OK leaves them in calInputValue, Cancel sets calCancel.
    /// </summary>
    public class FormInput : Form
    {
        private Label labelTitle;
        private Label[] labelQuantity = new Label[2];
        private TextBox[] textBoxValue = new TextBox[2];
        private Label[] labelUnit = new Label[2];
        private Button buttonOK;
        private Button buttonCancel;

        public FormInput()
        {
            InitializeComponent();
            Ctrl_Profile p = Ctrl_Profile.ctrl;
            this.Text = p.calInputTitle;
            labelTitle.Text = p.calInputTitle;
            for (int i = 0; i < 2; i++)
            {
                // A row shows only when its quantity text is non-empty; a null entry, as the
                // arrays hold before any caller fills them, hides the row too.
                bool shown = !string.IsNullOrEmpty(p.calInputQuantity[i]);
                labelQuantity[i].Text = p.calInputQuantity[i];
                labelUnit[i].Text = p.calInputQuantityUnit[i];
                labelQuantity[i].Visible = textBoxValue[i].Visible = labelUnit[i].Visible = shown;
            }
            p.calCancel = true;
        }

        private void InitializeComponent()
        {
            this.labelTitle = new Label();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.labelTitle.SetBounds(12, 12, 440, 24);
            this.Controls.Add(this.labelTitle);
            for (int i = 0; i < 2; i++)
            {
                this.labelQuantity[i] = new Label();
                this.labelQuantity[i].SetBounds(12, 48 + 32 * i, 270, 24);
                this.textBoxValue[i] = new TextBox();
                this.textBoxValue[i].Name = "textBoxValue" + (i + 1);
                this.textBoxValue[i].SetBounds(290, 45 + 32 * i, 100, 24);
                this.labelUnit[i] = new Label();
                this.labelUnit[i].SetBounds(396, 48 + 32 * i, 60, 24);
                this.Controls.Add(this.labelQuantity[i]);
                this.Controls.Add(this.textBoxValue[i]);
                this.Controls.Add(this.labelUnit[i]);
            }
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "OK";
            this.buttonOK.SetBounds(270, 120, 88, 28);
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.SetBounds(366, 120, 88, 28);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(466, 160);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FormInput";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            double[] values = new double[2];
            for (int i = 0; i < 2; i++)
            {
                // Hidden rows are skipped and pass back 0, and parsing follows the current
                // culture's number format. A bad visible row ends the click with the form still
                // open and calInputValue unchanged.
                if (textBoxValue[i].Visible && !double.TryParse(textBoxValue[i].Text, out values[i]))
                {
                    MessageBox.Show(labelQuantity[i].Text + ": not a number.", "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            values.CopyTo(Ctrl_Profile.ctrl.calInputValue, 0);
            Ctrl_Profile.ctrl.calCancel = false;
            this.DialogResult = DialogResult.OK;
        }
    }
}
