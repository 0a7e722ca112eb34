/*
 * Handles the main form's menu commands and the live Modbus polling display. Opening the port
 * reads the device's station ID, capabilities and output settings, then rebuilds the unit lists,
 * tab pages and write-protect state to match. Closing the port, or a failed poll, resets the
 * shared flags portOpen, busy and FirstEntry, so the next open starts the chart afresh. While
 * polling runs, each timerDisplay tick reads four floats, plots them, rescales both Y axes and
 * refreshes the value labels and the factory or totalizer page. The remaining handlers choose the
 * logger interval, pause polling around the DAC calibration dialog and add factory controls after
 * the About box closes.
 */
using System;
using System.Text;
using System.Threading;                     //Thread.Sleep()
using System.IO.Ports;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Runtime.InteropServices;       //Marshal.Copy()

using System.Reflection;                    //Assembly.GetExecutingAssembly().GetName().Version
using System.Globalization;                 //CultureInfo.InvariantCulture
using System.IO;                            //BinaryWriter, FileMode
using System.Drawing;                       //Size(555,444)

using UI05;                                 //remote to AboutBox.cs

namespace UI01
{
    public partial class FormMain : Form
    {
        #region Menu
        /// <summary>
        /// Toggles the connection. When portOpen is false it opens the port with the profile's
        /// settings; otherwise it closes it. In both cases the shared part below then rebuilds the
        /// UI from whether the port ended up open.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region Open Modbus Communication
            if (Ctrl_Profile.ctrl.portOpen == false)      //ex, not busy open Port
            {
                // Data bits are fixed at 8 and every other setting comes from the profile. A
                // failed open resets the polling state and returns early, so none of the device
                // reads below run.
                if (!Modbus_Poll.modbus.Open(Ctrl_Profile.ctrl.portName,
                                             Ctrl_Profile.ctrl.portRate,
                                             8,
                                             Ctrl_Profile.ctrl.portParity, 
                                             Ctrl_Profile.ctrl.portStopBits,
                                             Ctrl_Profile.ctrl.portReadTimeout,
                                             Ctrl_Profile.ctrl.portWriteTimeout,
                                             Ctrl_Profile.ctrl.portMaxTrial,
                                             Ctrl_Profile.ctrl.port485))
                {
                    // After a failed open, the timer is stopped and busy is cleared so no tick
                    // polls the port. FirstEntry is raised for the next attempt.
                    timerDisplay.Stop();
                    Modbus_Poll.modbus.busy = false;
                    FirstEntry = true;

                    // portOpen is resynced from the driver rather than set to false, so it
                    // reflects the real port state.
                    Ctrl_Profile.ctrl.portOpen = Modbus_Poll.modbus.IsOpen();
                    updateStatusLabel();
                    return;
                }

                #region Output Unit/Quantity List for ModBus v1.0.3

                ////set unit items for sw_ver 1.0.2
                comboBoxOutGroup1.Items.Clear();
                comboBoxOutGroup2.Items.Clear();
                // Both group boxes are refilled from output_groups on every open, so the removals
                // below always start from the full list.
                foreach (String key in  output_groups )
                {
                    comboBoxOutGroup1.Items.Add(key);
                    comboBoxOutGroup2.Items.Add(key);
                }
                //remove temperature item
                if ((Ctrl_Profile.ctrl.factoryModeEnabled == false) && (!Ctrl_Profile.ctrl.factoryQuantityExMode))
                {
                    // Outside factory mode and the extended quantity mode, these two entries are
                    // dropped from both boxes. Remove does nothing when an entry is absent.
                    comboBoxOutGroup1.Items.Remove("Board Temperature");
                    comboBoxOutGroup1.Items.Remove("CTA Voltage");
                    comboBoxOutGroup2.Items.Remove("Board Temperature");
                    comboBoxOutGroup2.Items.Remove("CTA Voltage");
                }
                #endregion

                //FTM90_485 original station ID is OxFE
                Modbus_Poll.modbus.CheckStationID = Ctrl_Profile.ctrl.port485;
                // From here on the same menu item closes the port; the ampersand keeps O as its
                // mnemonic.
                openToolStripMenuItem.Text = "Cl&ose";              //Close Port

            }else{                                                    //ex, Busy Open Port
                // Closing first hides the write-protect warning and re-applies the write buttons
                // with the label's inverted visibility, the same pairing used wherever that label
                // changes.
                label_Flash_Write_Protection.Visible = false;
                factory_ui_write_buttons_disable(!label_Flash_Write_Protection.Visible);

                // Close's result picks the path. False keeps the menu text and reinitialises the
                // selected tab; true resets the menu, timer, chart-restart flag and busy flag.
                if ( !Modbus_Poll.modbus.Close() ) {

                    //init output1 group of item, reset to default values 
                    // for sw_v1.0.2
                    InitSelectedTab(tabControlMain.SelectedIndex);
                }else{
                    openToolStripMenuItem.Text = "&Open";

                    timerDisplay.Stop();
                    FirstEntry = true;
                    Modbus_Poll.modbus.busy = false;
                    // Logging is switched off and its file closed together with the port;
                    // LogEnable is cleared before the file is closed.
                    if (LogEnable)
                    {
                        LogEnable = false;
                        plot_logger_close_file();
                    }
                }
            }

