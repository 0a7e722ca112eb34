/*
 * Lets the user edit eight DAC code arrays owned by Ctrl_Profile.ctrl in a grid, one row per array
 * and up to four point columns. The constructor keeps the profile's own arrays in sets, fills the
 * cells and locks the cells past each array's end. OK parses every editable cell and, only if all
 * of them parse, copies the values into those same arrays, so the profile sees the change without
 * any field being reassigned.
 */
using System;
using System.Windows.Forms;
using UI01;

namespace UI05.Calib
{
    /// <summary>
    /// Edits the DAC codes of the calibration point sets B and C: two basic points and four
    /// full points, for voltage and for current. OK stores them, Cancel keeps the old ones.
    /// </summary>
    public class SetDAC : Form
    {
        private DataGridView gridPoints;
        private Button buttonOK;
        private Button buttonCancel;
        /// <summary>
        /// The elements are the profile's arrays themselves, not copies, so the CopyTo in
        /// buttonOK_Click writes straight into the profile.
        /// </summary>
        private ushort[][] sets;

        public SetDAC()
        {
            InitializeComponent();
            Ctrl_Profile p = Ctrl_Profile.ctrl;
            sets = new ushort[][] { p.factoryCalibDacPointValueVoltB_Basic, p.factoryCalibDacPointValueCurrB_Basic,
                                    p.factoryCalibDacPointValueVoltB, p.factoryCalibDacPointValueCurrB,
                                    p.factoryCalibDacPointValueVoltC_Basic, p.factoryCalibDacPointValueCurrC_Basic,
                                    p.factoryCalibDacPointValueVoltC, p.factoryCalibDacPointValueCurrC };
            string[] names = { "Volt B Basic", "Curr B Basic", "Volt B", "Curr B", "Volt C Basic", "Curr C Basic", "Volt C", "Curr C" };
            gridPoints.RowCount = sets.Length;
            for (int r = 0; r < sets.Length; r++)
            {
                gridPoints.Rows[r].HeaderCell.Value = names[r];
                for (int c = 0; c < 4; c++)
                {
                    gridPoints.Rows[r].Cells[c].Value = c < sets[r].Length ? sets[r][c].ToString() : "";
                    // A cell past the end of its array stays empty and read-only; for example, an
                    // array of two points leaves Point 3 and Point 4 blank.
                    gridPoints.Rows[r].Cells[c].ReadOnly = c >= sets[r].Length;
                }
            }
        }

        private void InitializeComponent()
        {
            this.gridPoints = new DataGridView();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.gridPoints.Name = "gridPoints";
            this.gridPoints.AllowUserToAddRows = false;
            this.gridPoints.AllowUserToDeleteRows = false;
            this.gridPoints.RowHeadersWidth = 120;
            for (int c = 0; c < 4; c++)
                this.gridPoints.Columns.Add("P" + (c + 1), "Point " + (c + 1));
            this.gridPoints.SetBounds(12, 12, 540, 230);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "OK";
            this.buttonOK.SetBounds(368, 252, 88, 28);
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.SetBounds(464, 252, 88, 28);
            this.Controls.Add(this.gridPoints);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(564, 292);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "SetDAC";
            this.Text = "Set DAC Calib Points";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Values are parsed into a scratch copy first, so a bad cell in the last row still
            // leaves every profile array untouched.
            ushort[][] values = new ushort[sets.Length][];
            for (int r = 0; r < sets.Length; r++)
            {
                values[r] = new ushort[sets[r].Length];
                for (int c = 0; c < sets[r].Length; c++)
                {
                    // An emptied cell gives "" from Convert.ToString and fails to parse, as do
                    // negative numbers, numbers above 65535 and fractions, so each of these stops
                    // the save with a message.
                    if (!ushort.TryParse(Convert.ToString(gridPoints.Rows[r].Cells[c].Value), out values[r][c]))
                    {
                        MessageBox.Show(gridPoints.Rows[r].HeaderCell.Value + ", point " + (c + 1) + ": not a DAC value (0 to 65535).",
                            "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            for (int r = 0; r < sets.Length; r++)
                values[r].CopyTo(sets[r], 0);
            this.DialogResult = DialogResult.OK;
        }
    }
}
