/*
 * Modal editor for the totalizer user unit held in Ctrl_Profile.ctrl.calInputString: the box opens
 * with the stored text, and OK writes the text back and clears calCancel, which the constructor
 * sets; Cancel or closing leave both as they were.
 */
using System;
using System.Windows.Forms;

namespace UI01
{
    /// <summary>
    /// Edits Ctrl_Profile.calInputString, a totalizer's user unit of up to eight characters.
    /// </summary>
    public class FormInputUnit : Form
    {
        private TextBox textBoxUnit;
        private Button buttonOK;
        private Button buttonCancel;

        public FormInputUnit()
        {
            InitializeComponent();
            textBoxUnit.Text = Ctrl_Profile.ctrl.calInputString;
            Ctrl_Profile.ctrl.calCancel = true;
        }

        private void InitializeComponent()
        {
            this.textBoxUnit = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.Controls.Add(new Label { Text = "User Unit", Left = 12, Top = 15, Width = 80 });
            this.textBoxUnit.Name = "textBoxUnit";
            this.textBoxUnit.MaxLength = 8;
            this.textBoxUnit.SetBounds(100, 12, 120, 24);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "OK";
            this.buttonOK.SetBounds(40, 50, 80, 28);
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.SetBounds(130, 50, 80, 28);
            this.Controls.Add(this.textBoxUnit);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(240, 90);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FormInputUnit";
            this.Text = "Totalizer Unit";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Ctrl_Profile.ctrl.calInputString = textBoxUnit.Text;
            Ctrl_Profile.ctrl.calCancel = false;
            this.DialogResult = DialogResult.OK;
        }
    }
}