            // This part runs after both open and close and rebuilds the form from whatever state
            // IsOpen now reports.
            if (Modbus_Poll.modbus.IsOpen())
            {
                #region Port is Open to Show OPENED
                // for sw_ver 1.0.3
                if (Ctrl_Profile.ctrl.fts_factory_unlock()) { //sw 1.0.3 #Ref: fts_commons.cs
                    // Reached only when fts_factory_unlock returns true; otherwise the title and
                    // the range-box decimals keep their previous settings.
                    this.Text = VersionCode + "  Station " + Ctrl_Profile.ctrl.unitTargetStationID.ToString() + "*";

                    // With decimal span disabled, the four analog range boxes take whole numbers
                    // and fw_version_register_patch runs; with it enabled they take one decimal
                    // place.
                    if (Ctrl_Profile.ctrl.unitDecimalSpanEnable == false)
                    {
                        numericUpDownAnalogLower1.DecimalPlaces = 0;
                        numericUpDownAnalogUpper1.DecimalPlaces = 0;
                        numericUpDownAnalogLower2.DecimalPlaces = 0;
                        numericUpDownAnalogUpper2.DecimalPlaces = 0;

                        Ctrl_Profile.ctrl.fw_version_register_patch();

                    }else{
                        numericUpDownAnalogLower1.DecimalPlaces = 1;
                        numericUpDownAnalogUpper1.DecimalPlaces = 1;
                        numericUpDownAnalogLower2.DecimalPlaces = 1;
                        numericUpDownAnalogUpper2.DecimalPlaces = 1;
                    }
                }
                // The unit lists follow the capabilities that the unlock has just read.
                output_quantity_init();                 //Output Unit/Quantity List for Old v1.0.2

                //0x0030  2 unsigned char * 16     (16 ASCII Char)  R/W  0x2020
                //          Station ID (ascii code, big endian)
                ushort[] buf0 = new ushort[8];
                // Reads 8 registers (16 bytes) of station ID text starting at 0x30. Each
                // register's low byte goes to the even slot and its high byte to the odd slot.
                if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 0x30, (ushort)buf0.Length, ref buf0)) {
                    byte[] buf1 = new byte[20];
                    // data_len starts at all 16 bytes and is cut to the first zero byte's position
                    // plus one. For example, '1' and '2' followed by a zero low byte in the second
                    // register stop at byte 2, giving 3.
                    int data_len = buf0.Length * 2;
                    for ( int i=0; i<buf0.Length; i++ ) {
                        buf1[2 * i]   =  (byte)( buf0[i] );         //Lower byte
                        buf1[2 * i + 1] = (byte)( buf0[i] >> 8 );   //Upper byte
                        //test the '\0' in buffer[]
                        if (buf1[2 * i] == 0) {
                            data_len = 2 * i + 1;
                            break;
                        }
                        if (buf1[2 * i + 1] == 0) {
                            data_len = 2 * i + 2;
                            break;
                        }
                    }
                    // This takes the two characters just before the terminator: with data_len = 3
                    // it reads from offset 0, giving "12". With no zero at all, data_len stays 16
                    // and bytes 13 and 14 are used. A string shorter than two characters, or two
                    // characters that are not a number from 0 to 255, leaves serialStationID as it
                    // was.
                    byte station;
                    if (data_len >= 3 && byte.TryParse(Encoding.ASCII.GetString(buf1, data_len - 3, 2), out station))
                        Ctrl_Profile.ctrl.serialStationID = station;
                }

                // CheckInfoOriginalData's result is stored in factoryCalibDataEx before the output
                // configurations and the totalizer page are read.
                Ctrl_Profile.ctrl.factoryCalibDataEx = CheckInfoOriginalData(); //UI00 info_display.cs
                buttonLog.Text = "Log (" + ( LogEnable ? "ON" : "OFF") +")";      

                 // portOpen is synced again before the two output configurations are read.
                 Ctrl_Profile.ctrl.portOpen=Modbus_Poll.modbus.IsOpen();
                 output1_read_config();                         //sw_v1.0.2
                 output2_read_config();                         //sw_v.1.0.2
                #endregion

                #region  the FTM80/86 is with totalizer function; index = 5
                //totalizer initialization
                mainform_totalizer_tab();
                #endregion 

