/*
 * Shows the product name, the assembly version and a factory-mode check box. The box starts from
 * Ctrl_Profile.ctrl.factoryModeEnabled and is written back only by the OK click, so closing the
 * dialog any other way leaves the flag unchanged.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using UI01;

namespace UI05
{
    /// <summary>
    /// About: program name and version, and the factory mode switch.
    /// </summary>
    public class AboutBox : Form
    {
        private Label labelProductName;
        private Label labelVersion;
        private CheckBox checkBoxFactoryMode;
        private Button okButton;

        public AboutBox()
        {
            InitializeComponent();
            labelProductName.Text = Application.ProductName;
            labelVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            checkBoxFactoryMode.Checked = Ctrl_Profile.ctrl.factoryModeEnabled;
        }

        private void InitializeComponent()
        {
            this.labelProductName = new Label();
            this.labelVersion = new Label();
            this.checkBoxFactoryMode = new CheckBox();
            this.okButton = new Button();
            this.labelProductName.SetBounds(12, 12, 260, 24);
            this.labelVersion.SetBounds(12, 40, 260, 24);
            this.checkBoxFactoryMode.Name = "checkBoxFactoryMode";
            this.checkBoxFactoryMode.Text = "Factory mode";
            this.checkBoxFactoryMode.SetBounds(12, 72, 260, 24);
            this.okButton.Name = "okButton";
            this.okButton.Text = "OK";
            this.okButton.SetBounds(184, 106, 88, 28);
            this.okButton.Click += new EventHandler(this.okButton_Click);
            this.Controls.Add(this.labelProductName);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.checkBoxFactoryMode);
            this.Controls.Add(this.okButton);
            this.AcceptButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(284, 146);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "AboutBox";
            this.Text = "About";
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Ctrl_Profile.ctrl.factoryModeEnabled = checkBoxFactoryMode.Checked;
            this.DialogResult = DialogResult.OK;
        }
    }
}