                #region check 'Flash Write Protect' Feature Capacity
                // Only devices that report write-protect support show the two protect buttons and
                // query register 0xA0. Bit 0x2000 of that register sets the active state, which
                // then locks the write buttons and warns the user.
                if (Ctrl_Profile.ctrl.unitFlashWriteProtectionSupport)
                {   //such as ftm94/95 support
                    button_Flash_Write_Protection.Visible = true;
                    button_Flash_Write_Protection_User.Visible = true;
                    ushort[] buf2 = new ushort[1];
                    
                    if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 0xA0, 1, ref buf2)){
                        button_Flash_Write_Protection.ActiveState =  (buf2[0] & 0x2000) != 0;
                        if (button_Flash_Write_Protection.ActiveState)
                        {
                            label_Flash_Write_Protection.Visible = true;
                            factory_ui_write_buttons_disable(!label_Flash_Write_Protection.Visible);
                            MessageBox.Show("FLASH UNDER WRITE PROTECTION!", "Modbus Status", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }else{
                        // A failed read counts as not protected.
                        button_Flash_Write_Protection.ActiveState = false;
                    }

                    // The warning label mirrors the final protect state, whether or not the read
                    // succeeded.
                    label_Flash_Write_Protection.Visible = button_Flash_Write_Protection.ActiveState;

                }else{
                    // Without support all three controls are hidden, and whatever state the main
                    // button already holds is copied to the user button below.
                    label_Flash_Write_Protection.Visible = false;
                    button_Flash_Write_Protection.Visible = false;
                    button_Flash_Write_Protection_User.Visible = false;
                }
                // The user-level button always mirrors the main button's state, whichever branch
                // ran.
                button_Flash_Write_Protection_User.ActiveState = button_Flash_Write_Protection.ActiveState;

                // Applies the write-button lock from the label once more, which also covers the
                // unsupported branch.
                factory_ui_write_buttons_disable(!label_Flash_Write_Protection.Visible);
                #endregion
            }else{
                // With no open port the title shows only the version code.
                this.Text = VersionCode;
            }

            // These three steps run on every click, whichever branch was taken and whether it
            // succeeded.
            Ctrl_Profile.ctrl.ctrlStatus = "Open Port";
            updateStatusLabel();

            Ctrl_Profile.ctrl.portOpen = Modbus_Poll.modbus.IsOpen();
            #endregion
        }

        /// <summary>
        /// Adds or removes the totalizer page to match the device's totalizer capability and keeps
        /// the factory page last. It updates both tab index fields, keeps the same page selected,
        /// then sizes the display-line boxes for expansion support.
        /// </summary>
        private void mainform_totalizer_tab()
        {
            bool tot;
            int curr_sel;

            curr_sel = tabControlMain.SelectedIndex;
            // Pages are rearranged only when the capability and unitEnableTotalizer disagree; when
            // they already agree, only the selection step and the expansion sizing below run.
            tot = Ctrl_Profile.ctrl.unitOutputTotalizer;        //for get a stable view
            if (tot) {
                //new 'totalizer' support
                //  from not support 
                if( !Ctrl_Profile.ctrl.unitEnableTotalizer ) {
                    // _delay_init stays true while the pages are rearranged and is cleared before
                    // the selection is reapplied below.
                    _delay_init = true;
                    if( Ctrl_Profile.ctrl.factoryModeEnabled){
                        // mainTabControl_busy_flag records whether the factory page was the
                        // selected tab before the move.
                        mainTabControl_busy_flag = curr_sel == mainTabControl_index_Factory;
                        //remove factory before adding totalizer
                        tabControlMain.Controls.Add(tabPageTotalizer);
                        // The totalizer page is appended first. The factory page is then removed
                        // and appended again, so it ends up after the totalizer page at index 6.
                        tabControlMain.Controls.Remove(tabPageFactory); // disappear because not tabbed view
                        Ctrl_Profile.ctrl.unitEnableTotalizer = true;
                        tabControlMain.Controls.Add(tabPageFactory);    // must behind the totalizer
                        mainTabControl_index_Totalizer=5;
                        mainTabControl_index_Factory=6;
                        //tab index adjust
                        if( curr_sel >= mainTabControl_index_Totalizer ) {
                            // A selection at or after index 5 moves up one to follow its page; for
                            // example, a factory page selected at 5 is now at 6.
                            curr_sel ++; }
                    } else {
                        Ctrl_Profile.ctrl.unitEnableTotalizer = true;
                        tabControlMain.Controls.Add(tabPageTotalizer);
                        // 100 keeps the factory index away from every real tab while the factory
                        // page is absent, so the display tick's index comparisons never match it.
                        mainTabControl_index_Factory=100;
                        mainTabControl_index_Totalizer=5; }

                }

            } else {
                //totalizer invalid
                if (Ctrl_Profile.ctrl.unitEnableTotalizer) {
                    _delay_init= true;
                    // Records whether the totalizer page was the selected tab before it is
                    // removed.
                    mainTabControl_busy_flag = curr_sel == mainTabControl_index_Totalizer;
                    Ctrl_Profile.ctrl.unitEnableTotalizer = false;
                    tabControlMain.Controls.Remove(tabPageTotalizer);
                    mainTabControl_index_Factory=5;
                    mainTabControl_index_Totalizer=100;
                    //tab index adjust
                    if( !Ctrl_Profile.ctrl.factoryModeEnabled && (curr_sel >= mainTabControl_index_Factory )) {
                        // Outside factory mode, a selection at or after index 5 moves down one
                        // once the page at 5 is gone. In factory mode the index is left as it was.
                        curr_sel --;
                    }
                }

            }

            // The selection is reapplied with _delay_init cleared. Changing SelectedIndex raises
            // the tab event; when it is unchanged, InitSelectedTab is called directly, so the page
            // is initialised either way.
            _delay_init = false;
            if( curr_sel != tabControlMain.SelectedIndex ) {
                //causes tab-event execute
               tabControlMain.SelectedIndex =  curr_sel;
            }else {
                InitSelectedTab( curr_sel );
            }

            #region 'Expansion' Support
            // to popup panel area
            if (Ctrl_Profile.ctrl.unitExpansionSpanEnable)
            {
                // With expansion span support, the decimal-point boxes appear and the display-line
                // boxes narrow from 212 to 120 pixels; without it, they are hidden and the boxes
                // widen back.
                comboBoxDecpLine1.Visible = true;
                comboBoxDecpLine2.Visible = true;

                comboBoxDispLine1.Size = new Size(120, 27);
                comboBoxDispLine2.Size = new Size(120, 27);

            }else{
                comboBoxDecpLine1.Visible = false;
                comboBoxDecpLine2.Visible = false;

                comboBoxDispLine1.Size = new Size(212, 27);
                comboBoxDispLine2.Size = new Size(212, 27);
            }
            #endregion
        }

        /// <summary>
        /// Shows the About box modally. The factory check runs after the dialog returns, so it sees
        /// factoryModeEnabled as it stands then.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox AboutDlg = new AboutBox();
            AboutDlg.ShowDialog();

            //Enable FactoryMode (Need the latest FW Ver_1.0ab)
            if( !bFactoryMode && Ctrl_Profile.ctrl.factoryModeEnabled) 
            {
                // bFactoryMode makes this block run at most once, so the factory page and the DAC
                // menu entry are never added twice.
                tabControlMain.Controls.Add(tabPageFactory);
                bFactoryMode = true;
                buttonInfo_Write.Visible = true;
                buttonInfo_Open.Visible = true;
                labelInfo_DAC_Title.Visible = true;
                labelInfo_Volt_Title.Visible = true;
                labelInfo_Curr_Title.Visible = true;
                labelInfo_OUT1_Title.Visible = true;
                labelInfo_OUT2_Title.Visible = true;
                labelInfo_OUT1_Voltage.Visible = true;
                labelInfo_OUT1_Current.Visible = true;
                labelInfo_OUT2_Voltage.Visible = true;

                labelFunit.Visible = true;
                textBox_Funit.Visible = true;
                label_SlopK.Visible = true;
                textBox_SlopeK.Visible = true;

                labelCompIDLabel.Visible = true;
                labelCompIDValue.Visible = true;

                labelHwAsmVersion.Visible = true;
                labelVersionHwAsm.Visible = true;

                ////update for sw_v1.0.2 Factory
                comboBoxOutGroup1.Items.Clear();
                comboBoxOutGroup2.Items.Clear();
                // The group boxes are refilled with the full output_groups list, without the
                // removals applied on open outside factory mode.
                foreach (String key in output_groups)
                {
                    comboBoxOutGroup1.Items.Add(key);
                    comboBoxOutGroup2.Items.Add(key);
                }
                // The factory page's index depends on whether the totalizer page is present: 5
                // without it (totalizer parked at 100), 6 when placed after it.
                if( !Ctrl_Profile.ctrl.unitEnableTotalizer ) {
                        mainTabControl_index_Factory   = 5;
                        mainTabControl_index_Totalizer = 100; }            //show factory tab
                else  { mainTabControl_index_Factory   = 6; mainTabControl_index_Totalizer = 5; }

                output2_ui_enable(Ctrl_Profile.ctrl.unitOutput2Mode, Ctrl_Profile.ctrl.unitEnableOutput2);

                //re-invoke of tabSelect operations
                InitSelectedTab(tabControlMain.SelectedIndex);

                // add a sub-item to execute the set-DAC page
                ToolStripMenuItem tItem  = new ToolStripMenuItem();
                // The DAC entry is created only once factory mode is enabled. Its Click is routed
                // to Menu_Set_DAC_Points_ClickHandler.
                tItem.Name   = "dynamicItem";
                tItem.Tag    = "Specify DAC Calibration Points";                // the item text
                tItem.Text   = "Set DAC Calib Points";                          // Show up on the dropdown list.
                tItem.Click += new EventHandler(Menu_Set_DAC_Points_ClickHandler);       // complete callback
                fileToolStripMenuItem.DropDownItems.Add(tItem);

            }
        }
        #endregion

        #region Menu File

        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Menu handler
        /// <summary>
        /// Runs the DAC calibration dialog modally with polling paused. When the port is open, the
        /// display timer stops and the title loses its station suffix.
        /// </summary>
        private void Menu_Set_DAC_Points_ClickHandler(object sender, EventArgs e)
        {
            ToolStripMenuItem tItem = (ToolStripMenuItem) sender ;
            if (Ctrl_Profile.ctrl.portOpen)
            {
                timerDisplay.Stop();
                this.Text = VersionCode;

            }

            UI05.Calib.SetDAC calib = new UI05.Calib.SetDAC();
            calib.ShowDialog();

            // portOpen is checked again after the dialog, so polling and the station title come
            // back only if the port is still open then.
            if (Ctrl_Profile.ctrl.portOpen)
            {
                timerDisplay.Start();
                this.Text = VersionCode + "  Station " + Ctrl_Profile.ctrl.unitTargetStationID.ToString() + "*";

            }
        }
        #endregion 
   
        #region LOGGER Open/Close Buttons
        /// <summary>
        /// The five interval items act as a radio group. Each handler checks its own item, unchecks
        /// the other four and sets plot_logger_interval in seconds: 1, 10, 30, 60 or 600.
        /// </summary>
        private void ToolStripMenuItem_1_second_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem_1_second.CheckState  = CheckState.Checked;
            ToolStripMenuItem_10_seconds.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_30_seconds.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_1_minute.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_10_minutes.CheckState = CheckState.Unchecked;

            plot_logger_interval = 1;
        }

        private void ToolStripMenuItem_10_seconds_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem_1_second.CheckState   = CheckState.Unchecked;
            ToolStripMenuItem_10_seconds.CheckState = CheckState.Checked;
            ToolStripMenuItem_30_seconds.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_1_minute.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_10_minutes.CheckState = CheckState.Unchecked;

            plot_logger_interval = 10;
        }

        private void ToolStripMenuItem_30_seconds_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem_1_second.CheckState   = CheckState.Unchecked;
            ToolStripMenuItem_10_seconds.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_30_seconds.CheckState = CheckState.Checked;
            ToolStripMenuItem_1_minute.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_10_minutes.CheckState = CheckState.Unchecked;

            plot_logger_interval = 30;
        }

        private void ToolStripMenuItem_1_minute_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem_1_second.CheckState   = CheckState.Unchecked;
            ToolStripMenuItem_10_seconds.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_30_seconds.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_1_minute.CheckState = CheckState.Checked;
            ToolStripMenuItem_10_minutes.CheckState = CheckState.Unchecked;

            plot_logger_interval = 60;
        }

        private void ToolStripMenuItem_10_minutes_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem_1_second.CheckState   = CheckState.Unchecked;
            ToolStripMenuItem_10_seconds.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_30_seconds.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_1_minute.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_10_minutes.CheckState = CheckState.Checked;

            plot_logger_interval = 600;
        }
        #endregion
        
        #region Display
        //Real-Time Chart Update, 2019-01-14
        private void timerDisplay_Tick(object sender, EventArgs e)
        {
            // Each tick reads 8 registers from address 0 as four 32-bit floats. Success plots and
            // displays them; failure closes the port and stops polling.
            ushort[] buf = new ushort[8];
            
            //0x00, 4 x 32Float R 
            if(Modbus_Poll.modbus.ReadUInt16(  Ctrl_Profile.ctrl.unitTargetStationID, 
                                                   0x0,     //	0x0000   4 float             R
                                                   (ushort)buf.Length, 
                                                   ref buf)
            ) {
                //Split Endian Processing for FTM94/95
                uint u32;
                // Two registers form one float. With reorderFloat the first register is the high
                // half, otherwise the second is; for example, registers 0x3F80 and 0x0000 with
                // reorderFloat give 0x3F800000, which is 1.0f.
                for (int i = 0; i < 4; i++) {
                    //Original Version
                    if( Modbus_Poll.modbus.reorderFloat) {                       //FTM94/95
                        u32 = buf[2 * i];
                        u32 <<= 16;
                        u32 += buf[2 * i + 1];

                    }else{                                                       //FTM82/84/90
                        u32 = buf[2 * i + 1];
                        u32 <<= 16;
                        u32 += buf[2 * i];

                    }
                    // GetBytes and ToSingle use the same byte order, so the 32 bits are
                    // reinterpreted unchanged as a float.
                    OutputValueNow[i] = BitConverter.ToSingle(BitConverter.GetBytes(u32), 0);
                }

                dt = DateTime.Now;
                now = dt.ToString("HH:mm:ss");

                // FirstEntry, raised on open, close and failure, restarts the chart. The sample
                // counter, timestamps and both series are cleared, and the view returns to
                // position 1 before the zoom is reapplied.
                if (FirstEntry == true)
                {
                    ViewPositionNow = 0;

                    plot_data_counter = 0;
                    plot_date_time.Clear();
                    chart1.Series[0].Points.Clear();    // added 2019-03-08
                    chart1.Series[1].Points.Clear();    // added 2019-03-08

                    ViewPositionStart = 1;      //workaround ChartAreas[0].Axis expression-member cause Counter dead lock

                    chart1.ChartAreas[0].AxisX.ScaleView.Position = 1;      //workaround
                    trackBar_XZoom_ValueChanged(null, null);

                    FirstEntry = false;
                }

                plot_date_time.Add(dt);

                // Once ViewPositionNow reaches ViewPositionStart + XZoomValueNow, the view jumps
                // to start at the current sample and the axis maximum moves one window ahead. With
                // a zoom of 60 and a start of 1, sample 61 moves the view to 61 and the maximum to
                // 121.
                if (ViewPositionNow == (ViewPositionStart + XZoomValueNow)) {
                    chart1.ChartAreas[0].AxisX.ScaleView.Position = ViewPositionNow;
                    chart1.ChartAreas[0].AxisX.ScaleView.Size = XZoomValueNow;
                    chart1.ChartAreas[0].AxisX.Maximum = ViewPositionNow + XZoomValueNow;
                    ViewPositionStart = ViewPositionNow;
                }

                // If the position is already past the window end, as when XZoomValueNow has
                // shrunk, the view jumps the same way but its size is not reset.
                if (ViewPositionNow > (ViewPositionStart + XZoomValueNow)) {
                    chart1.ChartAreas[0].AxisX.ScaleView.Position = ViewPositionNow;
                    chart1.ChartAreas[0].AxisX.Maximum = ViewPositionNow + XZoomValueNow;
                    ViewPositionStart = ViewPositionNow;
                }

                // The sample is plotted before the axis update below, which takes its extremes
                // from chart series 0 and 1.
                plot_add(OutputValueNow);

                #region Y1-Axis Update
                // If the lookup fails, for example on an empty series, the exception is swallowed
                // and data_max and data_min keep their last values.
                try
                {
                    DataPoint MaxPoint = chart1.Series[0].Points.FindMaxByValue("Y", 0);
                    data_max = MaxPoint.YValues[0];
                    DataPoint MinPoint = chart1.Series[0].Points.FindMinByValue("Y", 0);
                    data_min = MinPoint.YValues[0];
                }
                catch (Exception)
                {

                }

                // YZoom 0 fits the axis to the data: extremes rounded to two decimals, plus a 0.1
                // margin on each side. For example, max 3.456 and min 1.2 give limits 3.56 and 1.1
                // with an interval of 0.246.
                if (trackBar_YZoom.Value == 0)
                {
                    if (data_max < 0)
                    {
                        chart1.ChartAreas[0].AxisY.Maximum = Math.Round(data_max, 2) + 0.1;
                        chart1.ChartAreas[0].AxisY.Minimum = Math.Round(data_min, 2) - 0.1;

                    }else {
                        chart1.ChartAreas[0].AxisY.Maximum = Math.Round(data_max, 2) + 0.1;
                        chart1.ChartAreas[0].AxisY.Minimum = Math.Round(data_min, 2) - 0.1;
                    }

                    chart1.ChartAreas[0].AxisY.Interval = (chart1.ChartAreas[0].AxisY.Maximum - chart1.ChartAreas[0].AxisY.Minimum) / 10;

                    if ( (chart1.ChartAreas[0].AxisY.Maximum - chart1.ChartAreas[0].AxisY.Minimum) <= 0.1) {
                        numericUpDown_Max_Scale.Value = (decimal)chart1.ChartAreas[0].AxisY.Maximum + 0.1M;
                    } else {
                        numericUpDown_Max_Scale.Value = (decimal)chart1.ChartAreas[0].AxisY.Maximum;
                    }
                    numericUpDown_Min_Scale.Value = (decimal)chart1.ChartAreas[0].AxisY.Minimum;
                }
                else if (trackBar_YZoom.Value == 1)
                {

                    // YZoom 1 snaps to multiples of 5, chosen by the sign of the first channel's
                    // current reading. A non-negative reading raises the top to the next multiple
                    // above data_max (12.3 gives 15) and keeps the bottom from the last negative
                    // reading.
                    if (OutputValueNow[0] >= 0 && !float.IsNaN(OutputValueNow[0]))
                    {
                        chart1.ChartAreas[0].AxisY.Maximum = (double) ((int) data_max / 5 + 1) * 5;
                        chart1.ChartAreas[0].AxisY.Minimum = AxisY_min_initial;

                        AxisY_max_initial = chart1.ChartAreas[0].AxisY.Maximum;     // apply for ring buffer observtion

                    }
                    else if (OutputValueNow[0] < 0 && !float.IsNaN(OutputValueNow[0]))
                    {
                        // A negative reading lowers the bottom instead. Integer division truncates
                        // toward zero, so data_min -7.8 gives (-7 / 5 - 1) * 5 = -10; the top
                        // stays where the last non-negative reading left it.
                        chart1.ChartAreas[0].AxisY.Maximum = AxisY_max_initial;
                        chart1.ChartAreas[0].AxisY.Minimum = (double) ((int) data_min / 5 - 1) * 5;

                        AxisY_min_initial = chart1.ChartAreas[0].AxisY.Minimum;     // apply for ring buffer observtion

                    }else{

                        // A NaN reading sets both limits to NaN, which leaves the chart to pick
                        // the range itself.
                        chart1.ChartAreas[0].AxisY.Maximum = double.NaN;
                        chart1.ChartAreas[0].AxisY.Minimum = double.NaN;
                    }

                    // With NaN limits the span test is false and the decimal conversion throws, so
                    // the scale boxes fall back to 1000 and -1000. The same fallback applies when
                    // a limit lies outside a box's allowed range.
                    if ( (chart1.ChartAreas[0].AxisY.Maximum - chart1.ChartAreas[0].AxisY.Minimum) <= 1 ) {
                        numericUpDown_Max_Scale.Value = (decimal)chart1.ChartAreas[0].AxisY.Maximum + 1M;
                    }else{
                        try
                        {
                            numericUpDown_Max_Scale.Value = (decimal)chart1.ChartAreas[0].AxisY.Maximum;
                        }
                        catch
                        {
                            numericUpDown_Max_Scale.Value = 1000;
                        }
                    }
                    try
                    {
                        numericUpDown_Min_Scale.Value = (decimal)chart1.ChartAreas[0].AxisY.Minimum;
                    }
                    catch
                    {
                        numericUpDown_Min_Scale.Value = -1000;
                    }


                    // Ten grid intervals span the chosen range; for example, 15 down to -10 gives
                    // 2.5.
                    chart1.ChartAreas[0].AxisY.Interval = (chart1.ChartAreas[0].AxisY.Maximum - chart1.ChartAreas[0].AxisY.Minimum) / 10;
                }
                #endregion

                display_ch1(OutputValueNow[0]);

                #region Y2-Axis Update
                // Series 1's extremes follow the same swallowed-failure rule as series 0.
                try
                {
                    DataPoint MaxPoint_2 = chart1.Series[1].Points.FindMaxByValue("Y", 0);
                    data_max_2 = MaxPoint_2.YValues[0];
                    DataPoint MinPoint_2 = chart1.Series[1].Points.FindMinByValue("Y", 0);
                    data_min_2 = MinPoint_2.YValues[0];
                }
                catch (Exception)
                {

                }               
                // Axis Y2 uses the same multiple-of-5 snapping on the second channel. A NaN
                // reading, however, fixes it at -200 to 200 instead of leaving the range to the
                // chart.
                if (OutputValueNow[1] >= 0 && !float.IsNaN(OutputValueNow[1]))
                {
                    chart1.ChartAreas[0].AxisY2.Minimum = AxisY2_min_initial;
                    chart1.ChartAreas[0].AxisY2.Maximum = (double)((int)data_max_2 / 5 +1) * 5;
                    AxisY2_max_initial = chart1.ChartAreas[0].AxisY2.Maximum;
                    
                }
                else if (OutputValueNow[1] < 0 && !float.IsNaN(OutputValueNow[1]))
                {
                    chart1.ChartAreas[0].AxisY2.Maximum = AxisY2_max_initial;
                    chart1.ChartAreas[0].AxisY2.Minimum = (double)((int)data_min_2 / 5 - 1) * 5;
                    AxisY2_min_initial = chart1.ChartAreas[0].AxisY2.Minimum;

                    //2016-6-16 added for difference between int and float start
                }else{
                    chart1.ChartAreas[0].AxisY2.Maximum = 200.0;
                    chart1.ChartAreas[0].AxisY2.Minimum = -200.0;
                    //2016-6-16 added for difference between int and float end
                }

                chart1.ChartAreas[0].AxisY2.Interval = (chart1.ChartAreas[0].AxisY2.Maximum - chart1.ChartAreas[0].AxisY2.Minimum) / 10;
                #endregion

                display_ch2(OutputValueNow[1]);

                // ViewPositionNow advances once per successful read, feeding the scrolling checks
                // on the next tick.
                ViewPositionNow++;

                #region 'TabPage Factory' CTA and Board
                // add to last line of this else-if (V1.0.3)  2019-08-26, #Ref: UI05/Calib/SetDAC.cs 
                if ( tabControlMain.SelectedIndex == mainTabControl_index_Factory ) 
                {
                    // On the factory page, the fourth channel is shown as the CTA voltage with
                    // three decimals. A separate float read at register 1044 fills the temperature
                    // label, which stays unchanged if that read fails.
                    if( !float.IsNaN( OutputValueNow[3] )) {
                        label_fat_cta_volt.Text = OutputValueNow[3].ToString("F3"); }
                    else { label_fat_cta_volt.Text = "---";  }

                    float fttemp = 0;                   // board-temperature, float type

                    if ( Modbus_Poll.modbus.ReadSingleFloat ( Ctrl_Profile.ctrl.unitTargetStationID, 
                                                              1044 , ref fttemp)  ) {
                        if( !float.IsNaN( fttemp )) {
                            label_fat_air_temp.Text = fttemp.ToString("F2"); }
                        else { label_fat_air_temp.Text = "---";  }
                    }

                }else if ( tabControlMain.SelectedIndex == mainTabControl_index_Totalizer ) {
                    #region 'TabPage Totalizer'
                    //@before_view_update: 
                    //  1. total OD: DIN04 DEC04, flow M1 M2
                    //  2. total ID: DIN08 DEC08, flow M1 M2
                    //  3. velocity: DIN02 DEC02, M1=M2
                    //  4. flow:     DIN02 DEC02, M2=M1
                    //@after_view_update: 
                    //  1. total OD: DIN 52 DEC 20052, flow1=M1,  flow2=M2
                    //  2. total ID: DIN 56 DEC 20056, flow1=M1+M2
                    //  3. velocity: DIN1140, 

                    float[] data_velocity_flow = new float[2];
                    // On the totalizer page, two floats from 0x0474 give velocity and volume rate.
                    // The rate is stored in totalizer_instant_volume_rate and shown multiplied by
                    // totalizer_instant_unit_factor.
                    if ( Modbus_Poll.modbus.ReadFloat ( Ctrl_Profile.ctrl.unitTargetStationID,    //Station_ID
                                                        0x0474  , 2, ref data_velocity_flow)){
                        totalizer_instant_volume_rate = data_velocity_flow[1];
                        textBox_total1_velocity_rate.Text = data_velocity_flow[0].ToString();
                        textBox_total1_volume_rate.Text = (totalizer_instant_volume_rate*totalizer_instant_unit_factor).ToString();
                    }
                    int[] dlong = new int[2];
                    // Two 32-bit integers from 0x0480 fill the accumulation boxes; if a read
                    // fails, its boxes keep their old text.
                    if ( Modbus_Poll.modbus.ReadInt32 ( Ctrl_Profile.ctrl.unitTargetStationID,    //Station_ID
                                                        0x0480, 2, ref dlong) ) {
                        textBox_total1_accumulation_flow1.Text = dlong[0].ToString();
                        textBox_total1_accumulation_flow2.Text = dlong[1].ToString();
                    }
                    #endregion

                }
                #endregion            
            }
            else
            {
                #region Modbus Disconnection Handling
                //Close, 2016-7-1 added
                this.Text = VersionCode;

                // A failed read is handled like a manual close: the protect warning and the
                // write-button lock are cleared first.
                label_Flash_Write_Protection.Visible = false;                       //No Flash Write Protection alarm showed;
                factory_ui_write_buttons_disable(!label_Flash_Write_Protection.Visible);

                // The timer stops before the port closes and before the modal message box, whose
                // message loop would otherwise keep delivering ticks.
                timerDisplay.Stop();

                Modbus_Poll.modbus.Close();
                Modbus_Poll.modbus.busy = false;
                // FirstEntry makes the first successful tick after reopening clear and restart the
                // chart.
                FirstEntry = true;

                Ctrl_Profile.ctrl.portOpen = Modbus_Poll.modbus.IsOpen();
                
                this.Text = VersionCode;
                openToolStripMenuItem.Text = "&Open";

                MessageBox.Show("Modbus Communication Error, Stop Polling.", "Modbus Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                #endregion
            }
        }

        /// <summary>
        /// Shows the first channel in the format held in OutputDisplayFormat[0]. NaN, or quantity
        /// code 2 in OutputCfg[0], shows N/A instead.
        /// </summary>
        private void display_ch1(float value)
        {
            //use this syntax
            if (this.InvokeRequired)
            {
                // The UpdateTextBox method was called from a different thread than the thread on which the
                // control WholeControlsWindow was created. To prevent an InvalidOperationException, all accesses
                // to WholeControlsWindow must be made on the initializing thread.
                ui_cb_display myDelegate = display_ch1;
                Invoke(myDelegate, new object[] { value });
            } else {
                //do the work on the original thread:
                //NOTE: Float.NaN means Result not Determined
                if ( !Single.IsNaN(value) && OutputCfg[0].phyQuantity != 2) //a statement that would have caused the exception
                    labelValue1.Text = value.ToString( OutputDisplayFormat[0] );
                else  //FloatPhysicQuantity_Velocity
                    labelValue1.Text = "N/A";
            }
        }

        /// <summary>
        /// Works like display_ch1 for the second channel, except that NaN or quantity code 2 leaves
        /// the label empty.
        /// </summary>
        private void display_ch2(float value)
        {
            //use this syntax
            if (this.InvokeRequired)
            {
                // The UpdateTextBox method was called from a different thread than the thread on which the
                // control WholeControlsWindow was created. To prevent an InvalidOperationException, all accesses
                // to WholeControlsWindow must be made on the initializing thread.
                ui_cb_display myDelegate = display_ch2;
                Invoke(myDelegate, new object[] { value });
            } else {
                //do the work on the original thread:      
                //NOTE: Float.NaN means Result not Determined
                if ( !Single.IsNaN(value) && OutputCfg[1].phyQuantity != 2) //a statement that would have caused the exception
                    labelValue2.Text = value.ToString( OutputDisplayFormat[1] );
                else  //FloatPhysicQuantity_Velocity
                    labelValue2.Text = "";
            }
        }

        /// <summary>
        /// Sets a text box's text colour, re-running on the UI thread when needed, so the worker
        /// thread in paint_textbox_delay can call it.
        /// </summary>
        private void paint_textbox(TextBox ctrl, Color color)
        {
            if (this.InvokeRequired)
            {
                ui_cb_paint_textbox myDelegate = paint_textbox;
                Invoke(myDelegate, new object[] { ctrl, color });
            } else {
                ctrl.ForeColor = color;
            }
        }

        /// <summary>
        /// Flashes a text box in a colour for delay_ms milliseconds. The current colour is saved
        /// and the new one applied at once; a background thread then sleeps and restores the saved
        /// colour through paint_textbox. IsBackground keeps that thread from holding the process
        /// open at exit.
        /// </summary>
        private void paint_textbox_delay (TextBox ctrl, Color color, int delay_ms)
        {
            TextBox myCtrl = ctrl;
            Color back_color = myCtrl.ForeColor;

            myCtrl.ForeColor = color;
            new Thread(
                () =>
                {
                    Thread.Sleep( delay_ms );
                    paint_textbox(ctrl, back_color);
                }
            ){ IsBackground = true } 
            .Start();
        }

        /// <summary>
        /// Output 1's unit and quantity are read through fts_read_display_unit from addresses 0x9A
        /// and 0x9C into QuantityUnit[0].
        /// </summary>
        private void display_quantity_unit()
        {
            //Output port 1 read out unit and quantity
            Ctrl_Profile.ctrl.fts_read_display_unit(0x9A, 0x9C, ref QuantityUnit[0]);
        }

        private void display_decimal_init()
        {
            //init decimal rule line 1 and line 2
            ushort[] buf = { 0x2400 };
            uint data0;
            int data1;

            Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 0x474, 1, ref buf); //decimal point information of display line 1 and line 2
            data0 = (uint)buf[0] >> 10;
            data1 = (int)data0 % comboBoxDecpLine1.Items.Count;
            comboBoxDecpLine1.SelectedIndex = data1;
            data0 >>= 3;
            data1 = (int)data0 % comboBoxDecpLine2.Items.Count;
            comboBoxDecpLine2.SelectedIndex = data1;
        }

        /// <summary>
        /// Picks the unit lists from the device capabilities. With unitEnableCMM, m³/min is added,
        /// and Total1/Total2 go before OFF when the device has both a totalizer and a 16x2 display.
        /// The setting_lcm_unit_* indexes follow positions in the display lists, for example °C at
        /// 6 with CMM and 5 without.
        /// </summary>
        private void output_quantity_init()
        {
            ////Add additional "Total" when "Output2 UI Quantity/Unit" check the TRUE/FALSE value.
            ////UI Quantity/Unit List is Only Enable/Disalbe Value.
            ////Provide ON/OFF Function, Output group or Output ALL
            if (Ctrl_Profile.ctrl.unitEnableCMM) {
                OutputUnitFlow = new string[] { "m/s", "fts", "Nm³/h", "Nm/s", "L/min", "m³/min" };
                output_volume_units = new string[] { "Nm³/h", "L/min", "m³/min" };

                //*2016-1-9 added "m³/min" factory command
                if ( Ctrl_Profile.ctrl.unitOutputTotalizer & Ctrl_Profile.ctrl.unitEnableLCM16x2){        //16x2 LCM
                    // The non-short-circuit & still needs both flags true for the Total entries.
                    OutputUnitDisp = new string[] { "m/s", "fts", "Nm³/h", "Nm/s", "L/min", "m³/min", "°C", "°F", "Total1" , "OFF" };
                    OutputUnitDisp2 = new string[] { "m/s", "fts", "Nm³/h", "Nm/s", "L/min", "m³/min", "°C", "°F", "Total2" , "OFF" };
                }else{
                    OutputUnitDisp  = new string[] { "m/s", "fts", "Nm³/h", "Nm/s", "L/min", "m³/min", "°C", "°F", "OFF" };
                    OutputUnitDisp2 = new string[] { "m/s", "fts", "Nm³/h", "Nm/s", "L/min", "m³/min", "°C", "°F", "OFF" };
                }

                setting_lcm_unit_Flow_Last = 5;
                setting_lcm_unit_Temp_DegCelsius = 6;
                setting_lcm_unit_Temp_DegFahrenheit = 7;
                setting_lcm_unit_Unit_MAXIMUM = 8;

                //output1 and output2 comboBox settings
                if (comboBoxDispLine1.Items.Count != OutputUnitDisp.Length)
                {
                    comboBoxDispLine1.Items.Clear();
                    comboBoxDispLine2.Items.Clear();
                    foreach (String each in OutputUnitDisp) {
                        comboBoxDispLine1.Items.Add(each);
                    }
                    foreach (String each in OutputUnitDisp2) {
                        comboBoxDispLine2.Items.Add(each);
                    }
                }

            } else {
                OutputUnitFlow = new string[] { "m/s", "fts", "Nm³/h", "Nm/s", "L/min" };
                output_volume_units = new string[] { "Nm³/h", "L/min" };

                OutputUnitDisp = new string[] {  "m/s", "fts", "Nm³/h", "Nm/s", "L/min", "°C", "°F", "OFF" };
                OutputUnitDisp2 = new string[] { "m/s", "fts", "Nm³/h", "Nm/s", "L/min", "°C", "°F", "OFF" };

                setting_lcm_unit_Flow_Last = 4;
                setting_lcm_unit_Temp_DegCelsius = 5;
                setting_lcm_unit_Temp_DegFahrenheit = 6;
                setting_lcm_unit_Unit_MAXIMUM = 7;

                //output1 and output2 comboBox settings
                if (comboBoxDispLine1.Items.Count != OutputUnitDisp.Length) {
                    // Follows the same rebuild rule as the CMM branch.
                    comboBoxDispLine1.Items.Clear();
                    comboBoxDispLine2.Items.Clear();
                    foreach (String each in OutputUnitDisp) {
                        comboBoxDispLine1.Items.Add(each);
                    }
                    foreach (String each in OutputUnitDisp2) {
                        comboBoxDispLine2.Items.Add(each);
                    }
                }
            }
        }

        /// <summary>
        /// True only when the box has a selection and holds exactly the given strings in the same
        /// order. Any box with no selection, including an empty one, gives false.
        /// </summary>
        private bool combobox_items_is_match(ComboBox ctrl, String[] items)
        {
            if( ctrl.SelectedIndex == -1 ) { return false; }
            if( ctrl.Items.Count != items.Length ) { return false; }
            // match each
            for( int i = 0; i < items.Length; i++ ) {
                if (ctrl.Items[i].ToString() != items[i].ToString()){
                    return false;
                }
            }
            return true;
            
        }
        #endregion
    }
}
