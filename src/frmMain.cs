/*
 * Runs the main window of a bus test tool. On load it reads Settings.ini into the input controls.
 * On Start it copies the inputs back into the shared Settings fields, opens a Modbus connection
 * and hands the chosen action text to a BackgroundWorker. The worker dispatches on that text and
 * talks to devices through the Modbus object. It sends results to the log, the status group, the
 * scan table and the monitoring and production-test windows, through helpers that move onto the UI
 * thread with Invoke. Settings fields and the Modbus object's properties carry values from each
 * read to the display helpers, so a helper must run after the read that fills them. Stopping is
 * coordinated through Settings.uiStopAction and _ProdTestStop, and the worker's completion handler
 * re-enables the settings group.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.IO.Compression;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;

namespace CydeTia
{
    /// <summary>
    /// Main form of the RenteNia tool
    /// </summary>
    public class frmMain : Form
    {
        /// <summary>
        /// Size of log text buffer.
        /// </summary>
        private const int _LOGMAXTEXT = 5000;
        private const string PRODTEST_LABEL = "Prodtest V01";
        /// <summary>
        /// Title prefix of the monitoring window; the start handler and the hidden ProdTest button
        /// both append ",   running..." to it when they show that window.
        /// </summary>
        private const string MONITOR_LABEL = "Monitoring V02";

        /// <summary>
        /// Each action text is both the item shown in the action combo box and the key the
        /// background worker compares against, so renaming one changes display and dispatch
        /// together. The worker matches with ==, so spelling and case must agree exactly.
        /// </summary>
        private const string ACTION_CONTITEST = "Continuous Test";
        private const string ACTION_SCANBUS = "Scan Bus";
        private const string ACTION_SETADR = "Set Bus Address";
        private const string ACTION_READTDATA = "Read Target Data";
        private const string ACTION_UPGFIRMWARE = "Upgrade Firmware";
        private const string ACTION_PRODTEST = "Production Test (CB)";
        private const string ACTION_WRITESNR = "Write Snr";
        private const string ACTION_SETUPSENS = "Prepare Sensor";
        private const string ACTION_CALIBOFFSET = "Calibrate Offset";
        private const string ACTION_MONITOR = "Monitoring";

        /// <summary>
        /// Column counts for the two scan table layouts: TableColString gives the five columns of
        /// scan mode 1 and TableColSmartS the four of scan mode 2. The row count comes from
        /// Settings.uiLineCountTable instead.
        /// </summary>
        private enum TableProp : int
        {
            TableRowString = 21,
            TableColString = 5,
            TableRowSmartS = 10,
            TableColSmartS = 4
        };
        /// <summary>
        /// Delegate shapes for Control.Invoke, each matching a helper that calls itself again with
        /// boxed arguments when it runs off the UI thread: SetFuncCallback for UpdateSensorTable,
        /// SetFuncCallbackNoArg for ClearSensorTable, SetFuncCallbackTwoArgs for
        /// UpdateConStatDevices, and StringDelegate for WriteLog and SetChannelText.
        /// </summary>
        public delegate void SetFuncCallback(int argument1, int argument2, int argument3, int argument4);
        public delegate void SetFuncCallbackNoArg();
        public delegate void SetFuncCallbackTwoArgs(byte argument1, bool argument2);
        private delegate void StringDelegate(string s);
        /// <summary>
        /// Created anew by every Start click and then shared between the UI thread and the
        /// background worker. The worker's reads fill its properties and the update helpers format
        /// them, so a helper shows whatever the most recent read left there.
        /// </summary>
        private Modbus _modbus;
        /// <summary>
        /// Overwritten from Settings.DelayTimeB when the form loads. The worker uses it as the read
        /// timeout during scans and monitoring, and as a pause in milliseconds before offset
        /// calibration, address setting and data reads.
        /// </summary>
        private int _timeoutB = 500; // timeout between actions
        /// <summary>
        /// The scan loop sets this to true before each table update and breaks out of the pass once
        /// UpdateSensorTable has turned it false because the row index ran past the grid.
        /// </summary>
        private bool _TableUpdateOK = true;
        /// <summary>
        /// Grid of labels shown in tableSensor, indexed [row, column]; row 0 holds the headers and
        /// row n shows the nth address scanned in a pass.
        /// </summary>
        private Label[,] txtTableArray;
        /// <summary>
        /// Actions offered on every start. Load appends the firmware upgrade and production test
        /// entries when the settings allow them, and always appends monitoring last.
        /// </summary>
        private string[] ActionList = {ACTION_CONTITEST, 
                                            ACTION_SCANBUS,
                                            ACTION_SETADR, 
                                            ACTION_READTDATA, 
                                            ACTION_CALIBOFFSET
                                            };
        /// <summary>
        /// Per-row count of successful reads across passes, shown after the slash in the address
        /// cell. UpdateSensorTable increments it only on success and ClearSensorTable zeroes it for
        /// every data row.
        /// </summary>
        private int[] CntArray;
        /// <summary>
        /// Number of devices that answered in the most recent scan pass;
        /// UpdateControlsOfGrpStatusTarget shows it in the status line.
        /// </summary>
        private int _TargetNr;
        private Prodtest _ProdTest;
        /// <summary>
        /// The monitoring loop runs until this flag becomes true, and the scan loop ends after the
        /// current pass on it. Within this form it is only ever reset to false, at the start of
        /// those two loops.
        /// </summary>
        public bool _ProdTestStop = false;
        /// <summary>
        /// Monitoring window. The worker reads its device checkboxes and address boxes on each
        /// pass, and the UpdateMeasureForm helpers write its text boxes.
        /// </summary>
        private measure _Measure;

        private System.ComponentModel.IContainer components;
        private GroupBox gpbSettings;
        private Button btnStartCalibration;
        private Label txtPortNr;
        private Label txtAddressA104;
        private Label txtCOMPort;
        private ComboBox cmbCOMPorts;
        /// <summary>
        /// TCP port copied into Settings.uiPortTCPIP on Start. The designer limits it to 1500
        /// through 65535, so Load throws if Settings.ini holds a port outside that range.
        /// </summary>
        private NumericUpDown nudPortNr;
        /// <summary>
        /// Last address of a scan range. The worker scans from the target address up to this value
        /// inclusive, and refuses to scan when the target address is larger.
        /// </summary>
        private NumericUpDown nudAddressA104;
        private Label txtAddressRenteNia;
        /// <summary>
        /// Target address: the single device address for the read, write and calibration actions
        /// and the first address of a scan range. It is limited to 0 through 247, so it fits the
        /// byte the worker casts it to.
        /// </summary>
        private NumericUpDown nudAddressRenteNia;
        private Label txtUnitShunt;
        private Label txtShunt;
        private NumericUpDown nudShunt;
        private Label txtUnitTime;
        private Label txtTimeBetweenSteps;
        /// <summary>
        /// Delay value in seconds, at most 30. The worker scales it per action: 1000 ms per unit
        /// for the continuous test, 500 ms for monitoring and 250 ms for the production test.
        /// </summary>
        private NumericUpDown nudTimeBetweenSteps;
        private GroupBox gpbCalibration;
        private Label txtHeadline;
        private Label txtParam7;
        private Label txtParam6;
        private Label txtParam5;
        private Label txtVersion;
        private Label txtFirmwareDate;
        private Label txtAddress;
        private PictureBox picParam7;
        private PictureBox picParam6;
        private PictureBox picParam5;
        private PictureBox picVersionFW;
        private PictureBox picFirmwareDate;
        private PictureBox picTargetAdr;
        private GroupBox gpbLog;
        private RichTextBox rtbLog;
        private Label txtCalibrationMode;
        /// <summary>
        /// Action selector; its selected string goes unchanged to the background worker, which
        /// dispatches on it.
        /// </summary>
        private ComboBox cmbCalibrationMode;
        /// <summary>
        /// Runs the selected action off the UI thread; its DoWork and RunWorkerCompleted handlers
        /// are wired in InitializeComponent.
        /// </summary>
        private BackgroundWorker bgwDoWork;
        private Label txtIPAdr;
        /// <summary>
        /// Hidden serial number box. UpdateControls writes Settings.SerialNumber plus one into it,
        /// and the next Start copies that value back into Settings.SerialNumber.
        /// </summary>
        private NumericUpDown nudSerialNumber;
        private NumericUpDown nudFaNumber;
        private Label txtSerialNumber;
        private Label txtFaNumber;
        /// <summary>
        /// Labelled as the number of test cycles. Its value sets how many passes the continuous
        /// test makes; Scan Bus ignores it, and values up to 1024 are allowed.
        /// </summary>
        private NumericUpDown nudAddressD101;
        private Label txtAddressD101;
        private PictureBox pictureSnr;
        private Label txtSnr;
        /// <summary>
        /// Progress of the current pass. Its Maximum is set on each start from the address range,
        /// and it is stepped once per scanned address.
        /// </summary>
        private ProgressBar pbScan;
        /// <summary>
        /// Layout panel holding the labels of txtTableArray. The designer gives it five columns and
        /// two rows, and CreateAndInitSensorTable grows it to fit the grid.
        /// </summary>
        private TableLayoutPanel tableSensor;
        private Label txtStatusAll;
        /// <summary>
        /// Requests a stop through Settings.uiStopAction; within this form only the scan loop
        /// checks that value.
        /// </summary>
        private Button btnStop;
        private PictureBox picLogo;
        private Label txtParam8;
        private PictureBox picParam8;
        /// <summary>
        /// IP address text, at most 15 characters, copied into Settings.AddressTCPIP on Start.
        /// </summary>
        private TextBox txtBoxAddressTCPIP;
        private Button btnProdTest;

        /// <summary>
        /// Builds the controls only; Settings are applied later in frmMain_Load, so until the form
        /// loads every control holds the designer defaults.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads Settings.ini, fills the input controls and both combo boxes, builds the scan
        /// table, and creates the production-test and monitoring windows without showing them. The
        /// process exits if the ini file is missing or fails to parse.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // The relative file name resolves against the current working directory, which need
            // not be the program folder. Environment.Exit ends the whole process with exit code 0
            // even on this error.
            if (!File.Exists("Settings.ini"))
            {
                MessageBox.Show("Settings.ini not found!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(0);
            }
            // ParseIniFile fills the static Settings fields read below; a false result ends the
            // program the same way.
            if (!Settings.ParseIniFile())
            {
                MessageBox.Show("Settings.ini is corrupted!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(0);
            }
            // NumericUpDown throws ArgumentOutOfRangeException when Value lies outside Minimum and
            // Maximum. Each ini value must therefore fit the range set in InitializeComponent, for
            // example 0 to 247 for both addresses and 0 to 30 for the delay.
            nudAddressRenteNia.Value = Settings.AddressRenteNia;
            nudAddressA104.Value = Settings.AddressA104;
            nudAddressD101.Value = Settings.AddressD101;
            nudTimeBetweenSteps.Value = Settings.TimeBetweenSteps;
            // The shunt value is converted from double to decimal for the hidden three-decimal
            // box; Start still copies it back into Settings.Shunt.
            nudShunt.Value = (decimal)Settings.Shunt;
            nudFaNumber.Value = Settings.FaNumber;
            nudSerialNumber.Value = Settings.SerialNumber;
            // Read timeout and pause used by the worker, in milliseconds.
            _timeoutB = Settings.DelayTimeB;

            nudPortNr.Value = Settings.uiPortTCPIP;
            txtBoxAddressTCPIP.Text = Settings.AddressTCPIP;
            // Placeholder entry used when no serial port exists. Index 0 is then always
            // selectable, so cmbCOMPorts.SelectedItem is not null when Start is pressed.
            String itemString = "COM???";
            string[] serialPortList = SerialPort.GetPortNames();
            cmbCOMPorts.Items.AddRange(serialPortList);

            if (cmbCOMPorts.Items.Count > 0)
            {
                cmbCOMPorts.SelectedIndex = 0;
            }
            else
            {
                cmbCOMPorts.Items.Add(itemString);
                cmbCOMPorts.SelectedIndex = 0;
                MessageBox.Show("No serial COM Ports detected!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // TCP-IP is appended after the serial ports in every case. The Modbus constructor
            // receives the selected text as it is, whether a port name, the placeholder or TCP-IP.
            itemString = "TCP-IP";
            cmbCOMPorts.Items.Add(itemString);

            // The saved port is selected only if it is still listed; otherwise the first entry, a
            // detected port or the placeholder, stays selected.
            if (cmbCOMPorts.Items.Contains(Settings.COMPort))
            {
                cmbCOMPorts.SelectedItem = Settings.COMPort;
            }
           
            // The grid is built from Settings.uiScanMode and Settings.uiLineCountTable, so it must
            // follow ParseIniFile.
            CreateAndInitSensorTable();
            // Clearing drops the items set in the designer, so the list holds exactly ActionList
            // plus the optional entries added below.
            cmbCalibrationMode.Items.Clear();
            cmbCalibrationMode.Items.AddRange(ActionList);

            // A plain string comparison: only the exact lowercase text true enables the firmware
            // upgrade entry, so True or 1 leave it out.
            if (Settings.UpgradeControl == "true")
            {
                itemString = ACTION_UPGFIRMWARE;
                cmbCalibrationMode.Items.Add(itemString);
            }
            // The production test entry appears only when ProdTestEnable equals 1.
            if(Settings.ProdTestEnable == 1)
            {
                itemString = ACTION_PRODTEST;
                cmbCalibrationMode.Items.Add(itemString);
            }
            itemString = ACTION_MONITOR;
            cmbCalibrationMode.Items.Add(itemString);

            // Read Target Data is part of ActionList, so this test succeeds and that action is
            // preselected.
            if (cmbCalibrationMode.Items.Contains(ACTION_READTDATA))
            {
                cmbCalibrationMode.SelectedItem = ACTION_READTDATA;
            }
            // Both companion windows are created once here and then reused. The clear calls below
            // dereference _Measure, so they must stay after its creation.
            _ProdTest = new Prodtest(this);
            _Measure = new measure(this);
            clearMeasureForm();
            clearMeasureFormDevB();
            clearMeasureFormDevC();
            clearMeasureFormDevD();
        }

        #region Create and Init SensorTable 
        /// <summary>
        /// Builds the label grid for the scan table from Settings.uiScanMode. Mode 1 gets five
        /// columns: number, address and count, date and version, serial number, and current sum.
        /// Mode 2 gets four: number, address and count, temperature, and digital input. The grid
        /// has Settings.uiLineCountTable rows including the header row, so it can list that count
        /// minus one devices, and UpdateSensorTable and ClearSensorTable index the arrays built
        /// here.
        /// </summary>
        private void CreateAndInitSensorTable()
        {
            if (Settings.uiScanMode == 1)
            {
                // At least one row is needed because row 0 is written as the header; with 21 rows
                // the table holds the header and 20 devices.
                CntArray = new int[Settings.uiLineCountTable];
                txtTableArray = new Label[Settings.uiLineCountTable, (int)TableProp.TableColString];
                int RowTable = txtTableArray.GetLength(0);
                int ColTable = txtTableArray.GetLength(1);
                for (int i = 0; i < RowTable; i++)
                {
                    for (int j = 0; j < ColTable; j++)
                    {
                        txtTableArray[i, j] = new Label();
                        // Anchoring left and right stretches each label across its cell, while
                        // AutoSize keeps the label sized to its text.
                        txtTableArray[i, j].Anchor = (AnchorStyles.Left | AnchorStyles.Right);
                        txtTableArray[i, j].AutoSize = true;
                        // Placeholder for cells not yet filled; ClearSensorTable later resets data
                        // rows to empty text rather than to this placeholder.
                        txtTableArray[i, j].Text = " ---- ";
                    }
                    CntArray[i] = 0;
                }
                // The line breaks in these header texts match the two-line values
                // UpdateSensorTable writes into the same columns.
                txtTableArray[0, 0].Text = "Cur Nr";
                txtTableArray[0, 1].Text = " Adr/ \r\nCount";
                txtTableArray[0, 2].Text = "Date/ \r\nVersion";
                txtTableArray[0, 3].Text = "Snr";
                txtTableArray[0, 4].Text = "I-Sum";

                // Each header label gets its own Font object; the number column is one point
                // larger than the others.
                txtTableArray[0, 0].Font = new Font("Tahoma", 10, FontStyle.Bold, GraphicsUnit.Point, 0);
                txtTableArray[0, 1].Font = new Font("Tahoma", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
                txtTableArray[0, 2].Font = new Font("Tahoma", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
                txtTableArray[0, 3].Font = new Font("Tahoma", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
                txtTableArray[0, 4].Font = new Font("Tahoma", 9, FontStyle.Bold, GraphicsUnit.Point, 0);

                // Grows the panel's row count when the grid has more rows than the panel; the
                // designer starts it at 2, so with 21 rows it becomes 22.
                if (tableSensor.RowCount < RowTable)
                {
                    tableSensor.RowCount = RowTable + 1;
                }
                for (int i = 0; i < RowTable; i++)
                {
                    for (int j = 0; j < ColTable; j++)
                    {
                        // TableLayoutPanel.Controls.Add takes the column first and the row second,
                        // so label [i, j] lands in column j of row i.
                        tableSensor.Controls.Add(txtTableArray[i, j], j, i); // 3 = col 2 = row
                    }
                    // Adds one fixed 30-pixel row style per grid row, after the two styles the
                    // designer already created.
                    tableSensor.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
                }
                // Until the first scan this shows the grid's row count, header included. After a
                // scan, UpdateControlsOfGrpStatusTarget replaces it with the number of devices
                // found.
                txtStatusAll.Text = "Number of active Targets: " + RowTable.ToString();
            }
            else if (Settings.uiScanMode == 2)
            {
                // Same construction as mode 1 but with four columns, so the fifth designer column
                // stays empty.
                CntArray = new int[Settings.uiLineCountTable];
                txtTableArray = new Label[Settings.uiLineCountTable, (int)TableProp.TableColSmartS];
                int RowTable = txtTableArray.GetLength(0);
                int ColTable = txtTableArray.GetLength(1);
                for (int i = 0; i < RowTable; i++)
                {
                    for (int j = 0; j < ColTable; j++)
                    {
                        txtTableArray[i, j] = new Label();
                        txtTableArray[i, j].Anchor = (AnchorStyles.Left | AnchorStyles.Right);
                        txtTableArray[i, j].AutoSize = true;
                        txtTableArray[i, j].Text = " ---- ";
                    }
                    CntArray[i] = 0;
                }
                // These headers match what the mode 2 branch of UpdateSensorTable writes:
                // temperature in column 2 and digital input in column 3.
                txtTableArray[0, 0].Text = "Cur Nr";
                txtTableArray[0, 1].Text = " Adr/ \r\nCount";
                txtTableArray[0, 2].Text = "Temp";
                txtTableArray[0, 3].Text = "Digin";

                txtTableArray[0, 0].Font = new Font("Tahoma", 10, FontStyle.Bold, GraphicsUnit.Point, 0);
                txtTableArray[0, 1].Font = new Font("Tahoma", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
                txtTableArray[0, 2].Font = new Font("Tahoma", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
                txtTableArray[0, 3].Font = new Font("Tahoma", 9, FontStyle.Bold, GraphicsUnit.Point, 0);

                if (tableSensor.RowCount < RowTable)
                {
                    tableSensor.RowCount = RowTable + 1;
                }
                for (int i = 0; i < RowTable; i++)
                {
                    for (int j = 0; j < ColTable; j++)
                    {
                        tableSensor.Controls.Add(txtTableArray[i, j], j, i); // 3 = col 2 = row
                    }
                    tableSensor.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
                }
                txtStatusAll.Text = "Number of active Targets: " + RowTable.ToString();
            }
            else {
                // Any other scan mode only reports the error and leaves txtTableArray and CntArray
                // unset. The table helpers below index those arrays, so scanning requires scan
                // mode 1 or 2.
                MessageBox.Show("Error during setup of Scan Table!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region "Button Click Events"
        /// <summary>
        /// Starts the selected action. It copies the inputs into Settings, resets the progress bar
        /// and status icons, opens a new Modbus connection, opens the production test or monitoring
        /// window for those actions, and hands the action text to the background worker. If the
        /// first connection fails, the handler returns before the worker starts and the settings
        /// stay editable.
        /// </summary>
        public void btnConnect_Click(object sender, EventArgs e)
        {
            string actionselected;

            try
            {
                // The rest of the handler runs whatever the sender is. A click from the production
                // test window's OK button only adds a message box first, and any exception raised
                // by the comparison is shown and then passed over.
                if (sender.Equals(_ProdTest.btnOK))
                {
                    MessageBox.Show("OK button Mouse event");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.ToString());
            }

            // The worker reads only Settings, not the controls, so every input must be copied here
            // before RunWorkerAsync; inputs changed after the start do not affect the running
            // action.
            Settings.AddressRenteNia = (int)nudAddressRenteNia.Value;
            Settings.AddressA104 = (int)nudAddressA104.Value;
            Settings.AddressD101 = (int)nudAddressD101.Value;
            Settings.TimeBetweenSteps = (int)nudTimeBetweenSteps.Value;
            Settings.Shunt = (double)nudShunt.Value;
            Settings.FaNumber = (int)nudFaNumber.Value;
            Settings.SerialNumber = (int)nudSerialNumber.Value;
            // Set Bus Address later checks the device at uiAdrToSet, which is taken from the same
            // target address box.
            Settings.uiAdrToSet = (int)nudAddressRenteNia.Value;
            // Clears a Stop request left from the previous run; without it the next scan would
            // break after its first address.
            Settings.uiStopAction = 0;

            Settings.uiPortTCPIP = (int)nudPortNr.Value;
            Settings.AddressTCPIP = txtBoxAddressTCPIP.Text;

            // The bar's maximum is the step count between the first and last address. For
            // addresses 1 to 11 it is 10 while 11 addresses are stepped, and PerformStep stops at
            // the maximum, so the bar is full from the tenth address on. A single-address or
            // reversed range falls back to 50.
            if (Settings.AddressA104 > Settings.AddressRenteNia)
            {
                pbScan.Maximum = Settings.AddressA104 - Settings.AddressRenteNia;
            }
            else {
                pbScan.Maximum = 50;
            }

            pbScan.Value = 0;
            // Puts the status icons back to pending before any reads; the data read later switches
            // each icon to work and then to OK as its step succeeds.
            picTargetAdr.Image = picParam5.Image = picParam6.Image = picParam7.Image = picFirmwareDate.Image = picVersionFW.Image = Properties.Resources.pending;
            pictureSnr.Image = Properties.Resources.pending;

            // A new Modbus object per start, built from the selected port text; its log events go
            // to modbus_OnLog and from there into the log box.
            _modbus = new Modbus(cmbCOMPorts.SelectedItem.ToString(), new EventHandler(modbus_OnLog));
            _modbus.OnLog += new EventHandler(modbus_OnLog);
            // Closes the port first so InitRenteNia starts from a closed port.
            _modbus.ClosePort();

            //start action selection

            bool errorOccurred = false;

            // InitRenteNia must succeed before any action runs. On failure the port is closed and
            // the method returns before the groups are switched, so the settings stay enabled for
            // a retry.
            if (!_modbus.InitRenteNia())
            {
                errorOccurred = true;
            }

            if (errorOccurred)
            {
                System.Windows.Forms.MessageBox.Show("Communication to Target not possible!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _modbus.ClosePort();
                return;
            }
            // Disabling the settings group also disables the Start button inside it. This keeps
            // RunWorkerAsync from being called while the worker is busy, which would throw
            // InvalidOperationException. RunWorkerCompleted enables the group again.
            gpbCalibration.Enabled = true;
            gpbSettings.Enabled = false;

            actionselected = (string)cmbCalibrationMode.SelectedItem;
            // For the production test and monitoring actions, the matching window is recreated if
            // it was closed and disposed, shown if it has not been created yet, and only focused
            // if it is already open.
            if (actionselected == ACTION_PRODTEST)
            {
                if (_ProdTest != null)
                {
                    if (_ProdTest.IsDisposed)
                    {
                        _ProdTest = new Prodtest(this);
                    }
                    if (!_ProdTest.Created)
                    {
                        _ProdTest.Show();
                        _ProdTest.txtCustomMessage.Text = "Production Test started";
                        // The serial number is padded to five digits, so FA number 1234 with
                        // serial 22 gives the title Prodtest V01, SNR: 1234  00022.
                        _ProdTest.Text = "Prodtest V01, SNR: " + Settings.FaNumber.ToString() + "  " + Settings.SerialNumber.ToString("d5");
                    }
                    else
                    {
                        _ProdTest.Focus();
                    }
                }
            }
            else if (actionselected == ACTION_MONITOR)
            {
                if (_Measure != null)
                {
                    if (_Measure.IsDisposed)
                    {
                        _Measure = new measure(this);
                    }

                    if (!_Measure.Created)
                    {
                        // All four device panels are blanked before the window is shown, so values
                        // from a previous run do not stay visible.
                        clearMeasureForm();
                        clearMeasureFormDevB();
                        clearMeasureFormDevC();
                        clearMeasureFormDevD();
                        _Measure.Show();
                        _Measure.Text = MONITOR_LABEL + ",   running...";
                    }
                    else
                    {
                        _Measure.Focus();
                    }
                }
            }
            // The selected item is the action text; DoWork turns it back into a string with
            // ToString and compares it with the action constants.
            bgwDoWork.RunWorkerAsync(cmbCalibrationMode.SelectedItem);
        }

        /// <summary>
        /// Only raises Settings.uiStopAction. In this form the scan loop checks it after each
        /// address and after each pass; the monitoring loop and the single-device actions do not
        /// look at it.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            Settings.uiStopAction = 1;
        }
        #endregion

        #region Events
        // ------------------------------------------
        // Event System
        // ------------------------------------------
        private void modbus_OnLog(object sender, EventArgs e)
        {
            LogEventArgs m = e as LogEventArgs;
            WriteLog(m.Message);
        }
        #endregion
            #region "Functions"
            /// <summary>
            /// Appends one line to the log box from any thread. Off the UI thread it calls itself
            /// again through Control.Invoke, which blocks the worker until the line is written, so
            /// the log keeps the order of the calls.
            /// </summary>
            private void WriteLog(string message)
            {
                if (rtbLog.InvokeRequired)
                {
                    StringDelegate d = new StringDelegate(WriteLog);
                    object[] parms = new object[] { message };
                    this.Invoke(d, parms);
                }
                else
                {
                    // Once the box holds more than _LOGMAXTEXT characters, it is cleared in full
                    // before the next line is added.
                    if (rtbLog.TextLength > _LOGMAXTEXT)
                        rtbLog.Clear();
                    rtbLog.AppendText(message + Environment.NewLine);
                    // AppendText leaves the caret at the end, so scrolling to it keeps the newest
                    // line visible.
                    rtbLog.ScrollToCaret();
                }
            }

            /// <summary>
            /// Opens every relay. After InitQbloxx it switches off each of _modbus.Channels
            /// channels in order, then the three D101 outputs with indexes 1, 0 and 2. The first
            /// failing step logs a message and returns false at once, leaving the later outputs
            /// untouched. The port is closed only when all steps succeed.
            /// </summary>
            private bool SetAllRelaisOff()
            {
                if (!_modbus.InitQbloxx())
                {
                    return false;
                }

                // Channel indexes start at zero while the log numbers relays from 1, so index 0 is
                // reported as relay 1.
                for (int i = 0; i < _modbus.Channels; i++)
                {
                    if (!_modbus.RelaisOff(i))
                    {
                        WriteLog("Fehler beim Öffnen von Relais " + (i + 1).ToString() + "!");
                        return false;
                    }
                    else
                    {
                        WriteLog("Relais " + (i + 1).ToString() + " geöffnet!");
                    }
                }
                // D101 output indexes are logged plus one as well: 0x01 is reported as relay 2,
                // 0x00 as relay 1 and 0x02 as relay 3, in that switching order.
                if (!_modbus.OutputsOffD101(0x01))
                {
                    WriteLog("Fehler beim Öffnen von Relais 2 an D101!");
                    return false;
                }
                else
                {
                    WriteLog("Relais 2 an D101 geöffnet!");
                }
                if (!_modbus.OutputsOffD101(0x00))
                {
                    WriteLog("Fehler beim Öffnen von Relais 1 an D101!");
                    return false;
                }
                else
                {
                    WriteLog("Relais 1 an D101 geöffnet!");
                }
                if (!_modbus.OutputsOffD101(0x02))
                {
                    WriteLog("Fehler beim Öffnen von Relais 3 an D101!");
                    return false;
                }
                else
                {
                    WriteLog("Relais 3 an D101 geöffnet!");
                }

                _modbus.ClosePort();
                return true;
            }

            /// <summary>
            /// Repaints the status icons and refreshes the two number boxes from Settings, moving
            /// onto the UI thread when called from the worker.
            /// </summary>
            private void UpdateControls()
            {
                if (picParam5.InvokeRequired ||
                    picParam6.InvokeRequired ||
                    picParam7.InvokeRequired ||
                    picParam8.InvokeRequired ||
                    picTargetAdr.InvokeRequired ||
                    picFirmwareDate.InvokeRequired ||
                    picVersionFW.InvokeRequired ||

                    nudSerialNumber.InvokeRequired ||
                    nudFaNumber.InvokeRequired)
                {
                    // MethodInvoker takes no arguments, so the method simply runs itself again on
                    // the UI thread; Invoke waits until that call returns.
                    Invoke(new MethodInvoker(UpdateControls));
                }
                else
                {
                    // Update forces an immediate repaint of each picture box, so icon changes show
                    // while the worker is still running.
                    picParam5.Update();
                    picParam6.Update();
                    picParam7.Update();
                    picParam8.Update();
                    picTargetAdr.Update();
                    picFirmwareDate.Update();
                    picVersionFW.Update();

                    // Shows the current Settings serial number plus one, for example 22 shows as
                    // 23. Start copies this box back into Settings.SerialNumber, so that
                    // incremented value becomes the stored one at the next start.
                    nudSerialNumber.Value = Settings.SerialNumber + 1;
                    nudFaNumber.Value = Settings.FaNumber;
                }
            }

            /// <summary>
            /// Fills the status group from the last values read. Address, firmware date and version
            /// and serial number come from Settings. After them come either the RenteNia
            /// temperature and digital input values, or for other device IDs the Modbus
            /// temperatures, total current and switch states.
            /// </summary>
            private void UpdateControlsOfGrpStatusTarget()
            {
                if (txtSnr.InvokeRequired || txtAddress.InvokeRequired ||
                    txtFirmwareDate.InvokeRequired || txtVersion.InvokeRequired ||
                    txtParam5.InvokeRequired || txtParam6.InvokeRequired || txtParam7.InvokeRequired || txtParam8.InvokeRequired ||
                    txtStatusAll.InvokeRequired)
                {
                    Invoke(new MethodInvoker(UpdateControlsOfGrpStatusTarget));
                }
                else
                {
                    // BitConverter.GetBytes returns bytes in machine order, little-endian on the
                    // usual Windows targets, so byte 0 is the lowest; only the low four bytes are
                    // used.
                    byte[] ulongByte = BitConverter.GetBytes(Settings.ulAppdate);
                    // The 16-bit year is built with byte 1 as high byte and byte 0 as low byte.
                    // With bytes 0x01, 0x02, 0x05, 0x0A the year is 0x0201 = 513 and the text
                    // reads 10.05.513.
                    ushort year = (ushort)(ulongByte[1] << 8);
                    year |= ulongByte[0];

                    txtAddress.Text = "Address: " +
                        Settings.AddressRenteNia.ToString();

                    txtFirmwareDate.Text = "Date of FW: " +
                            ulongByte[3].ToString("d2") + "." + ulongByte[2].ToString("d2") + "." + year.ToString();

                    // The version text is byte 1 and byte 0 as two-digit decimals, then bytes 3
                    // and 2 as four hex digits; bytes 0x03, 0x01, 0xAB, 0x12 give 01.03.12AB.
                    ulongByte = BitConverter.GetBytes(Settings.ulAppVersion);
                    txtVersion.Text = "Version of FW: " +
                        ulongByte[1].ToString("d2") + "." + ulongByte[0].ToString("d2") +
                        "." + ulongByte[3].ToString("X2") + ulongByte[2].ToString("X2");

                    txtSnr.Text = "Serial-Nr.: " +
                        Settings.FaNumber.ToString() + "  " + Settings.SerialNumber.ToString("d5");

                    // Byte 0 of digitalIn drives the main switch text and byte 1 the protect text;
                    // any nonzero byte counts as on or OK.
                    ulongByte = BitConverter.GetBytes(_modbus.digitalIn);

                    // Devices reporting DEVICEID_RENTENIA show the values the RenteNia reads
                    // stored in Settings; every other device shows the Modbus object's parameters
                    // instead.
                    if (_modbus.deviceID == Modbus.DEVICEID_RENTENIA)
                    {
                        // X4 gives four uppercase hex digits with leading zeros, so a raw value of
                        // 255 appears as 00FFH.
                        txtParam5.Text = "ADC Raw Val: " +
                            Settings.TemperatureRaw.ToString("X4") + "H";

                        // The F format uses the current culture's default of two decimals, so 21.5
                        // is shown as 21.50.
                        txtParam6.Text = "Temperature:  " +
                            Settings.TemperatureReal.ToString("F") + " °C";

                        txtParam7.Text = "Digital In: " +
                            Settings.DigitalInput.ToString("X4") + "H";
                        txtParam8.Text = " --------- ";
                    }
                    else
                    {
                        txtParam5.Text = "Temperature 1: " +
                            _modbus.ParamTemperature1.ToString("F") + " °C";

                        txtParam6.Text = "Temperature 2:  " +
                            _modbus.ParamTemperature2.ToString("F") + " °C";

                        txtParam8.Text = "I-Total: " +
                            _modbus.ParamCurrentAll.ToString("F") + " A";

                        string str1;
                        if (ulongByte[0] > 0)
                            str1 = "Main Switch: ON";
                        else
                            str1 = "Main Switch: OFF";
                        if (ulongByte[1] > 0)
                            str1 += ", Protect: OK";
                        else
                            str1 += ", Protect: NOK";
                        txtParam7.Text = str1;
                    }

                    // _TargetNr is the found count of the last scan pass, or zero if no scan has
                    // run yet.
                    txtStatusAll.Text = "Number of active Targets: " + _TargetNr.ToString();
                }
            }

            /// <summary>
            /// Advances the scan bar by its Step, which the designer sets to 1, from any thread.
            /// </summary>
            private void UpdateProgressBar()
            {
                if (pbScan.InvokeRequired)
                {
                    Invoke(new MethodInvoker(UpdateProgressBar));
                }
                else
                {
                    pbScan.PerformStep();
                }
            }

            /// <summary>
            /// Sets the bar back to zero; the scan loop calls this at the start of every pass.
            /// </summary>
            private void ResetProgressBar()
            {
                if (pbScan.InvokeRequired)
                {
                    Invoke(new MethodInvoker(ResetProgressBar));
                }
                else
                {
                    pbScan.Value = 0;
                }
            }

            /// <summary>
            /// Writes the latest switch states, temperatures, total current and voltage into the
            /// production test window. Any exception raised while doing so is swallowed, so the
            /// scan loop keeps going.
            /// </summary>
            private void UpdateProdtestForm()
            {
                try
                {
                    if (_ProdTest.txtCustomMessage.InvokeRequired ||
                        _ProdTest.txtValueI.InvokeRequired ||
                        _ProdTest.txtValueU.InvokeRequired ||
                        _ProdTest.txtValueT1.InvokeRequired ||
                        _ProdTest.txtValueT2.InvokeRequired ||
                        _ProdTest.txtValueMS.InvokeRequired ||
                        _ProdTest.txtValueProtect.InvokeRequired)
                    {
                        Invoke(new MethodInvoker(UpdateProdtestForm));
                    }
                    else
                    {
                        // Same byte layout as in the status group: a nonzero byte 0 shows ON on
                        // green, a nonzero byte 1 shows OK on green, and a zero protect byte turns
                        // its box red.
                        byte[] digiArray = BitConverter.GetBytes(_modbus.digitalIn);

                        if (digiArray[0] > 0)
                        {
                            _ProdTest.txtValueMS.Text = "ON";
                            _ProdTest.txtValueMS.BackColor = Color.Lime;
                        }
                        else
                        {
                            _ProdTest.txtValueMS.Text = "OFF";
                            _ProdTest.txtValueMS.BackColor = Color.Snow;
                        }
                        if (digiArray[1] > 0)
                        {
                            _ProdTest.txtValueProtect.Text = "OK";
                            _ProdTest.txtValueProtect.BackColor = Color.Lime;
                        }
                        else
                        {
                            _ProdTest.txtValueProtect.Text = "NOK";
                            _ProdTest.txtValueProtect.BackColor = Color.Red;
                        }
                        // F1 rounds to one decimal, so 23.46 shows as 23.5°C.
                        _ProdTest.txtValueT1.Text = _modbus.ParamTemperature1.ToString("F1") + "°C";
                        _ProdTest.txtValueT2.Text = _modbus.ParamTemperature2.ToString("F1") + "°C";
                        _ProdTest.txtValueI.Text = _modbus.ParamCurrentAll.ToString("F1") + "A";
                        _ProdTest.txtValueU.Text = _modbus.ParamVoltage.ToString("F1") + "V";
                        _ProdTest.txtCustomMessage.Text = "Production Test running";
                    }
                }
                catch { }
            }

            /// <summary>
            /// Fills device panel A of the monitoring window from the Modbus object after a
            /// successful read: temperatures, total current, voltage, power and channels 1 to 8.
            /// The B, C and D panels use copies of this method that differ only in the controls
            /// they write. All four write the same status strip label, so it names the device read
            /// last.
            /// </summary>
            private void UpdateMeasureForm()
            {
                try
                {
                    if (_Measure.txtValueP.InvokeRequired ||
                        _Measure.txtValueI.InvokeRequired ||
                        _Measure.txtValueU.InvokeRequired ||
                        _Measure.txtTemper1.InvokeRequired ||
                        _Measure.txtTemper2.InvokeRequired ||
                        _Measure.txtCurr1.InvokeRequired ||
                        _Measure.txtCurr2.InvokeRequired ||
                        _Measure.txtCurr3.InvokeRequired ||
                        _Measure.txtCurr4.InvokeRequired ||
                        _Measure.txtCurr5.InvokeRequired ||
                        _Measure.txtCurr6.InvokeRequired ||
                        _Measure.txtCurr7.InvokeRequired ||
                        _Measure.txtCurr8.InvokeRequired ||
                        _Measure.grpDevA.InvokeRequired)
                    {
                        Invoke(new MethodInvoker(UpdateMeasureForm));
                    }
                    else
                    {
                        // Both the group title and the status strip take the device name from the
                        // last read, so the panel title follows whatever device answered at that
                        // address.
                        _Measure.grpDevA.Text = "Device A: " + _modbus._deviceName;
                        _Measure.tlStripStatusLbl1.Text = "Device: " + _modbus._deviceName;
                        _Measure.txtTemper1.Text = _modbus.ParamTemperature1.ToString("F1") + "°C";
                        _Measure.txtTemper2.Text = _modbus.ParamTemperature2.ToString("F1") + "°C";

                        _Measure.txtValueI.Text = _modbus.ParamCurrentAll.ToString("F1") + "A";
                        _Measure.txtValueU.Text = _modbus.ParamVoltage.ToString("F1") + "V";

                        // Fewer decimals are shown as power grows, so the text keeps a similar
                        // width: 7.25 shows as 7.250kW, 42.5 as 42.50kW and 123.4 as 123.4kW. A
                        // NaN value fails all three tests and keeps the previous text.
                        if (_modbus.ParamPower < 10)
                        {
                            _Measure.txtValueP.Text = _modbus.ParamPower.ToString("F3") + "kW";
                        }
                        else if ((_modbus.ParamPower >= 10) && (_modbus.ParamPower < 100))
                        {
                            _Measure.txtValueP.Text = _modbus.ParamPower.ToString("F2") + "kW";
                        }
                        else if (_modbus.ParamPower >= 100)
                        {
                            _Measure.txtValueP.Text = _modbus.ParamPower.ToString("F1") + "kW";
                        }

                        // Channel indexes start at zero, so channel 0x00 lands in the box numbered
                        // 1.
                        _Measure.txtCurr1.Text = _modbus.GetValueCurrentChannel(0x00).ToString("F1") + "A";
                        _Measure.txtCurr2.Text = _modbus.GetValueCurrentChannel(0x01).ToString("F1") + "A";
                        _Measure.txtCurr3.Text = _modbus.GetValueCurrentChannel(0x02).ToString("F1") + "A";
                        _Measure.txtCurr4.Text = _modbus.GetValueCurrentChannel(0x03).ToString("F1") + "A";
                        _Measure.txtCurr5.Text = _modbus.GetValueCurrentChannel(0x04).ToString("F1") + "A";
                        _Measure.txtCurr6.Text = _modbus.GetValueCurrentChannel(0x05).ToString("F1") + "A";
                        _Measure.txtCurr7.Text = _modbus.GetValueCurrentChannel(0x06).ToString("F1") + "A";
                        _Measure.txtCurr8.Text = _modbus.GetValueCurrentChannel(0x07).ToString("F1") + "A";
                    }
                }
                catch { }
            }

            /// <summary>
            /// Device B copy of UpdateMeasureForm: the same values and formatting, written to the B
            /// panel controls.
            /// </summary>
            private void UpdateMeasureFormDevB()
            {
                try
                {
                    if (_Measure.txtBValueP.InvokeRequired ||
                        _Measure.txtBValueI.InvokeRequired ||
                        _Measure.txtBValueU.InvokeRequired ||
                        _Measure.txtBTemper1.InvokeRequired ||
                        _Measure.txtBTemper2.InvokeRequired ||
                        _Measure.txtCurrB1.InvokeRequired ||
                        _Measure.txtCurrB2.InvokeRequired ||
                        _Measure.txtCurrB3.InvokeRequired ||
                        _Measure.txtCurrB4.InvokeRequired ||
                        _Measure.txtCurrB5.InvokeRequired ||
                        _Measure.txtCurrB6.InvokeRequired ||
                        _Measure.txtCurrB7.InvokeRequired ||
                        _Measure.txtCurrB8.InvokeRequired ||
                        _Measure.grpDevB.InvokeRequired)
                    {
                        Invoke(new MethodInvoker(UpdateMeasureFormDevB));
                    }
                    else
                    {
                        _Measure.grpDevB.Text = "Device B: " + _modbus._deviceName;
                        _Measure.tlStripStatusLbl1.Text = "Device: " + _modbus._deviceName;
                        _Measure.txtBTemper1.Text = _modbus.ParamTemperature1.ToString("F1") + "°C";
                        _Measure.txtBTemper2.Text = _modbus.ParamTemperature2.ToString("F1") + "°C";

                        _Measure.txtBValueI.Text = _modbus.ParamCurrentAll.ToString("F1") + "A";
                        _Measure.txtBValueU.Text = _modbus.ParamVoltage.ToString("F1") + "V";

                        // Same power formatting thresholds as for device A: below 10, from 10 to
                        // below 100, and from 100 up.
                        if (_modbus.ParamPower < 10)
                        {
                            _Measure.txtBValueP.Text = _modbus.ParamPower.ToString("F3") + "kW";
                        }
                        else if ((_modbus.ParamPower >= 10) && (_modbus.ParamPower < 100))
                        {
                            _Measure.txtBValueP.Text = _modbus.ParamPower.ToString("F2") + "kW";
                        }
                        else if (_modbus.ParamPower >= 100)
                        {
                            _Measure.txtBValueP.Text = _modbus.ParamPower.ToString("F1") + "kW";
                        }

                        _Measure.txtCurrB1.Text = _modbus.GetValueCurrentChannel(0x00).ToString("F1") + "A";
                        _Measure.txtCurrB2.Text = _modbus.GetValueCurrentChannel(0x01).ToString("F1") + "A";
                        _Measure.txtCurrB3.Text = _modbus.GetValueCurrentChannel(0x02).ToString("F1") + "A";
                        _Measure.txtCurrB4.Text = _modbus.GetValueCurrentChannel(0x03).ToString("F1") + "A";
                        _Measure.txtCurrB5.Text = _modbus.GetValueCurrentChannel(0x04).ToString("F1") + "A";
                        _Measure.txtCurrB6.Text = _modbus.GetValueCurrentChannel(0x05).ToString("F1") + "A";
                        _Measure.txtCurrB7.Text = _modbus.GetValueCurrentChannel(0x06).ToString("F1") + "A";
                        _Measure.txtCurrB8.Text = _modbus.GetValueCurrentChannel(0x07).ToString("F1") + "A";
                    }
                }
                catch { }
            }

            /// <summary>
            /// Device C copy of UpdateMeasureForm, writing the C panel controls.
            /// </summary>
            private void UpdateMeasureFormDevC()
            {
                try
                {
                    if (_Measure.txtCValueP.InvokeRequired ||
                        _Measure.txtCValueI.InvokeRequired ||
                        _Measure.txtCValueU.InvokeRequired ||
                        _Measure.txtCTemper1.InvokeRequired ||
                        _Measure.txtCTemper2.InvokeRequired ||
                        _Measure.txtCurrC1.InvokeRequired ||
                        _Measure.txtCurrC2.InvokeRequired ||
                        _Measure.txtCurrC3.InvokeRequired ||
                        _Measure.txtCurrC4.InvokeRequired ||
                        _Measure.txtCurrC5.InvokeRequired ||
                        _Measure.txtCurrC6.InvokeRequired ||
                        _Measure.txtCurrC7.InvokeRequired ||
                        _Measure.txtCurrC8.InvokeRequired ||
                        _Measure.grpDevC.InvokeRequired)
                    {
                        Invoke(new MethodInvoker(UpdateMeasureFormDevC));
                    }
                    else
                    {
                        _Measure.grpDevC.Text = "Device C: " + _modbus._deviceName;
                        _Measure.tlStripStatusLbl1.Text = "Device: " + _modbus._deviceName;
                        _Measure.txtCTemper1.Text = _modbus.ParamTemperature1.ToString("F1") + "°C";
                        _Measure.txtCTemper2.Text = _modbus.ParamTemperature2.ToString("F1") + "°C";

                        _Measure.txtCValueI.Text = _modbus.ParamCurrentAll.ToString("F1") + "A";
                        _Measure.txtCValueU.Text = _modbus.ParamVoltage.ToString("F1") + "V";

                        if (_modbus.ParamPower < 10)
                        {
                            _Measure.txtCValueP.Text = _modbus.ParamPower.ToString("F3") + "kW";
                        }
                        else if ((_modbus.ParamPower >= 10) && (_modbus.ParamPower < 100))
                        {
                            _Measure.txtCValueP.Text = _modbus.ParamPower.ToString("F2") + "kW";
                        }
                        else if (_modbus.ParamPower >= 100)
                        {
                            _Measure.txtCValueP.Text = _modbus.ParamPower.ToString("F1") + "kW";
                        }

                        _Measure.txtCurrC1.Text = _modbus.GetValueCurrentChannel(0x00).ToString("F1") + "A";
                        _Measure.txtCurrC2.Text = _modbus.GetValueCurrentChannel(0x01).ToString("F1") + "A";
                        _Measure.txtCurrC3.Text = _modbus.GetValueCurrentChannel(0x02).ToString("F1") + "A";
                        _Measure.txtCurrC4.Text = _modbus.GetValueCurrentChannel(0x03).ToString("F1") + "A";
                        _Measure.txtCurrC5.Text = _modbus.GetValueCurrentChannel(0x04).ToString("F1") + "A";
                        _Measure.txtCurrC6.Text = _modbus.GetValueCurrentChannel(0x05).ToString("F1") + "A";
                        _Measure.txtCurrC7.Text = _modbus.GetValueCurrentChannel(0x06).ToString("F1") + "A";
                        _Measure.txtCurrC8.Text = _modbus.GetValueCurrentChannel(0x07).ToString("F1") + "A";
                    }
                }
                catch { }
            }

            /// <summary>
            /// Device D copy of UpdateMeasureForm, writing the D panel controls.
            /// </summary>
            private void UpdateMeasureFormDevD()
            {
                try
                {
                    if (_Measure.txtDValueP.InvokeRequired ||
                        _Measure.txtDValueI.InvokeRequired ||
                        _Measure.txtDValueU.InvokeRequired ||
                        _Measure.txtDTemper1.InvokeRequired ||
                        _Measure.txtDTemper2.InvokeRequired ||
                        _Measure.txtCurrD1.InvokeRequired ||
                        _Measure.txtCurrD2.InvokeRequired ||
                        _Measure.txtCurrD3.InvokeRequired ||
                        _Measure.txtCurrD4.InvokeRequired ||
                        _Measure.txtCurrD5.InvokeRequired ||
                        _Measure.txtCurrD6.InvokeRequired ||
                        _Measure.txtCurrD7.InvokeRequired ||
                        _Measure.txtCurrD8.InvokeRequired ||
                        _Measure.grpDevD.InvokeRequired)
                    {
                        Invoke(new MethodInvoker(UpdateMeasureFormDevD));
                    }
                    else
                    {
                        _Measure.grpDevD.Text = "Device D: " + _modbus._deviceName;
                        _Measure.tlStripStatusLbl1.Text = "Device: " + _modbus._deviceName;
                        _Measure.txtDTemper1.Text = _modbus.ParamTemperature1.ToString("F1") + "°C";
                        _Measure.txtDTemper2.Text = _modbus.ParamTemperature2.ToString("F1") + "°C";

                        _Measure.txtDValueI.Text = _modbus.ParamCurrentAll.ToString("F1") + "A";
                        _Measure.txtDValueU.Text = _modbus.ParamVoltage.ToString("F1") + "V";

                        if (_modbus.ParamPower < 10)
                        {
                            _Measure.txtDValueP.Text = _modbus.ParamPower.ToString("F3") + "kW";
                        }
                        else if ((_modbus.ParamPower >= 10) && (_modbus.ParamPower < 100))
                        {
                            _Measure.txtDValueP.Text = _modbus.ParamPower.ToString("F2") + "kW";
                        }
                        else if (_modbus.ParamPower >= 100)
                        {
                            _Measure.txtDValueP.Text = _modbus.ParamPower.ToString("F1") + "kW";
                        }

                        _Measure.txtCurrD1.Text = _modbus.GetValueCurrentChannel(0x00).ToString("F1") + "A";
                        _Measure.txtCurrD2.Text = _modbus.GetValueCurrentChannel(0x01).ToString("F1") + "A";
                        _Measure.txtCurrD3.Text = _modbus.GetValueCurrentChannel(0x02).ToString("F1") + "A";
                        _Measure.txtCurrD4.Text = _modbus.GetValueCurrentChannel(0x03).ToString("F1") + "A";
                        _Measure.txtCurrD5.Text = _modbus.GetValueCurrentChannel(0x04).ToString("F1") + "A";
                        _Measure.txtCurrD6.Text = _modbus.GetValueCurrentChannel(0x05).ToString("F1") + "A";
                        _Measure.txtCurrD7.Text = _modbus.GetValueCurrentChannel(0x06).ToString("F1") + "A";
                        _Measure.txtCurrD8.Text = _modbus.GetValueCurrentChannel(0x07).ToString("F1") + "A";
                    }
                }
                catch { }
            }

            /// <summary>
            /// Fills boxes 9 to 16 of panel A from channels 0x08 to 0x0F; the worker calls it for
            /// devices reporting 12, 16 or 24 channels.
            /// </summary>
            private void UpdateMeasureForm16()
            {
                try
                {
                    if (_Measure.txtCurr9.InvokeRequired ||
                        _Measure.txtCurr10.InvokeRequired ||
                        _Measure.txtCurr11.InvokeRequired ||
                        _Measure.txtCurr12.InvokeRequired ||
                        _Measure.txtCurr13.InvokeRequired ||
                        _Measure.txtCurr14.InvokeRequired ||
                        _Measure.txtCurr15.InvokeRequired ||
                        _Measure.txtCurr16.InvokeRequired)
                    {
                        Invoke(new MethodInvoker(UpdateMeasureForm16));
                    }
                    else
                    {
                        // All eight indexes 0x08 to 0x0F are read, including when the worker
                        // called this for a 12-channel device.
                        _Measure.txtCurr9.Text = _modbus.GetValueCurrentChannel(0x08).ToString("F1") + "A";
                        _Measure.txtCurr10.Text = _modbus.GetValueCurrentChannel(0x09).ToString("F1") + "A";
                        _Measure.txtCurr11.Text = _modbus.GetValueCurrentChannel(0x0a).ToString("F1") + "A";
                        _Measure.txtCurr12.Text = _modbus.GetValueCurrentChannel(0x0b).ToString("F1") + "A";
                        _Measure.txtCurr13.Text = _modbus.GetValueCurrentChannel(0x0c).ToString("F1") + "A";
                        _Measure.txtCurr14.Text = _modbus.GetValueCurrentChannel(0x0d).ToString("F1") + "A";
                        _Measure.txtCurr15.Text = _modbus.GetValueCurrentChannel(0x0e).ToString("F1") + "A";
                        _Measure.txtCurr16.Text = _modbus.GetValueCurrentChannel(0x0f).ToString("F1") + "A";
                    }
                }
                catch { }
            }

            /// <summary>
            /// Device B copy: channels 0x08 to 0x0F go into boxes B9 to B16; the worker calls it
            /// for 16 or 24 channels.
            /// </summary>
            private void UpdateMeasureForm16DevB()
            {
                try
                {
                    if (_Measure.txtCurrB9.InvokeRequired ||
                        _Measure.txtCurrB10.InvokeRequired ||
                        _Measure.txtCurrB11.InvokeRequired ||
                        _Measure.txtCurrB12.InvokeRequired ||
                        _Measure.txtCurrB13.InvokeRequired ||
                        _Measure.txtCurrB14.InvokeRequired ||
                        _Measure.txtCurrB15.InvokeRequired ||
                        _Measure.txtCurrB16.InvokeRequired)
                    {
                        Invoke(new MethodInvoker(UpdateMeasureForm16DevB));
                    }
                    else
                    {
                        _Measure.txtCurrB9.Text = _modbus.GetValueCurrentChannel(0x08).ToString("F1") + "A";
                        _Measure.txtCurrB10.Text = _modbus.GetValueCurrentChannel(0x09).ToString("F1") + "A";
                        _Measure.txtCurrB11.Text = _modbus.GetValueCurrentChannel(0x0a).ToString("F1") + "A";
                        _Measure.txtCurrB12.Text = _modbus.GetValueCurrentChannel(0x0b).ToString("F1") + "A";
                        _Measure.txtCurrB13.Text = _modbus.GetValueCurrentChannel(0x0c).ToString("F1") + "A";
                        _Measure.txtCurrB14.Text = _modbus.GetValueCurrentChannel(0x0d).ToString("F1") + "A";
                        _Measure.txtCurrB15.Text = _modbus.GetValueCurrentChannel(0x0e).ToString("F1") + "A";
                        _Measure.txtCurrB16.Text = _modbus.GetValueCurrentChannel(0x0f).ToString("F1") + "A";
                    }
                }
                catch { }
            }

            /// <summary>
            /// Device C copy: channels 0x08 to 0x0F go into boxes C9 to C16.
            /// </summary>
            private void UpdateMeasureForm16DevC()
            {
                try
                {
                    if (_Measure.txtCurrC9.InvokeRequired ||
                        _Measure.txtCurrC10.InvokeRequired ||
                        _Measure.txtCurrC11.InvokeRequired ||
                        _Measure.txtCurrC12.InvokeRequired ||
                        _Measure.txtCurrC13.InvokeRequired ||
                        _Measure.txtCurrC14.InvokeRequired ||
                        _Measure.txtCurrC15.InvokeRequired ||
                        _Measure.txtCurrC16.InvokeRequired)
                    {
                        Invoke(new MethodInvoker(UpdateMeasureForm16DevC));
                    }
                    else
                    {
                        _Measure.txtCurrC9.Text = _modbus.GetValueCurrentChannel(0x08).ToString("F1") + "A";
                        _Measure.txtCurrC10.Text = _modbus.GetValueCurrentChannel(0x09).ToString("F1") + "A";
                        _Measure.txtCurrC11.Text = _modbus.GetValueCurrentChannel(0x0a).ToString("F1") + "A";
                        _Measure.txtCurrC12.Text = _modbus.GetValueCurrentChannel(0x0b).ToString("F1") + "A";
                        _Measure.txtCurrC13.Text = _modbus.GetValueCurrentChannel(0x0c).ToString("F1") + "A";
                        _Measure.txtCurrC14.Text = _modbus.GetValueCurrentChannel(0x0d).ToString("F1") + "A";
                        _Measure.txtCurrC15.Text = _modbus.GetValueCurrentChannel(0x0e).ToString("F1") + "A";
                        _Measure.txtCurrC16.Text = _modbus.GetValueCurrentChannel(0x0f).ToString("F1") + "A";
                    }
                }
                catch { }
            }

            /// <summary>
            /// Device D copy: channels 0x08 to 0x0F go into boxes D9 to D16.
            /// </summary>
            private void UpdateMeasureForm16DevD()
            {
                try
                {
                    if (_Measure.txtCurrD9.InvokeRequired ||
                        _Measure.txtCurrD10.InvokeRequired ||
                        _Measure.txtCurrD11.InvokeRequired ||
                        _Measure.txtCurrD12.InvokeRequired ||
                        _Measure.txtCurrD13.InvokeRequired ||
                        _Measure.txtCurrD14.InvokeRequired ||
                        _Measure.txtCurrD15.InvokeRequired ||
                        _Measure.txtCurrD16.InvokeRequired)
                    {
                        Invoke(new MethodInvoker(UpdateMeasureForm16DevD));
                    }
                    else
                    {
                        _Measure.txtCurrD9.Text = _modbus.GetValueCurrentChannel(0x08).ToString("F1") + "A";
                        _Measure.txtCurrD10.Text = _modbus.GetValueCurrentChannel(0x09).ToString("F1") + "A";
                        _Measure.txtCurrD11.Text = _modbus.GetValueCurrentChannel(0x0a).ToString("F1") + "A";
                        _Measure.txtCurrD12.Text = _modbus.GetValueCurrentChannel(0x0b).ToString("F1") + "A";
                        _Measure.txtCurrD13.Text = _modbus.GetValueCurrentChannel(0x0c).ToString("F1") + "A";
                        _Measure.txtCurrD14.Text = _modbus.GetValueCurrentChannel(0x0d).ToString("F1") + "A";
                        _Measure.txtCurrD15.Text = _modbus.GetValueCurrentChannel(0x0e).ToString("F1") + "A";
                        _Measure.txtCurrD16.Text = _modbus.GetValueCurrentChannel(0x0f).ToString("F1") + "A";
                    }
                }
                catch { }
            }

            /// <summary>
            /// Fills boxes 17 to 24 of panel A from channels 0x10 to 0x17; the worker calls it only
            /// for 24-channel devices, after the first two groups.
            /// </summary>
            private void UpdateMeasureForm24()
            {
                try
                {
                    if (_Measure.txtCurr17.InvokeRequired ||
                        _Measure.txtCurr18.InvokeRequired ||
                        _Measure.txtCurr19.InvokeRequired ||
                        _Measure.txtCurr20.InvokeRequired ||
                        _Measure.txtCurr21.InvokeRequired ||
                        _Measure.txtCurr22.InvokeRequired ||
                        _Measure.txtCurr23.InvokeRequired ||
                        _Measure.txtCurr24.InvokeRequired)
                    {
                        Invoke(new MethodInvoker(UpdateMeasureForm24));
                    }
                    else
                    {
                        _Measure.txtCurr17.Text = _modbus.GetValueCurrentChannel(0x10).ToString("F1") + "A";
                        _Measure.txtCurr18.Text = _modbus.GetValueCurrentChannel(0x11).ToString("F1") + "A";
                        _Measure.txtCurr19.Text = _modbus.GetValueCurrentChannel(0x12).ToString("F1") + "A";
                        _Measure.txtCurr20.Text = _modbus.GetValueCurrentChannel(0x13).ToString("F1") + "A";
                        _Measure.txtCurr21.Text = _modbus.GetValueCurrentChannel(0x14).ToString("F1") + "A";
                        _Measure.txtCurr22.Text = _modbus.GetValueCurrentChannel(0x15).ToString("F1") + "A";
                        _Measure.txtCurr23.Text = _modbus.GetValueCurrentChannel(0x16).ToString("F1") + "A";
                        _Measure.txtCurr24.Text = _modbus.GetValueCurrentChannel(0x17).ToString("F1") + "A";
                    }
                }
                catch { }
            }

            /// <summary>
            /// Device B copy: channels 0x10 to 0x17 go into boxes B17 to B24.
            /// </summary>
            private void UpdateMeasureForm24DevB()
            {
                try
                {
                    if (_Measure.txtCurrB17.InvokeRequired ||
                        _Measure.txtCurrB18.InvokeRequired ||
                        _Measure.txtCurrB19.InvokeRequired ||
                        _Measure.txtCurrB20.InvokeRequired ||
                        _Measure.txtCurrB21.InvokeRequired ||
                        _Measure.txtCurrB22.InvokeRequired ||
                        _Measure.txtCurrB23.InvokeRequired ||
                        _Measure.txtCurrB24.InvokeRequired)
                    {
                        Invoke(new MethodInvoker(UpdateMeasureForm24DevB));
                    }
                    else
                    {
                        _Measure.txtCurrB17.Text = _modbus.GetValueCurrentChannel(0x10).ToString("F1") + "A";
                        _Measure.txtCurrB18.Text = _modbus.GetValueCurrentChannel(0x11).ToString("F1") + "A";
                        _Measure.txtCurrB19.Text = _modbus.GetValueCurrentChannel(0x12).ToString("F1") + "A";
                        _Measure.txtCurrB20.Text = _modbus.GetValueCurrentChannel(0x13).ToString("F1") + "A";
                        _Measure.txtCurrB21.Text = _modbus.GetValueCurrentChannel(0x14).ToString("F1") + "A";
                        _Measure.txtCurrB22.Text = _modbus.GetValueCurrentChannel(0x15).ToString("F1") + "A";
                        _Measure.txtCurrB23.Text = _modbus.GetValueCurrentChannel(0x16).ToString("F1") + "A";
                        _Measure.txtCurrB24.Text = _modbus.GetValueCurrentChannel(0x17).ToString("F1") + "A";
                    }
                }
                catch { }
            }

            /// <summary>
            /// Device C copy: channels 0x10 to 0x17 go into boxes C17 to C24.
            /// </summary>
            private void UpdateMeasureForm24DevC()
            {
                try
                {
                    if (_Measure.txtCurrC17.InvokeRequired ||
                        _Measure.txtCurrC18.InvokeRequired ||
                        _Measure.txtCurrC19.InvokeRequired ||
                        _Measure.txtCurrC20.InvokeRequired ||
                        _Measure.txtCurrC21.InvokeRequired ||
                        _Measure.txtCurrC22.InvokeRequired ||
                        _Measure.txtCurrC23.InvokeRequired ||
                        _Measure.txtCurrC24.InvokeRequired)
                    {
                        Invoke(new MethodInvoker(UpdateMeasureForm24DevC));
                    }
                    else
                    {
                        _Measure.txtCurrC17.Text = _modbus.GetValueCurrentChannel(0x10).ToString("F1") + "A";
                        _Measure.txtCurrC18.Text = _modbus.GetValueCurrentChannel(0x11).ToString("F1") + "A";
                        _Measure.txtCurrC19.Text = _modbus.GetValueCurrentChannel(0x12).ToString("F1") + "A";
                        _Measure.txtCurrC20.Text = _modbus.GetValueCurrentChannel(0x13).ToString("F1") + "A";
                        _Measure.txtCurrC21.Text = _modbus.GetValueCurrentChannel(0x14).ToString("F1") + "A";
                        _Measure.txtCurrC22.Text = _modbus.GetValueCurrentChannel(0x15).ToString("F1") + "A";
                        _Measure.txtCurrC23.Text = _modbus.GetValueCurrentChannel(0x16).ToString("F1") + "A";
                        _Measure.txtCurrC24.Text = _modbus.GetValueCurrentChannel(0x17).ToString("F1") + "A";
                    }
                }
                catch { }
            }

            /// <summary>
            /// Device D copy: channels 0x10 to 0x17 go into boxes D17 to D24.
            /// </summary>
            private void UpdateMeasureForm24DevD()
            {
                try
                {
                    if (_Measure.txtCurrD17.InvokeRequired ||
                        _Measure.txtCurrD18.InvokeRequired ||
                        _Measure.txtCurrD19.InvokeRequired ||
                        _Measure.txtCurrD20.InvokeRequired ||
                        _Measure.txtCurrD21.InvokeRequired ||
                        _Measure.txtCurrD22.InvokeRequired ||
                        _Measure.txtCurrD23.InvokeRequired ||
                        _Measure.txtCurrD24.InvokeRequired)
                    {
                        Invoke(new MethodInvoker(UpdateMeasureForm24DevD));
                    }
                    else
                    {
                        _Measure.txtCurrD17.Text = _modbus.GetValueCurrentChannel(0x10).ToString("F1") + "A";
                        _Measure.txtCurrD18.Text = _modbus.GetValueCurrentChannel(0x11).ToString("F1") + "A";
                        _Measure.txtCurrD19.Text = _modbus.GetValueCurrentChannel(0x12).ToString("F1") + "A";
                        _Measure.txtCurrD20.Text = _modbus.GetValueCurrentChannel(0x13).ToString("F1") + "A";
                        _Measure.txtCurrD21.Text = _modbus.GetValueCurrentChannel(0x14).ToString("F1") + "A";
                        _Measure.txtCurrD22.Text = _modbus.GetValueCurrentChannel(0x15).ToString("F1") + "A";
                        _Measure.txtCurrD23.Text = _modbus.GetValueCurrentChannel(0x16).ToString("F1") + "A";
                        _Measure.txtCurrD24.Text = _modbus.GetValueCurrentChannel(0x17).ToString("F1") + "A";
                    }
                }
                catch { }
            }

            /// <summary>
            /// Colours the address box of one monitoring device. Codes 1 to 4 pick devices A to D
            /// and paint the box green when connected or red when not. Codes 5 to 8 return devices
            /// A to D to the neutral colour and ignore bConState, and any other code changes
            /// nothing.
            /// </summary>
            public void UpdateConStatDevices(byte ucDevice, bool bConState)
            {
                try
                {
                    if (_Measure.nudAdrDevA.InvokeRequired ||
                        _Measure.nudAdrDevB.InvokeRequired ||
                        _Measure.nudAdrDevC.InvokeRequired ||
                        _Measure.nudAdrDevD.InvokeRequired)
                    {
                        // The two-argument delegate lets Invoke run this same method on the UI
                        // thread with the original device code and state as boxed arguments.
                        SetFuncCallbackTwoArgs d = new SetFuncCallbackTwoArgs(UpdateConStatDevices);
                        object[] parms = new object[] { ucDevice, bConState };
                        this.Invoke(d, parms);
                    }
                    else
                    {
                        if (ucDevice == 1)
                        {
                            if (bConState == true)
                            {
                                _Measure.nudAdrDevA.BackColor = Color.Lime;
                            }
                            else
                                _Measure.nudAdrDevA.BackColor = Color.Red;
                        }
                        else if (ucDevice == 2)
                        {
                            if (bConState == true)
                            {
                                _Measure.nudAdrDevB.BackColor = Color.Lime;
                            }
                            else
                                _Measure.nudAdrDevB.BackColor = Color.Red;
                        }
                        else if (ucDevice == 3)
                        {
                            if (bConState == true)
                            {
                                _Measure.nudAdrDevC.BackColor = Color.Lime;
                            }
                            else
                                _Measure.nudAdrDevC.BackColor = Color.Red;
                        }
                        else if (ucDevice == 4)
                        {
                            if (bConState == true)
                            {
                                _Measure.nudAdrDevD.BackColor = Color.Lime;
                            }
                            else
                                _Measure.nudAdrDevD.BackColor = Color.Red;
                        }
                        else if (ucDevice == 5)
                        {
                            _Measure.nudAdrDevA.BackColor = Color.FloralWhite;
                        }
                        else if (ucDevice == 6)
                        {
                            _Measure.nudAdrDevB.BackColor = Color.FloralWhite;
                        }
                        else if (ucDevice == 7)
                        {
                            _Measure.nudAdrDevC.BackColor = Color.FloralWhite;
                        }
                        else if (ucDevice == 8)
                        {
                            _Measure.nudAdrDevD.BackColor = Color.FloralWhite;
                        }
                    }
                }
                catch { }
            }

            /// <summary>
            /// Blanks every value box of device panel A, including all 24 current boxes, on the UI
            /// thread. Unlike the update helpers it has no try block, so _Measure must exist; Load
            /// and the start handler call it only after the window has been created.
            /// </summary>
            public void clearMeasureForm()
            {
                if (_Measure.txtValueP.InvokeRequired ||
                    _Measure.txtValueI.InvokeRequired ||
                    _Measure.txtValueU.InvokeRequired ||
                    _Measure.txtTemper1.InvokeRequired ||
                    _Measure.txtTemper2.InvokeRequired ||
                    _Measure.txtCurr1.InvokeRequired ||
                    _Measure.txtCurr2.InvokeRequired ||
                    _Measure.txtCurr3.InvokeRequired ||
                    _Measure.txtCurr4.InvokeRequired ||
                    _Measure.txtCurr5.InvokeRequired ||
                    _Measure.txtCurr6.InvokeRequired ||
                    _Measure.txtCurr7.InvokeRequired ||
                    _Measure.txtCurr8.InvokeRequired ||
                    _Measure.txtCurr9.InvokeRequired ||
                    _Measure.txtCurr10.InvokeRequired ||
                    _Measure.txtCurr11.InvokeRequired ||
                    _Measure.txtCurr12.InvokeRequired ||
                    _Measure.txtCurr13.InvokeRequired ||
                    _Measure.txtCurr14.InvokeRequired ||
                    _Measure.txtCurr15.InvokeRequired ||
                    _Measure.txtCurr16.InvokeRequired ||
                    _Measure.txtCurr17.InvokeRequired ||
                    _Measure.txtCurr18.InvokeRequired ||
                    _Measure.txtCurr19.InvokeRequired ||
                    _Measure.txtCurr20.InvokeRequired ||
                    _Measure.txtCurr21.InvokeRequired ||
                    _Measure.txtCurr22.InvokeRequired ||
                    _Measure.txtCurr23.InvokeRequired ||
                    _Measure.txtCurr24.InvokeRequired)
                {
                    Invoke(new MethodInvoker(clearMeasureForm));
                }
                else
                {
                    _Measure.txtTemper1.Text = "";
                    _Measure.txtTemper2.Text = "";
                    _Measure.txtValueI.Text = "";
                    _Measure.txtValueU.Text = "";
                    _Measure.txtValueP.Text = "";
                    _Measure.txtCurr1.Text = "";
                    _Measure.txtCurr2.Text = "";
                    _Measure.txtCurr3.Text = "";
                    _Measure.txtCurr4.Text = "";
                    _Measure.txtCurr5.Text = "";
                    _Measure.txtCurr6.Text = "";
                    _Measure.txtCurr7.Text = "";
                    _Measure.txtCurr8.Text = "";
                    _Measure.txtCurr9.Text = "";
                    _Measure.txtCurr10.Text = "";
                    _Measure.txtCurr11.Text = "";
                    _Measure.txtCurr12.Text = "";
                    _Measure.txtCurr13.Text = "";
                    _Measure.txtCurr14.Text = "";
                    _Measure.txtCurr15.Text = "";
                    _Measure.txtCurr16.Text = "";
                    _Measure.txtCurr17.Text = "";
                    _Measure.txtCurr18.Text = "";
                    _Measure.txtCurr19.Text = "";
                    _Measure.txtCurr20.Text = "";
                    _Measure.txtCurr21.Text = "";
                    _Measure.txtCurr22.Text = "";
                    _Measure.txtCurr23.Text = "";
                    _Measure.txtCurr24.Text = "";
                }
            }

            /// <summary>
            /// Device B copy of clearMeasureForm, blanking the B panel.
            /// </summary>
            public void clearMeasureFormDevB()
            {
                if (_Measure.txtBValueP.InvokeRequired ||
                    _Measure.txtBValueI.InvokeRequired ||
                    _Measure.txtBValueU.InvokeRequired ||
                    _Measure.txtBTemper1.InvokeRequired ||
                    _Measure.txtBTemper2.InvokeRequired ||
                    _Measure.txtCurrB1.InvokeRequired ||
                    _Measure.txtCurrB2.InvokeRequired ||
                    _Measure.txtCurrB3.InvokeRequired ||
                    _Measure.txtCurrB4.InvokeRequired ||
                    _Measure.txtCurrB5.InvokeRequired ||
                    _Measure.txtCurrB6.InvokeRequired ||
                    _Measure.txtCurrB7.InvokeRequired ||
                    _Measure.txtCurrB8.InvokeRequired ||
                    _Measure.txtCurrB9.InvokeRequired ||
                    _Measure.txtCurrB10.InvokeRequired ||
                    _Measure.txtCurrB11.InvokeRequired ||
                    _Measure.txtCurrB12.InvokeRequired ||
                    _Measure.txtCurrB13.InvokeRequired ||
                    _Measure.txtCurrB14.InvokeRequired ||
                    _Measure.txtCurrB15.InvokeRequired ||
                    _Measure.txtCurrB16.InvokeRequired ||
                    _Measure.txtCurrB17.InvokeRequired ||
                    _Measure.txtCurrB18.InvokeRequired ||
                    _Measure.txtCurrB19.InvokeRequired ||
                    _Measure.txtCurrB20.InvokeRequired ||
                    _Measure.txtCurrB21.InvokeRequired ||
                    _Measure.txtCurrB22.InvokeRequired ||
                    _Measure.txtCurrB23.InvokeRequired ||
                    _Measure.txtCurrB24.InvokeRequired)
                {
                    Invoke(new MethodInvoker(clearMeasureFormDevB));
                }
                else
                {
                    _Measure.txtBTemper1.Text = "";
                    _Measure.txtBTemper2.Text = "";
                    _Measure.txtBValueI.Text = "";
                    _Measure.txtBValueU.Text = "";
                    _Measure.txtBValueP.Text = "";
                    _Measure.txtCurrB1.Text = "";
                    _Measure.txtCurrB2.Text = "";
                    _Measure.txtCurrB3.Text = "";
                    _Measure.txtCurrB4.Text = "";
                    _Measure.txtCurrB5.Text = "";
                    _Measure.txtCurrB6.Text = "";
                    _Measure.txtCurrB7.Text = "";
                    _Measure.txtCurrB8.Text = "";
                    _Measure.txtCurrB9.Text = "";
                    _Measure.txtCurrB10.Text = "";
                    _Measure.txtCurrB11.Text = "";
                    _Measure.txtCurrB12.Text = "";
                    _Measure.txtCurrB13.Text = "";
                    _Measure.txtCurrB14.Text = "";
                    _Measure.txtCurrB15.Text = "";
                    _Measure.txtCurrB16.Text = "";
                    _Measure.txtCurrB17.Text = "";
                    _Measure.txtCurrB18.Text = "";
                    _Measure.txtCurrB19.Text = "";
                    _Measure.txtCurrB20.Text = "";
                    _Measure.txtCurrB21.Text = "";
                    _Measure.txtCurrB22.Text = "";
                    _Measure.txtCurrB23.Text = "";
                    _Measure.txtCurrB24.Text = "";
                }
            }

            /// <summary>
            /// Device C copy of clearMeasureForm, blanking the C panel.
            /// </summary>
            public void clearMeasureFormDevC()
            {
                if (_Measure.txtCValueP.InvokeRequired ||
                    _Measure.txtCValueI.InvokeRequired ||
                    _Measure.txtCValueU.InvokeRequired ||
                    _Measure.txtCTemper1.InvokeRequired ||
                    _Measure.txtCTemper2.InvokeRequired ||
                    _Measure.txtCurrC1.InvokeRequired ||
                    _Measure.txtCurrC2.InvokeRequired ||
                    _Measure.txtCurrC3.InvokeRequired ||
                    _Measure.txtCurrC4.InvokeRequired ||
                    _Measure.txtCurrC5.InvokeRequired ||
                    _Measure.txtCurrC6.InvokeRequired ||
                    _Measure.txtCurrC7.InvokeRequired ||
                    _Measure.txtCurrC8.InvokeRequired ||
                    _Measure.txtCurrC9.InvokeRequired ||
                    _Measure.txtCurrC10.InvokeRequired ||
                    _Measure.txtCurrC11.InvokeRequired ||
                    _Measure.txtCurrC12.InvokeRequired ||
                    _Measure.txtCurrC13.InvokeRequired ||
                    _Measure.txtCurrC14.InvokeRequired ||
                    _Measure.txtCurrC15.InvokeRequired ||
                    _Measure.txtCurrC16.InvokeRequired ||
                    _Measure.txtCurrC17.InvokeRequired ||
                    _Measure.txtCurrC18.InvokeRequired ||
                    _Measure.txtCurrC19.InvokeRequired ||
                    _Measure.txtCurrC20.InvokeRequired ||
                    _Measure.txtCurrC21.InvokeRequired ||
                    _Measure.txtCurrC22.InvokeRequired ||
                    _Measure.txtCurrC23.InvokeRequired ||
                    _Measure.txtCurrC24.InvokeRequired)
                {
                    Invoke(new MethodInvoker(clearMeasureFormDevC));
                }
                else
                {
                    _Measure.txtCTemper1.Text = "";
                    _Measure.txtCTemper2.Text = "";
                    _Measure.txtCValueI.Text = "";
                    _Measure.txtCValueU.Text = "";
                    _Measure.txtCValueP.Text = "";
                    _Measure.txtCurrC1.Text = "";
                    _Measure.txtCurrC2.Text = "";
                    _Measure.txtCurrC3.Text = "";
                    _Measure.txtCurrC4.Text = "";
                    _Measure.txtCurrC5.Text = "";
                    _Measure.txtCurrC6.Text = "";
                    _Measure.txtCurrC7.Text = "";
                    _Measure.txtCurrC8.Text = "";
                    _Measure.txtCurrC9.Text = "";
                    _Measure.txtCurrC10.Text = "";
                    _Measure.txtCurrC11.Text = "";
                    _Measure.txtCurrC12.Text = "";
                    _Measure.txtCurrC13.Text = "";
                    _Measure.txtCurrC14.Text = "";
                    _Measure.txtCurrC15.Text = "";
                    _Measure.txtCurrC16.Text = "";
                    _Measure.txtCurrC17.Text = "";
                    _Measure.txtCurrC18.Text = "";
                    _Measure.txtCurrC19.Text = "";
                    _Measure.txtCurrC20.Text = "";
                    _Measure.txtCurrC21.Text = "";
                    _Measure.txtCurrC22.Text = "";
                    _Measure.txtCurrC23.Text = "";
                    _Measure.txtCurrC24.Text = "";
                }
            }

            /// <summary>
            /// Device D copy of clearMeasureForm, blanking the D panel.
            /// </summary>
            public void clearMeasureFormDevD()
            {
                if (_Measure.txtDValueP.InvokeRequired ||
                    _Measure.txtDValueI.InvokeRequired ||
                    _Measure.txtDValueU.InvokeRequired ||
                    _Measure.txtDTemper1.InvokeRequired ||
                    _Measure.txtDTemper2.InvokeRequired ||
                    _Measure.txtCurrD1.InvokeRequired ||
                    _Measure.txtCurrD2.InvokeRequired ||
                    _Measure.txtCurrD3.InvokeRequired ||
                    _Measure.txtCurrD4.InvokeRequired ||
                    _Measure.txtCurrD5.InvokeRequired ||
                    _Measure.txtCurrD6.InvokeRequired ||
                    _Measure.txtCurrD7.InvokeRequired ||
                    _Measure.txtCurrD8.InvokeRequired ||
                    _Measure.txtCurrD9.InvokeRequired ||
                    _Measure.txtCurrD10.InvokeRequired ||
                    _Measure.txtCurrD11.InvokeRequired ||
                    _Measure.txtCurrD12.InvokeRequired ||
                    _Measure.txtCurrD13.InvokeRequired ||
                    _Measure.txtCurrD14.InvokeRequired ||
                    _Measure.txtCurrD15.InvokeRequired ||
                    _Measure.txtCurrD16.InvokeRequired ||
                    _Measure.txtCurrD17.InvokeRequired ||
                    _Measure.txtCurrD18.InvokeRequired ||
                    _Measure.txtCurrD19.InvokeRequired ||
                    _Measure.txtCurrD20.InvokeRequired ||
                    _Measure.txtCurrD21.InvokeRequired ||
                    _Measure.txtCurrD22.InvokeRequired ||
                    _Measure.txtCurrD23.InvokeRequired ||
                    _Measure.txtCurrD24.InvokeRequired)
                {
                    Invoke(new MethodInvoker(clearMeasureFormDevD));
                }
                else
                {
                    _Measure.txtDTemper1.Text = "";
                    _Measure.txtDTemper2.Text = "";
                    _Measure.txtDValueI.Text = "";
                    _Measure.txtDValueU.Text = "";
                    _Measure.txtDValueP.Text = "";
                    _Measure.txtCurrD1.Text = "";
                    _Measure.txtCurrD2.Text = "";
                    _Measure.txtCurrD3.Text = "";
                    _Measure.txtCurrD4.Text = "";
                    _Measure.txtCurrD5.Text = "";
                    _Measure.txtCurrD6.Text = "";
                    _Measure.txtCurrD7.Text = "";
                    _Measure.txtCurrD8.Text = "";
                    _Measure.txtCurrD9.Text = "";
                    _Measure.txtCurrD10.Text = "";
                    _Measure.txtCurrD11.Text = "";
                    _Measure.txtCurrD12.Text = "";
                    _Measure.txtCurrD13.Text = "";
                    _Measure.txtCurrD14.Text = "";
                    _Measure.txtCurrD15.Text = "";
                    _Measure.txtCurrD16.Text = "";
                    _Measure.txtCurrD17.Text = "";
                    _Measure.txtCurrD18.Text = "";
                    _Measure.txtCurrD19.Text = "";
                    _Measure.txtCurrD20.Text = "";
                    _Measure.txtCurrD21.Text = "";
                    _Measure.txtCurrD22.Text = "";
                    _Measure.txtCurrD23.Text = "";
                    _Measure.txtCurrD24.Text = "";
                }
            }

            /// <summary>
            /// Writes one row of the scan table. indexRow selects the row, and SensorAdr and cycles
            /// go into the address cell; cycles is the one-based pass number. updateMode 0 marks a
            /// failed read in red, while any other value marks a success in green and counts it.
            /// The other cells come from Settings and the Modbus object, so the caller must have
            /// read or reset those values first.
            /// </summary>
            private void UpdateSensorTable(int indexRow, int SensorAdr, int updateMode, int cycles)
            {
                if (tableSensor.InvokeRequired)
                {
                    SetFuncCallback d = new SetFuncCallback(UpdateSensorTable);
                    object[] parms = new object[] { indexRow, SensorAdr, updateMode, cycles };
                    // All four values travel as boxed arguments, so the UI thread sees exactly the
                    // values of this call.
                    this.Invoke(d, parms);
                }
                else
                {
                    int RowTable = txtTableArray.GetLength(0);
                    // An index past the grid shows a modal error, clamps the write to the last row
                    // and clears _TableUpdateOK, so the scan loop stops after this address. With
                    // 21 rows, the 21st scanned address gives index 21, is written into row 20 and
                    // ends the pass. The worker waits inside Invoke until the message box is
                    // closed.
                    if (indexRow >= RowTable)
                    {
                        MessageBox.Show("Target Table overflow!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        indexRow = RowTable - 1;
                        _TableUpdateOK = false;
                    }
                    if (Settings.uiScanMode == 1)
                    {
                        String strTemp = "   ";
                        // Appends the label this code assigns to each listed device ID after the
                        // address; any other ID gets three spaces instead.
                        if (_modbus.deviceID == 0x07D5)
                        {
                            strTemp = " (108)";
                        }
                        else if (_modbus.deviceID == 0x07D6)
                        {
                            strTemp = " (116)";
                        }
                        else if (_modbus.deviceID == 0x07D7)
                        {
                            strTemp = " (208)";
                        }
                        else if (_modbus.deviceID == 0x07D8)
                        {
                            strTemp = " (124)";
                        }
                        else if (_modbus.deviceID == 0x07D9)
                        {
                            strTemp = " (AIO 24)";
                        }

                        txtTableArray[indexRow, 0].Text = indexRow.ToString();
                        // A failed read leaves the success count unchanged, so address 5 failing
                        // in pass 3 after two earlier successes shows 5 (ERR) over 3 / 2.
                        if (updateMode == 0)
                        {
                            txtTableArray[indexRow, 1].Text =
                                SensorAdr.ToString() + " (ERR)\r\n" + cycles.ToString() + " / " + CntArray[indexRow].ToString();
                            txtTableArray[indexRow, 1].BackColor = Color.Red;
                        }
                        else
                        {
                            // A success is counted before the text is built, so the first
                            // successful pass shows 1 / 1.
                            CntArray[indexRow]++;
                            txtTableArray[indexRow, 1].Text =
                                SensorAdr.ToString() + strTemp + "\r\n" + cycles.ToString() + " / " + CntArray[indexRow].ToString();
                            txtTableArray[indexRow, 1].BackColor = Color.Lime;
                        }

                        // Same date and version decoding as in UpdateControlsOfGrpStatusTarget,
                        // here split over two lines of one cell.
                        byte[] ulongByte = BitConverter.GetBytes(Settings.ulAppdate);
                        ushort year = (ushort)(ulongByte[1] << 8);
                        year |= ulongByte[0];

                        txtTableArray[indexRow, 2].Text =
                            ulongByte[3].ToString("d2") + "." + ulongByte[2].ToString("d2") + "." + year.ToString() + "\r\n";

                        ulongByte = BitConverter.GetBytes(Settings.ulAppVersion);
                        txtTableArray[indexRow, 2].Text +=
                            ulongByte[1].ToString("d2") + "." + ulongByte[0].ToString("d2") +
                            "." + ulongByte[3].ToString("X2") + ulongByte[2].ToString("X2");

                        // FA number on the first line and the serial number padded to five digits
                        // on the second.
                        txtTableArray[indexRow, 3].Text =
                            Settings.FaNumber.ToString() + "\r\n" + Settings.SerialNumber.ToString("d5");

                        // After a failed read the worker resets these sources to fixed markers
                        // before calling here. An error row therefore shows 99.99 A and zeroed
                        // date, version and serial fields rather than the previous device's
                        // values.
                        txtTableArray[indexRow, 4].Text =
                            _modbus.ParamCurrentAll.ToString("F") + " A";
                    }
                    else if (Settings.uiScanMode == 2)
                    {
                        txtTableArray[indexRow, 0].Text = indexRow.ToString();
                        if (updateMode == 0)
                        {
                            txtTableArray[indexRow, 1].Text =
                                SensorAdr.ToString() + " (ERR)\r\n" + cycles.ToString() + " / " + CntArray[indexRow].ToString();
                            txtTableArray[indexRow, 1].BackColor = Color.Red;
                        }
                        else
                        {
                            CntArray[indexRow]++;
                            txtTableArray[indexRow, 1].Text =
                                SensorAdr.ToString() + "\r\n" + cycles.ToString() + " / " + CntArray[indexRow].ToString();
                            txtTableArray[indexRow, 1].BackColor = Color.Lime;
                        }

                        txtTableArray[indexRow, 2].Text =
                            Settings.TemperatureReal.ToString("F") + " °C";

                        txtTableArray[indexRow, 3].Text =
                            Settings.DigitalInput.ToString("X4") + "H";
                    }
                }
            }

            /// <summary>
            /// Empties every data row of the scan table and resets its colour and success count.
            /// The scan and monitoring actions call it once before their loops.
            /// </summary>
            private void ClearSensorTable()
            {
                if (tableSensor.InvokeRequired)
                {
                    this.Invoke(new SetFuncCallbackNoArg(ClearSensorTable));
                }
                else
                {
                    int RowTable = txtTableArray.GetLength(0);
                    int ColTable = txtTableArray.GetLength(1);

                    // Starting at row 1 keeps the header row.
                    for (int i = 1; i < RowTable; i++)
                    {
                        for (int j = 0; j < ColTable; j++)
                        {
                            txtTableArray[i, j].ResetText();
                            txtTableArray[i, j].BackColor = SystemColors.Control;
                        }
                        CntArray[i] = 0;
                    }
                }
            }
            #endregion

            /// <summary>
            /// Runs the selected action on the worker thread. The action text picks one or more
            /// blocks in order: a connection check for single-device actions, the monitoring loop,
            /// the scan loop for scan, continuous and production tests, the external firmware
            /// upgrade, offset calibration, bus address setting and the data read. Any block can
            /// end the run early by setting e.Result to false and returning. Reaching the end
            /// closes the port and sets e.Result to true.
            /// </summary>
            private void bgwDoWork_DoWork(object sender, DoWorkEventArgs e)
            {
                string actionselected = e.Argument.ToString();
                byte SensorAdr;
                byte lastAdr;
                // Both addresses come from boxes limited to 247, so the byte casts keep their
                // values.
                SensorAdr = (byte)Settings.AddressRenteNia;
                lastAdr = (byte)Settings.AddressA104;
                WriteLog("Action List element: " + actionselected);

                // Single-device actions first check that the target answers; on failure the port
                // is closed and the run ends with false.
                if (actionselected == ACTION_WRITESNR ||
                        actionselected == ACTION_READTDATA ||
                        actionselected == ACTION_CALIBOFFSET
                        )
                {
                    if (!_modbus.CheckConnectionTarget(SensorAdr))
                    {
                        WriteLog("MT> Communication to Target not possible!");
                        e.Result = false;
                        _modbus.ClosePort();
                        return;
                    }
                }

                // Monitoring polls up to four devices set up in the monitoring window, then sleeps
                // and repeats. Inside the loop the only exits are _ProdTestStop becoming true and
                // a failed reopen after a missing device.
                if (actionselected == ACTION_MONITOR)
                {
                    // Sets the read timeout to _timeoutB for polling; if that fails the run ends.
                    if (!_modbus.ModbusReadSetTimeout(_timeoutB))
                    {
                        e.Result = false;
                        return;
                    }

                    ClearSensorTable();
                    _ProdTestStop = false;
                    // Start value only; each device branch overwrites ucMonAdr from its address
                    // box before using it.
                    byte ucMonAdr = 0xF7;
                    while (_ProdTestStop == false)
                    {
                        // The enable checkbox and address are read on every pass, so changes in
                        // the monitoring window take effect on the next pass.
                        if (_Measure.enDevA.Checked == true)
                        {
                            ucMonAdr = (byte)_Measure.nudAdrDevA.Value;
                            if (_modbus.CheckConnectionTarget(ucMonAdr))
                            {
                                // The connection colour is set first; values are read only for the
                                // listed device IDs, so for other IDs the box turns green but no
                                // values are read.
                                UpdateConStatDevices(1, true);
                                // Device A accepts five device IDs including 0x07D9; the B, C and
                                // D branches below test only the first four.
                                if ((_modbus.deviceID == 0x07d5) ||
                                    (_modbus.deviceID == 0x07d6) ||
                                    (_modbus.deviceID == 0x07d7) ||
                                    (_modbus.deviceID == 0x07D8) ||
                                    (_modbus.deviceID == 0x07d9)
                                    )
                                {
                                    // Monitoring reads use mode argument 2, the production test
                                    // uses 0 and Read Target Data uses 1.
                                    if (_modbus.GetParametersStringbloxx(ucMonAdr, 2))
                                    {
                                        UpdateMeasureForm();
                                        // Extra channel boxes follow the reported channel count:
                                        // 12, 16 or 24 channels add boxes 9 to 16, and 24 channels
                                        // also add boxes 17 to 24.
                                        if ((_modbus.Channels == 12) || (_modbus.Channels == 16) || (_modbus.Channels == 24))
                                        {
                                            UpdateMeasureForm16();
                                        }
                                        if (_modbus.Channels == 24)
                                        {
                                            UpdateMeasureForm24();
                                        }
                                    }
                                    else
                                    {
                                        WriteLog("MT> Failed to read data from device!");
                                    }
                                }
                            }
                            else
                            {
                                // A device that does not answer is marked red, and the port is
                                // closed and reopened through InitRenteNia so the remaining
                                // devices are still polled. If reopening fails, the run ends with
                                // false.
                                UpdateConStatDevices(1, false);
                                _modbus.ClosePort();
                                if (!_modbus.InitRenteNia())
                                {
                                    e.Result = false;
                                    return;
                                }
                            }
                        }

                        if (_Measure.enDevB.Checked == true)
                        {
                            ucMonAdr = (byte)_Measure.nudAdrDevB.Value;
                            if (_modbus.CheckConnectionTarget(ucMonAdr))
                            {
                                UpdateConStatDevices(2, true);
                                if ((_modbus.deviceID == 0x07d5) ||
                                    (_modbus.deviceID == 0x07d6) ||
                                    (_modbus.deviceID == 0x07d7) ||
                                    (_modbus.deviceID == 0x07D8))
                                {
                                    if (_modbus.GetParametersStringbloxx(ucMonAdr, 2))
                                    {
                                        UpdateMeasureFormDevB();
                                        // For devices B to D the second channel group is filled
                                        // for 16 or 24 channels only, not for 12.
                                        if ((_modbus.Channels == 16) || (_modbus.Channels == 24))
                                        {
                                            UpdateMeasureForm16DevB();
                                        }
                                        if (_modbus.Channels == 24)
                                        {
                                            UpdateMeasureForm24DevB();
                                        }
                                    }
                                    else
                                    {
                                        WriteLog("MT> Failed to read data from device!");
                                    }
                                }
                            }
                            else
                            {
                                UpdateConStatDevices(2, false);
                                _modbus.ClosePort();
                                if (!_modbus.InitRenteNia())
                                {
                                    e.Result = false;
                                    return;
                                }
                            }
                        }

                        if (_Measure.enDevC.Checked == true)
                        {
                            ucMonAdr = (byte)_Measure.nudAdrDevC.Value;
                            if (_modbus.CheckConnectionTarget(ucMonAdr))
                            {
                                UpdateConStatDevices(3, true);
                                if ((_modbus.deviceID == 0x07d5) ||
                                    (_modbus.deviceID == 0x07d6) ||
                                    (_modbus.deviceID == 0x07d7) ||
                                    (_modbus.deviceID == 0x07D8))
                                {
                                    if (_modbus.GetParametersStringbloxx(ucMonAdr, 2))
                                    {
                                        UpdateMeasureFormDevC();
                                        if ((_modbus.Channels == 16) || (_modbus.Channels == 24))
                                        {
                                            UpdateMeasureForm16DevC();
                                        }
                                        if (_modbus.Channels == 24)
                                        {
                                            UpdateMeasureForm24DevC();
                                        }
                                    }
                                    else
                                    {
                                        WriteLog("MT> Failed to read data from device!");
                                    }
                                }
                            }
                            else
                            {
                                UpdateConStatDevices(3, false);
                                _modbus.ClosePort();
                                if (!_modbus.InitRenteNia())
                                {
                                    e.Result = false;
                                    return;
                                }
                            }
                        }

                        if (_Measure.enDevD.Checked == true)
                        {
                            ucMonAdr = (byte)_Measure.nudAdrDevD.Value;
                            if (_modbus.CheckConnectionTarget(ucMonAdr))
                            {
                                UpdateConStatDevices(4, true);
                                if ((_modbus.deviceID == 0x07d5) ||
                                    (_modbus.deviceID == 0x07d6) ||
                                    (_modbus.deviceID == 0x07d7) ||
                                    (_modbus.deviceID == 0x07D8))
                                {
                                    if (_modbus.GetParametersStringbloxx(ucMonAdr, 2))
                                    {
                                        UpdateMeasureFormDevD();
                                        if ((_modbus.Channels == 16) || (_modbus.Channels == 24))
                                        {
                                            UpdateMeasureForm16DevD();
                                        }
                                        if (_modbus.Channels == 24)
                                        {
                                            UpdateMeasureForm24DevD();
                                        }
                                    }
                                    else
                                    {
                                        WriteLog("MT> Failed to read data from device!");
                                    }
                                }
                            }
                            else
                            {
                                UpdateConStatDevices(4, false);
                                _modbus.ClosePort();
                                if (!_modbus.InitRenteNia())
                                {
                                    e.Result = false;
                                    return;
                                }
                            }
                        }
                        // The pause between polling passes is half a second per delay unit: a
                        // delay of 2 gives 1000 ms, and 0 polls again at once.
                        Thread.Sleep(Settings.TimeBetweenSteps * 500);
                    }
                }

                // Scan loop shared by Scan Bus, Continuous Test and Production Test. Each pass
                // walks the address range, reads each device that answers, fills one table row per
                // address and steps the progress bar.
                if (actionselected == ACTION_SCANBUS ||
                    actionselected == ACTION_CONTITEST ||
                    actionselected == ACTION_PRODTEST
                    )
                {
                    byte counter = 0;
                    byte found = 0;
                    // Pass counter compared against TestLoops by the outer loop.
                    int test = 0;
                    // The pass count comes from the test cycles box; a value of 0 makes the loop
                    // below run no pass at all for the continuous and production tests.
                    int TestLoops = Settings.AddressD101;

                    if (actionselected == ACTION_SCANBUS)
                    {
                        // Scan Bus always makes exactly one pass, whatever the cycle count.
                        TestLoops = 1;
                    }
                    else
                    {
                        WriteLog("\r\nMT> Start Continuous Test ...");
                    }
                    // A reversed range, first address above last, ends the run before the timeout
                    // is changed or the table is cleared.
                    if (Settings.AddressRenteNia > Settings.AddressA104)
                    {
                        WriteLog("MT> Error! Target-Address is higher than last Scan Address!");
                        e.Result = false;
                        return;
                    }

                    if (!_modbus.ModbusReadSetTimeout(_timeoutB))
                    {
                        e.Result = false;
                        return;
                    }

                    // The table is cleared once per run, not per pass, so success counts add up
                    // across passes.
                    ClearSensorTable();
                    _ProdTestStop = false;
                    while (test < TestLoops)
                    {
                        counter = 0;
                        found = 0;
                        // Each pass restarts at the first address. The production test shrinks the
                        // range to that single address and refreshes its window before the read.
                        SensorAdr = (byte)Settings.AddressRenteNia;
                        if (actionselected == ACTION_PRODTEST)
                        {
                            lastAdr = SensorAdr;
                            UpdateProdtestForm();
                        }

                        // This flag is set to true only when every read for the address succeeded,
                        // and true selects the success row below; it is reset to false after each
                        // success row.
                        bool errorOccurred = false;

                        // Restarts the bar for this pass.
                        ResetProgressBar();
                        // The range is inclusive: for addresses 1 to 3 the loop reads 1, 2 and 3
                        // into table rows 1, 2 and 3. The byte counter cannot wrap because the
                        // last address is at most 247.
                        while (SensorAdr <= lastAdr)
                        {
                            // A device that answers is sorted by deviceID. One with an ID outside
                            // both branches gets no reads, is not counted as found and appears as
                            // an error row.
                            if (_modbus.CheckConnectionTarget(SensorAdr))
                            {
                                if (_modbus.deviceID == Modbus.DEVICEID_RENTENIA)
                                {
                                    // A RenteNia device needs both the temperature read and the
                                    // digital input read to count as a success; it is counted as
                                    // found either way.
                                    if (_modbus.ReadTemperatureReal(SensorAdr))
                                    {
                                        if (_modbus.ReadDigitalInput(SensorAdr))
                                        {
                                            errorOccurred = true;
                                        }
                                        else
                                        {
                                            WriteLog("MT> Failed to read digital inputs!");
                                        }
                                    }
                                    else
                                    {
                                        WriteLog("MT> Failed to read temperature value!");
                                    }
                                    found++;
                                }
                                else if ((_modbus.deviceID == 0x07d5) ||
                                            (_modbus.deviceID == 0x07d6) ||
                                            (_modbus.deviceID == 0x07d7) ||
                                            (_modbus.deviceID == 0x07D8) ||
                                            (_modbus.deviceID == 0x07d9))
                                {
                                    // The production test reads the full parameter set with mode
                                    // 0. Scan and continuous test read date and version, serial
                                    // number and current sum in turn, each read only after the
                                    // previous one succeeded.
                                    if (actionselected == ACTION_PRODTEST)
                                    {
                                        if (_modbus.GetParametersStringbloxx(SensorAdr, 0)) // since monitoringmode
                                        {
                                            errorOccurred = true;
                                        }
                                        else
                                        {
                                            WriteLog("MT> Failed to read data from device!");
                                        }
                                    }
                                    else if (actionselected == ACTION_MONITOR)
                                    {
                                        if(_modbus.GetParametersStringbloxx(SensorAdr,2))
                                            {
                                            errorOccurred = true;
                                            }
                                        else
                                        {
                                            WriteLog("MT> Failed to read data from device!");
                                        }
                                    }
                                    else
                                    {
                                        if (_modbus.ReadDateVersion(SensorAdr))
                                        {
                                            if (_modbus.ReadSnrRenteNia(SensorAdr))
                                            {
                                                if (_modbus.GetCurrentSumStringbloxx(SensorAdr))
                                                {
                                                    errorOccurred = true;
                                                }
                                                else
                                                {
                                                    WriteLog("MT> Failed to read sum of current value!");
                                                }
                                            }
                                            else
                                            {
                                                WriteLog("MT> Failed to read the serial number of the target!");
                                            }
                                        }
                                        else
                                        {
                                            WriteLog("MT> Failed to read Date/FW Version of device!");
                                        }
                                    }
                                    // Found counts every device that answered with one of these
                                    // IDs, even when its reads failed.
                                    found++;
                                }

                            }
                            else
                            {
                                // No answer: the port is closed and reopened through InitRenteNia,
                                // and the address gets an error row; a failed reopen ends the run.
                                _modbus.ClosePort();
                                WriteLog("MT> Communication to Target not possible!");
                                if (!_modbus.InitRenteNia())
                                {
                                    e.Result = false;
                                    return;
                                }
                            }

                            // Update Table
                            _TableUpdateOK = true;
                            // Before an error row the shared values are set to fixed markers, so
                            // the row does not repeat the previous device's data.
                            if (!errorOccurred)
                            {
                                Settings.TemperatureReal = 999.99;
                                Settings.DigitalInput = 0xFFFF;
                                Settings.ulAppdate = 0;
                                Settings.ulAppVersion = 0;
                                Settings.FaNumber = 0;
                                Settings.SerialNumber = 0;
                                _modbus.ParamCurrentAll = 99.99f;

                                // The row is counter + 1 because row 0 holds the headers, and the
                                // pass number is test + 1 so the first pass shows as 1.
                                UpdateSensorTable(counter + 1, SensorAdr, 0, test + 1);
                            }
                            else
                            {
                                errorOccurred = false;
                                UpdateSensorTable(counter + 1, SensorAdr, 1, test + 1);
                            }

                            // Address and row counter advance together, so row n always holds the
                            // nth address of the pass.
                            SensorAdr++;
                            counter++;

                            UpdateProgressBar();

                            // Ends the pass after the current address on table overflow or a Stop
                            // request. The outer loop then also ends on the Stop request, while an
                            // overflow alone lets the next pass start.
                            if (!_TableUpdateOK || (Settings.uiStopAction == 1))
                            {
                                break;
                            }
                            // Pauses 50 ms between addresses.
                            Thread.Sleep(50);
                        }
                        // Logs how many addresses were tried and how many devices answered; the
                        // found count also becomes the status line count.
                        WriteLog("MT> Scanned Addresses: " + counter.ToString() + " | Targets detected: " + found.ToString());
                        _TargetNr = found;
                        UpdateControlsOfGrpStatusTarget();
                        // The production test undoes the increment, so test stays 0 and the loop
                        // repeats until Stop or _ProdTestStop; its pass count in the final log
                        // line stays 0.
                        test++;
                        if (actionselected == ACTION_PRODTEST)
                        {
                            test--;
                            UpdateProdtestForm();
                        }
                        else if (actionselected == ACTION_MONITOR)
                        {
                            test--;
                            UpdateMeasureForm();
                            if ((_modbus.Channels == 16) || (_modbus.Channels == 24))
                            {
                                UpdateMeasureForm16();
                            }
                            if (_modbus.Channels == 24)
                            {
                                UpdateMeasureForm24();
                            }
                        }
                        // Waits between passes: a delay of 2 gives 2000 ms for the continuous test
                        // and 500 ms for the production test, and a Scan Bus pass does not wait.
                        if (actionselected == ACTION_CONTITEST)
                        {
                            Thread.Sleep(Settings.TimeBetweenSteps * 1000);
                        }
                        else if (actionselected == ACTION_PRODTEST ||
                                 actionselected == ACTION_MONITOR)
                        {
                            Thread.Sleep(Settings.TimeBetweenSteps * 250);
                        }
                        // Checked after the pause, so a Stop pressed during the wait takes effect
                        // once the wait ends.
                        if (Settings.uiStopAction == 1 || _ProdTestStop == true)
                        {
                            break;
                        }
                    }
                    // Reports completed passes: stopping the continuous test during its third pass
                    // logs 3, because the counter is raised before the stop check.
                    WriteLog("MT> Bus scanned " + test.ToString() + " times");

                    // Restores the normal read timeout from Settings.TimeoutCOMPort after the
                    // loop; a failure here ends the run with false.
                    if (!_modbus.ModbusReadSetTimeout(Settings.TimeoutCOMPort))
                    {
                        e.Result = false;
                        return;
                    }
                }

                // Starts the program named by Settings.FileNameProg from the application folder
                // and waits for it to exit before checking the device again.
                if (actionselected == ACTION_SETUPSENS ||
                    actionselected == ACTION_UPGFIRMWARE)
                {
                    // The path is StartupPath, a backslash and the configured file name.
                    var upgradeProg = Application.StartupPath + "\\" + Settings.FileNameProg;

                    WriteLog("MT> Path of firmware image: " + upgradeProg);
                    if (File.Exists(upgradeProg))
                    {
                        WriteLog("MT> Start of update process ...");
                        Process upgradeAppl = new Process();
                        upgradeAppl.StartInfo.FileName = upgradeProg;

                        // If Start or WaitForExit throws, for example when the file cannot be run,
                        // the process object is closed and the run ends with false.
                        try
                        {
                            upgradeAppl.Start();
                            upgradeAppl.WaitForExit();
                        }
                        catch
                        {
                            WriteLog("MT> Error at firmware upgrade");
                            upgradeAppl.Close();
                            e.Result = false;
                            return;
                        }
                        WriteLog("MT> Exit Code of upgrade process: " + upgradeAppl.ExitCode.ToString());

                        // Only a positive exit code counts as failure; zero and negative codes
                        // continue.
                        if (upgradeAppl.ExitCode > 0)
                        {
                            WriteLog("MT> Error at firmware upgrade");
                            upgradeAppl.Close();
                            e.Result = false;
                            return;
                        }
                        upgradeAppl.Close();
                    }
                    else
                    {
                        // A missing program file is reported in a message box and ends the run
                        // with false.
                        MessageBox.Show("File not found: " + upgradeProg, "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Result = false;
                        return;
                    }

                    WriteLog("MT> Wait while device is booting ...");
                    // Gives the device time to boot: 1 s in scan mode 2 and 7 s otherwise.
                    if (Settings.uiScanMode == 2)
                    {
                        Thread.Sleep(1000); // needed for bloxx
                    }
                    else {
                        Thread.Sleep(7000);
                    }

                    // The device must answer at the target address again before the action goes
                    // on; for Prepare Sensor the data read further down follows.
                    if (!_modbus.CheckConnectionTarget(SensorAdr))
                    {
                        WriteLog("MT> Communication to Target not possible!");
                        e.Result = false;
                        _modbus.ClosePort();
                        return;
                    }
                }

                // Offset calibration enters programming mode, sets all channels to zero and then
                // polls the calibration status.
                if (actionselected == ACTION_CALIBOFFSET)
                {
                    WriteLog("\r\nMT> Start Calibrate Offset ...");
                    // Pauses _timeoutB milliseconds before the first command.
                    Thread.Sleep(_timeoutB);

                    if (!_modbus.SetRenteNiaToProgMode(SensorAdr))
                    {
                        WriteLog("MT> Failed to enter programming mode!");
                        e.Result = false;
                        return;
                    }
                    if (!_modbus.SetAllChannelsToZero(SensorAdr))
                    {
                        WriteLog("MT> Failed to calibrate offset!");
                        e.Result = false;
                        return;
                    }

                    Thread.Sleep(_timeoutB);

                    int test;
                    // Polls at most ten times, 200 ms apart. test counts down, so the logged
                    // number is 10 for success on the first poll and 8 on the third.
                    for (test = 10; test > 0; test--)
                    {
                        if (_modbus.CheckCalibrationStatus(SensorAdr))
                        {
                            WriteLog("MT> offset calibration finished OK! " + test.ToString("d"));
                            break;
                        }
                        else
                        {
                            Thread.Sleep(200);
                        }
                    }

                    // test reaches 0 only when all ten polls failed, since a success breaks out
                    // with test at 1 or more.
                    if (test == 0)
                    {
                        WriteLog("MT> Failed to check calibration state!");
                        e.Result = false;
                        return;
                    }
                }

                // Writes the new bus address, waits a second, checks that the device answers at
                // Settings.uiAdrToSet, and adopts that address as the target for the data read
                // below.
                if (actionselected == ACTION_SETADR)
                {
                    WriteLog("\r\nMT> Start action: Set Bus Address");
                    Thread.Sleep(_timeoutB);

                    // On failure the port is closed before the run ends.
                    if (!_modbus.SetRenteNiaAdr())
                    {
                        WriteLog("MT> Failed to write bus address to device!");
                        e.Result = false;
                        _modbus.ClosePort();
                        return;
                    }

                    // The one-second pause gives the device time to take over the address before
                    // it is checked.
                    Thread.Sleep(1000);
                    SensorAdr = (byte)Settings.uiAdrToSet;

                    if (!_modbus.CheckConnectionTarget(SensorAdr))
                    {
                        WriteLog("MT> Communication to Target not possible!");
                        e.Result = false;
                        _modbus.ClosePort();
                        return;
                    }

                    // Later steps and the status group use the new address from here on.
                    Settings.AddressRenteNia = SensorAdr;
                    UpdateControls();
                    UpdateControlsOfGrpStatusTarget();
                }

                // Data read shared by Prepare Sensor, Set Bus Address and Read Target Data. Each
                // step switches its icons to OK only after it succeeds, so after a failure the
                // remaining icons keep the work image and the run ends with false.
                if (actionselected == ACTION_SETUPSENS ||
                    actionselected == ACTION_SETADR ||
                    actionselected == ACTION_READTDATA)
                {
                    WriteLog("\r\nMT> Start action: Read Data from Target ...");
                    // Picture boxes belong to the UI thread, so the icon changes go through Invoke
                    // with a lambda.
                    Invoke(new MethodInvoker(() => picVersionFW.Image = picFirmwareDate.Image = pictureSnr.Image =
                        picParam5.Image = picParam6.Image = picParam7.Image = picParam8.Image = Properties.Resources.work));

                    UpdateControls();
                    Thread.Sleep(_timeoutB);

                    // Date and version are read first; success sets the address, version and date
                    // icons.
                    if (!_modbus.ReadDateVersion(SensorAdr))
                    {
                        WriteLog("MT> Failed to read Date/FW Version of device!");
                        e.Result = false;
                        return;
                    }

                    Invoke(new MethodInvoker(() => picTargetAdr.Image = picVersionFW.Image = picFirmwareDate.Image = Properties.Resources.OK));

                    UpdateControls();
                    UpdateControlsOfGrpStatusTarget();
                    if (!_modbus.ReadSnrRenteNia(SensorAdr))
                    {
                        WriteLog("MT> Failed to read the serial number of the target!");
                        e.Result = false;
                        return;
                    }

                    Invoke(new MethodInvoker(() => pictureSnr.Image = Properties.Resources.OK));

                    UpdateControls();
                    UpdateControlsOfGrpStatusTarget();
                    // RenteNia devices get three more reads, each with its own icon. The listed
                    // other device IDs get one parameter read with mode 1 that sets all four
                    // parameter icons.
                    if (_modbus.deviceID == Modbus.DEVICEID_RENTENIA) // rentenia
                    {
                        if (!_modbus.ReadTemperatureRaw(SensorAdr))
                        {
                            WriteLog("MT> Error reading raw ADC value!");
                            e.Result = false;
                            return;
                        }
                        Invoke(new MethodInvoker(() => picParam5.Image = Properties.Resources.OK));

                        UpdateControls();
                        UpdateControlsOfGrpStatusTarget();

                        if (!_modbus.ReadTemperatureReal(SensorAdr))
                        {
                            WriteLog("MT> Error reading temperature!");
                            e.Result = false;
                            return;
                        }
                        Invoke(new MethodInvoker(() => picParam6.Image = Properties.Resources.OK));

                        UpdateControls();
                        UpdateControlsOfGrpStatusTarget();

                        if (!_modbus.ReadDigitalInput(SensorAdr))
                        {
                            WriteLog("MT> Error reading digital input!");
                            e.Result = false;
                            return;
                        }
                        Invoke(new MethodInvoker(() => picParam7.Image = picParam8.Image = Properties.Resources.OK));

                        UpdateControls();
                        UpdateControlsOfGrpStatusTarget();
                    }
                    else if ((_modbus.deviceID == 0x07d5) ||
                             (_modbus.deviceID == 0x07d6) ||
                             (_modbus.deviceID == 0x07d7) ||
                             (_modbus.deviceID == 0x07D8) ||
                             (_modbus.deviceID == 0x07d9)
                             ) // use table display
                    {
                        if (!_modbus.GetParametersStringbloxx(SensorAdr, 1))
                        {
                            WriteLog("MT> Failed to read data from device!");
                            e.Result = false;
                            return;
                        }
                        Invoke(new MethodInvoker(() => picParam5.Image = picParam6.Image = picParam7.Image = picParam8.Image = Properties.Resources.OK));

                        UpdateControls();
                        UpdateControlsOfGrpStatusTarget();
                    }
                }
                // Reached by every action that did not return early, including a data read whose
                // device ID matched neither branch; the port is closed and the run reports
                // success.
                _modbus.ClosePort();
                WriteLog("MT> Finished execution of selected action!");
                e.Result = true;
            }

            /// <summary>
            /// Sets the headline of the status group from any thread and repaints it at once.
            /// </summary>
            private void SetChannelText(string text)
            {
                if (txtHeadline.InvokeRequired)
                {
                    StringDelegate d = new StringDelegate(SetChannelText);
                    object[] parms = new object[] { text };
                    this.Invoke(d, parms);
                }
                else
                {
                    txtHeadline.Text = text;
                    txtHeadline.Update();
                }
            }

            /// <summary>
            /// Runs on the UI thread when the worker ends. An exception in DoWork, or any result
            /// other than true, shows the error box. Convert.ToBoolean turns a missing result into
            /// false, and e.Error is tested first because reading e.Result after an exception
            /// throws. The settings group is enabled again so a new action can start.
            /// </summary>
            private void bgwDoWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
                bool result = e.Error == null && Convert.ToBoolean(e.Result);
                if (!result)
                {
                    MessageBox.Show("Action has been terminated because an error has occurred!", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                gpbSettings.Enabled = true;
                _modbus.ClosePort();
            }

            /// <summary>
            /// Shows the monitoring window with its running title; the designer creates this button
            /// hidden and disabled.
            /// </summary>
            private void btnProdTest_Click_1(object sender, EventArgs e)
            {
                _Measure.Show();
                _Measure.Text = MONITOR_LABEL + ",   running...";
            }

        /// <summary>
        /// Standard form disposal: releases the components container when disposing, then disposes
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer-built layout. It creates the settings, status and log groups, the progress bar,
        /// the scan table panel and the logo picture, sets each input's range and default, and
        /// wires the Load, Start, Stop, ProdTest and worker events. frmMain_Load replaces the
        /// action list set here and overwrites most number boxes from Settings.ini. The ranges set
        /// here, addresses 0 to 247, port 1500 to 65535, delay 0 to 30 and cycles 0 to 1024, limit
        /// what the ini may contain.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.gpbSettings = new GroupBox();
            this.btnProdTest = new Button();
            this.txtBoxAddressTCPIP = new TextBox();
            this.nudAddressD101 = new NumericUpDown();
            this.txtAddressD101 = new Label();
            this.nudSerialNumber = new NumericUpDown();
            this.nudFaNumber = new NumericUpDown();
            this.txtSerialNumber = new Label();
            this.txtFaNumber = new Label();
            this.txtIPAdr = new Label();
            this.txtCalibrationMode = new Label();
            this.cmbCalibrationMode = new ComboBox();
            this.btnStartCalibration = new Button();
            this.txtAddressRenteNia = new Label();
            this.nudAddressRenteNia = new NumericUpDown();
            this.txtShunt = new Label();
            this.txtTimeBetweenSteps = new Label();
            this.txtPortNr = new Label();
            this.txtAddressA104 = new Label();
            this.txtUnitShunt = new Label();
            this.txtCOMPort = new Label();
            this.cmbCOMPorts = new ComboBox();
            this.nudShunt = new NumericUpDown();
            this.nudPortNr = new NumericUpDown();
            this.txtUnitTime = new Label();
            this.nudAddressA104 = new NumericUpDown();
            this.nudTimeBetweenSteps = new NumericUpDown();
            this.gpbCalibration = new GroupBox();
            this.txtParam8 = new Label();
            this.picParam8 = new PictureBox();
            this.btnStop = new Button();
            this.txtSnr = new Label();
            this.pictureSnr = new PictureBox();
            this.txtParam7 = new Label();
            this.txtParam6 = new Label();
            this.txtParam5 = new Label();
            this.txtVersion = new Label();
            this.txtFirmwareDate = new Label();
            this.txtAddress = new Label();
            this.picParam7 = new PictureBox();
            this.picParam6 = new PictureBox();
            this.picParam5 = new PictureBox();
            this.picVersionFW = new PictureBox();
            this.picFirmwareDate = new PictureBox();
            this.picTargetAdr = new PictureBox();
            this.txtHeadline = new Label();
            this.gpbLog = new GroupBox();
            this.rtbLog = new RichTextBox();
            this.bgwDoWork = new BackgroundWorker();
            this.pbScan = new ProgressBar();
            this.tableSensor = new TableLayoutPanel();
            this.txtStatusAll = new Label();
            this.picLogo = new PictureBox();
            this.gpbSettings.SuspendLayout();
            ((ISupportInitialize)(this.nudAddressD101)).BeginInit();
            ((ISupportInitialize)(this.nudSerialNumber)).BeginInit();
            ((ISupportInitialize)(this.nudFaNumber)).BeginInit();
            ((ISupportInitialize)(this.nudAddressRenteNia)).BeginInit();
            ((ISupportInitialize)(this.nudShunt)).BeginInit();
            ((ISupportInitialize)(this.nudPortNr)).BeginInit();
            ((ISupportInitialize)(this.nudAddressA104)).BeginInit();
            ((ISupportInitialize)(this.nudTimeBetweenSteps)).BeginInit();
            this.gpbCalibration.SuspendLayout();
            ((ISupportInitialize)(this.picParam8)).BeginInit();
            ((ISupportInitialize)(this.pictureSnr)).BeginInit();
            ((ISupportInitialize)(this.picParam7)).BeginInit();
            ((ISupportInitialize)(this.picParam6)).BeginInit();
            ((ISupportInitialize)(this.picParam5)).BeginInit();
            ((ISupportInitialize)(this.picVersionFW)).BeginInit();
            ((ISupportInitialize)(this.picFirmwareDate)).BeginInit();
            ((ISupportInitialize)(this.picTargetAdr)).BeginInit();
            this.gpbLog.SuspendLayout();
            ((ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // gpbSettings
            // 
            this.gpbSettings.BackColor = SystemColors.ControlLight;
            this.gpbSettings.Controls.Add(this.btnProdTest);
            this.gpbSettings.Controls.Add(this.txtBoxAddressTCPIP);
            this.gpbSettings.Controls.Add(this.nudAddressD101);
            this.gpbSettings.Controls.Add(this.txtAddressD101);
            this.gpbSettings.Controls.Add(this.nudSerialNumber);
            this.gpbSettings.Controls.Add(this.nudFaNumber);
            this.gpbSettings.Controls.Add(this.txtSerialNumber);
            this.gpbSettings.Controls.Add(this.txtFaNumber);
            this.gpbSettings.Controls.Add(this.txtIPAdr);
            this.gpbSettings.Controls.Add(this.txtCalibrationMode);
            this.gpbSettings.Controls.Add(this.cmbCalibrationMode);
            this.gpbSettings.Controls.Add(this.btnStartCalibration);
            this.gpbSettings.Controls.Add(this.txtAddressRenteNia);
            this.gpbSettings.Controls.Add(this.nudAddressRenteNia);
            this.gpbSettings.Controls.Add(this.txtShunt);
            this.gpbSettings.Controls.Add(this.txtTimeBetweenSteps);
            this.gpbSettings.Controls.Add(this.txtPortNr);
            this.gpbSettings.Controls.Add(this.txtAddressA104);
            this.gpbSettings.Controls.Add(this.txtUnitShunt);
            this.gpbSettings.Controls.Add(this.txtCOMPort);
            this.gpbSettings.Controls.Add(this.cmbCOMPorts);
            this.gpbSettings.Controls.Add(this.nudShunt);
            this.gpbSettings.Controls.Add(this.nudPortNr);
            this.gpbSettings.Controls.Add(this.txtUnitTime);
            this.gpbSettings.Controls.Add(this.nudAddressA104);
            this.gpbSettings.Controls.Add(this.nudTimeBetweenSteps);
            this.gpbSettings.Location = new Point(14, 12);
            this.gpbSettings.Name = "gpbSettings";
            this.gpbSettings.Size = new Size(316, 407);
            this.gpbSettings.TabIndex = 0;
            this.gpbSettings.TabStop = false;
            this.gpbSettings.Text = "Settings";
            // 
            // btnProdTest
            // 
            this.btnProdTest.Enabled = false;
            this.btnProdTest.Location = new Point(26, 291);
            this.btnProdTest.Name = "btnProdTest";
            this.btnProdTest.Size = new Size(75, 23);
            this.btnProdTest.TabIndex = 29;
            this.btnProdTest.Text = "ProdTest";
            this.btnProdTest.UseVisualStyleBackColor = true;
            this.btnProdTest.Visible = false;
            this.btnProdTest.Click += new EventHandler(this.btnProdTest_Click_1);
            // 
            // txtBoxAddressTCPIP
            // 
            this.txtBoxAddressTCPIP.Location = new Point(185, 180);
            this.txtBoxAddressTCPIP.MaxLength = 15;
            this.txtBoxAddressTCPIP.Name = "txtBoxAddressTCPIP";
            this.txtBoxAddressTCPIP.Size = new Size(108, 22);
            this.txtBoxAddressTCPIP.TabIndex = 28;
            this.txtBoxAddressTCPIP.Text = "192.168.244.85";
            this.txtBoxAddressTCPIP.TextAlign = HorizontalAlignment.Center;
            // 
            // nudAddressD101
            // 
            this.nudAddressD101.Location = new Point(211, 123);
            this.nudAddressD101.Maximum = new decimal(new int[] { 1024, 0, 0, 0 });
            this.nudAddressD101.Name = "nudAddressD101";
            this.nudAddressD101.Size = new Size(82, 22);
            this.nudAddressD101.TabIndex = 27;
            this.nudAddressD101.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // txtAddressD101
            // 
            this.txtAddressD101.AutoSize = true;
            this.txtAddressD101.Location = new Point(23, 125);
            this.txtAddressD101.Name = "txtAddressD101";
            this.txtAddressD101.Size = new Size(131, 14);
            this.txtAddressD101.TabIndex = 26;
            this.txtAddressD101.Text = "Number of Test-Cycles";
            // 
            // nudSerialNumber
            // 
            this.nudSerialNumber.Enabled = false;
            this.nudSerialNumber.Location = new Point(211, 291);
            this.nudSerialNumber.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.nudSerialNumber.Name = "nudSerialNumber";
            this.nudSerialNumber.Size = new Size(82, 22);
            this.nudSerialNumber.TabIndex = 25;
            this.nudSerialNumber.Value = new decimal(new int[] { 22, 0, 0, 0 });
            this.nudSerialNumber.Visible = false;
            // 
            // nudFaNumber
            // 
            this.nudFaNumber.Enabled = false;
            this.nudFaNumber.Location = new Point(211, 263);
            this.nudFaNumber.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.nudFaNumber.Name = "nudFaNumber";
            this.nudFaNumber.Size = new Size(82, 22);
            this.nudFaNumber.TabIndex = 24;
            this.nudFaNumber.Visible = false;
            // 
            // txtSerialNumber
            // 
            this.txtSerialNumber.AutoSize = true;
            this.txtSerialNumber.Enabled = false;
            this.txtSerialNumber.Location = new Point(97, 265);
            this.txtSerialNumber.Name = "txtSerialNumber";
            this.txtSerialNumber.Size = new Size(82, 14);
            this.txtSerialNumber.TabIndex = 23;
            this.txtSerialNumber.Text = "Serial Number";
            this.txtSerialNumber.Visible = false;
            // 
            // txtFaNumber
            // 
            this.txtFaNumber.AutoSize = true;
            this.txtFaNumber.Enabled = false;
            this.txtFaNumber.Location = new Point(23, 264);
            this.txtFaNumber.Name = "txtFaNumber";
            this.txtFaNumber.Size = new Size(68, 14);
            this.txtFaNumber.TabIndex = 22;
            this.txtFaNumber.Text = "FA Number";
            this.txtFaNumber.Visible = false;
            // 
            // txtIPAdr
            // 
            this.txtIPAdr.AutoSize = true;
            this.txtIPAdr.Cursor = Cursors.Default;
            this.txtIPAdr.Location = new Point(23, 181);
            this.txtIPAdr.Name = "txtIPAdr";
            this.txtIPAdr.Size = new Size(65, 14);
            this.txtIPAdr.TabIndex = 21;
            this.txtIPAdr.Text = "IP Address";
            // 
            // txtCalibrationMode
            // 
            this.txtCalibrationMode.AutoSize = true;
            this.txtCalibrationMode.Location = new Point(23, 322);
            this.txtCalibrationMode.Name = "txtCalibrationMode";
            this.txtCalibrationMode.Size = new Size(42, 14);
            this.txtCalibrationMode.TabIndex = 19;
            this.txtCalibrationMode.Text = "Action";
            // 
            // cmbCalibrationMode
            // 
            this.cmbCalibrationMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCalibrationMode.DropDownWidth = 100;
            this.cmbCalibrationMode.FormattingEnabled = true;
            this.cmbCalibrationMode.Items.AddRange(new object[] {
            "Continuous Test",
            "Scan Bus",
            "empty",
            "Set Bus Address",
            "empty",
            "Read Target Data"});
            this.cmbCalibrationMode.Location = new Point(133, 319);
            this.cmbCalibrationMode.Name = "cmbCalibrationMode";
            this.cmbCalibrationMode.Size = new Size(160, 22);
            this.cmbCalibrationMode.TabIndex = 18;
            // 
            // btnStartCalibration
            // 
            this.btnStartCalibration.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnStartCalibration.Location = new Point(26, 353);
            this.btnStartCalibration.Name = "btnStartCalibration";
            this.btnStartCalibration.Size = new Size(267, 39);
            this.btnStartCalibration.TabIndex = 9;
            this.btnStartCalibration.Text = "Start Action";
            this.btnStartCalibration.UseVisualStyleBackColor = true;
            this.btnStartCalibration.Click += new EventHandler(this.btnConnect_Click);
            // 
            // txtAddressRenteNia
            // 
            this.txtAddressRenteNia.AutoSize = true;
            this.txtAddressRenteNia.Location = new Point(23, 69);
            this.txtAddressRenteNia.Name = "txtAddressRenteNia";
            this.txtAddressRenteNia.Size = new Size(91, 14);
            this.txtAddressRenteNia.TabIndex = 8;
            this.txtAddressRenteNia.Text = "Target Address";
            // 
            // nudAddressRenteNia
            // 
            this.nudAddressRenteNia.Location = new Point(211, 67);
            this.nudAddressRenteNia.Maximum = new decimal(new int[] { 247, 0, 0, 0 });
            this.nudAddressRenteNia.Name = "nudAddressRenteNia";
            this.nudAddressRenteNia.Size = new Size(82, 22);
            this.nudAddressRenteNia.TabIndex = 1;
            this.nudAddressRenteNia.Value = new decimal(new int[] { 247, 0, 0, 0 });
            // 
            // txtShunt
            // 
            this.txtShunt.AutoSize = true;
            this.txtShunt.Enabled = false;
            this.txtShunt.Location = new Point(23, 237);
            this.txtShunt.Name = "txtShunt";
            this.txtShunt.Size = new Size(79, 14);
            this.txtShunt.TabIndex = 13;
            this.txtShunt.Text = "------------------";
            this.txtShunt.Visible = false;
            // 
            // txtTimeBetweenSteps
            // 
            this.txtTimeBetweenSteps.AutoSize = true;
            this.txtTimeBetweenSteps.Location = new Point(23, 153);
            this.txtTimeBetweenSteps.Name = "txtTimeBetweenSteps";
            this.txtTimeBetweenSteps.Size = new Size(97, 14);
            this.txtTimeBetweenSteps.TabIndex = 10;
            this.txtTimeBetweenSteps.Text = "Test-Cycle Delay";
            // 
            // txtPortNr
            // 
            this.txtPortNr.AutoSize = true;
            this.txtPortNr.Location = new Point(23, 208);
            this.txtPortNr.Name = "txtPortNr";
            this.txtPortNr.Size = new Size(30, 14);
            this.txtPortNr.TabIndex = 5;
            this.txtPortNr.Text = "Port";
            // 
            // txtAddressA104
            // 
            this.txtAddressA104.AutoSize = true;
            this.txtAddressA104.Location = new Point(23, 97);
            this.txtAddressA104.Name = "txtAddressA104";
            this.txtAddressA104.Size = new Size(106, 14);
            this.txtAddressA104.TabIndex = 4;
            this.txtAddressA104.Text = "Last Scan Address";
            // 
            // txtUnitShunt
            // 
            this.txtUnitShunt.AutoSize = true;
            this.txtUnitShunt.Enabled = false;
            this.txtUnitShunt.Location = new Point(281, 237);
            this.txtUnitShunt.Name = "txtUnitShunt";
            this.txtUnitShunt.Size = new Size(0, 14);
            this.txtUnitShunt.TabIndex = 14;
            this.txtUnitShunt.Visible = false;
            // 
            // txtCOMPort
            // 
            this.txtCOMPort.AutoSize = true;
            this.txtCOMPort.Location = new Point(23, 42);
            this.txtCOMPort.Name = "txtCOMPort";
            this.txtCOMPort.Size = new Size(59, 14);
            this.txtCOMPort.TabIndex = 3;
            this.txtCOMPort.Text = "COM Port";
            // 
            // cmbCOMPorts
            // 
            this.cmbCOMPorts.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCOMPorts.FormattingEnabled = true;
            this.cmbCOMPorts.Location = new Point(211, 39);
            this.cmbCOMPorts.Name = "cmbCOMPorts";
            this.cmbCOMPorts.Size = new Size(82, 22);
            this.cmbCOMPorts.TabIndex = 0;
            // 
            // nudShunt
            // 
            this.nudShunt.DecimalPlaces = 3;
            this.nudShunt.Enabled = false;
            this.nudShunt.Location = new Point(211, 235);
            this.nudShunt.Name = "nudShunt";
            this.nudShunt.Size = new Size(64, 22);
            this.nudShunt.TabIndex = 6;
            this.nudShunt.Visible = false;
            // 
            // nudPortNr
            // 
            this.nudPortNr.Cursor = Cursors.Default;
            this.nudPortNr.Location = new Point(211, 207);
            this.nudPortNr.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nudPortNr.Minimum = new decimal(new int[] { 1500, 0, 0, 0 });
            this.nudPortNr.Name = "nudPortNr";
            this.nudPortNr.Size = new Size(82, 22);
            this.nudPortNr.TabIndex = 2;
            this.nudPortNr.Value = new decimal(new int[] { 10005, 0, 0, 0 });
            // 
            // txtUnitTime
            // 
            this.txtUnitTime.AutoSize = true;
            this.txtUnitTime.Location = new Point(281, 154);
            this.txtUnitTime.Name = "txtUnitTime";
            this.txtUnitTime.Size = new Size(12, 14);
            this.txtUnitTime.TabIndex = 11;
            this.txtUnitTime.Text = "s";
            // 
            // nudAddressA104
            // 
            this.nudAddressA104.Location = new Point(211, 95);
            this.nudAddressA104.Maximum = new decimal(new int[] { 247, 0, 0, 0 });
            this.nudAddressA104.Name = "nudAddressA104";
            this.nudAddressA104.Size = new Size(82, 22);
            this.nudAddressA104.TabIndex = 3;
            this.nudAddressA104.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // nudTimeBetweenSteps
            // 
            this.nudTimeBetweenSteps.Location = new Point(211, 152);
            this.nudTimeBetweenSteps.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.nudTimeBetweenSteps.Name = "nudTimeBetweenSteps";
            this.nudTimeBetweenSteps.Size = new Size(64, 22);
            this.nudTimeBetweenSteps.TabIndex = 5;
            this.nudTimeBetweenSteps.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // gpbCalibration
            // 
            this.gpbCalibration.BackColor = SystemColors.ControlLight;
            this.gpbCalibration.BackgroundImageLayout = ImageLayout.Center;
            this.gpbCalibration.Controls.Add(this.txtParam8);
            this.gpbCalibration.Controls.Add(this.picParam8);
            this.gpbCalibration.Controls.Add(this.btnStop);
            this.gpbCalibration.Controls.Add(this.txtSnr);
            this.gpbCalibration.Controls.Add(this.pictureSnr);
            this.gpbCalibration.Controls.Add(this.txtParam7);
            this.gpbCalibration.Controls.Add(this.txtParam6);
            this.gpbCalibration.Controls.Add(this.txtParam5);
            this.gpbCalibration.Controls.Add(this.txtVersion);
            this.gpbCalibration.Controls.Add(this.txtFirmwareDate);
            this.gpbCalibration.Controls.Add(this.txtAddress);
            this.gpbCalibration.Controls.Add(this.picParam7);
            this.gpbCalibration.Controls.Add(this.picParam6);
            this.gpbCalibration.Controls.Add(this.picParam5);
            this.gpbCalibration.Controls.Add(this.picVersionFW);
            this.gpbCalibration.Controls.Add(this.picFirmwareDate);
            this.gpbCalibration.Controls.Add(this.picTargetAdr);
            this.gpbCalibration.Controls.Add(this.txtHeadline);
            this.gpbCalibration.Location = new Point(358, 12);
            this.gpbCalibration.Name = "gpbCalibration";
            this.gpbCalibration.Size = new Size(317, 378);
            this.gpbCalibration.TabIndex = 2;
            this.gpbCalibration.TabStop = false;
            this.gpbCalibration.Text = "Status Target";
            // 
            // txtParam8
            // 
            this.txtParam8.AutoSize = true;
            this.txtParam8.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtParam8.Location = new Point(75, 345);
            this.txtParam8.Name = "txtParam8";
            this.txtParam8.Size = new Size(74, 19);
            this.txtParam8.TabIndex = 17;
            this.txtParam8.Text = "Param8: ";
            // 
            // picParam8
            // 
            this.picParam8.Image = Properties.Resources.pending;
            this.picParam8.Location = new Point(34, 338);
            this.picParam8.Name = "picParam8";
            this.picParam8.Size = new Size(35, 35);
            this.picParam8.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picParam8.TabIndex = 16;
            this.picParam8.TabStop = false;
            // 
            // btnStop
            // 
            this.btnStop.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnStop.Location = new Point(194, 14);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new Size(83, 32);
            this.btnStop.TabIndex = 15;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new EventHandler(this.btnStop_Click);
            // 
            // txtSnr
            // 
            this.txtSnr.AutoSize = true;
            this.txtSnr.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtSnr.Location = new Point(75, 181);
            this.txtSnr.Name = "txtSnr";
            this.txtSnr.Size = new Size(82, 19);
            this.txtSnr.TabIndex = 14;
            this.txtSnr.Text = "Serial-Nr.:";
            // 
            // pictureSnr
            // 
            this.pictureSnr.Image = Properties.Resources.pending;
            this.pictureSnr.Location = new Point(34, 174);
            this.pictureSnr.Name = "pictureSnr";
            this.pictureSnr.Size = new Size(35, 35);
            this.pictureSnr.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureSnr.TabIndex = 13;
            this.pictureSnr.TabStop = false;
            // 
            // txtParam7
            // 
            this.txtParam7.AutoSize = true;
            this.txtParam7.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtParam7.Location = new Point(75, 304);
            this.txtParam7.Name = "txtParam7";
            this.txtParam7.Size = new Size(69, 19);
            this.txtParam7.TabIndex = 12;
            this.txtParam7.Text = "Param7:";
            // 
            // txtParam6
            // 
            this.txtParam6.AutoSize = true;
            this.txtParam6.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtParam6.Location = new Point(75, 263);
            this.txtParam6.Name = "txtParam6";
            this.txtParam6.Size = new Size(74, 19);
            this.txtParam6.TabIndex = 11;
            this.txtParam6.Text = "Param6: ";
            // 
            // txtParam5
            // 
            this.txtParam5.AutoSize = true;
            this.txtParam5.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtParam5.Location = new Point(75, 222);
            this.txtParam5.Name = "txtParam5";
            this.txtParam5.Size = new Size(69, 19);
            this.txtParam5.TabIndex = 10;
            this.txtParam5.Text = "Param5:";
            // 
            // txtVersion
            // 
            this.txtVersion.AutoSize = true;
            this.txtVersion.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtVersion.Location = new Point(75, 140);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.Size = new Size(114, 19);
            this.txtVersion.TabIndex = 9;
            this.txtVersion.Text = "Version of FW:";
            // 
            // txtFirmwareDate
            // 
            this.txtFirmwareDate.AutoSize = true;
            this.txtFirmwareDate.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtFirmwareDate.Location = new Point(75, 99);
            this.txtFirmwareDate.Name = "txtFirmwareDate";
            this.txtFirmwareDate.Size = new Size(93, 19);
            this.txtFirmwareDate.TabIndex = 8;
            this.txtFirmwareDate.Text = "Date of FW:";
            // 
            // txtAddress
            // 
            this.txtAddress.AutoSize = true;
            this.txtAddress.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtAddress.Location = new Point(75, 58);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new Size(77, 19);
            this.txtAddress.TabIndex = 7;
            this.txtAddress.Text = "Address: ";
            // 
            // picParam7
            // 
            this.picParam7.Image = Properties.Resources.pending;
            this.picParam7.Location = new Point(34, 297);
            this.picParam7.Name = "picParam7";
            this.picParam7.Size = new Size(35, 35);
            this.picParam7.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picParam7.TabIndex = 6;
            this.picParam7.TabStop = false;
            // 
            // picParam6
            // 
            this.picParam6.Image = Properties.Resources.pending;
            this.picParam6.Location = new Point(34, 256);
            this.picParam6.Name = "picParam6";
            this.picParam6.Size = new Size(35, 35);
            this.picParam6.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picParam6.TabIndex = 5;
            this.picParam6.TabStop = false;
            // 
            // picParam5
            // 
            this.picParam5.Image = Properties.Resources.pending;
            this.picParam5.Location = new Point(34, 215);
            this.picParam5.Name = "picParam5";
            this.picParam5.Size = new Size(35, 35);
            this.picParam5.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picParam5.TabIndex = 4;
            this.picParam5.TabStop = false;
            // 
            // picVersionFW
            // 
            this.picVersionFW.Image = Properties.Resources.pending;
            this.picVersionFW.Location = new Point(34, 133);
            this.picVersionFW.Name = "picVersionFW";
            this.picVersionFW.Size = new Size(35, 35);
            this.picVersionFW.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picVersionFW.TabIndex = 3;
            this.picVersionFW.TabStop = false;
            // 
            // picFirmwareDate
            // 
            this.picFirmwareDate.Image = Properties.Resources.pending;
            this.picFirmwareDate.Location = new Point(34, 92);
            this.picFirmwareDate.Name = "picFirmwareDate";
            this.picFirmwareDate.Size = new Size(35, 35);
            this.picFirmwareDate.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picFirmwareDate.TabIndex = 2;
            this.picFirmwareDate.TabStop = false;
            // 
            // picTargetAdr
            // 
            this.picTargetAdr.Image = Properties.Resources.pending;
            this.picTargetAdr.Location = new Point(34, 51);
            this.picTargetAdr.Name = "picTargetAdr";
            this.picTargetAdr.Size = new Size(35, 35);
            this.picTargetAdr.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picTargetAdr.TabIndex = 1;
            this.picTargetAdr.TabStop = false;
            // 
            // txtHeadline
            // 
            this.txtHeadline.AutoSize = true;
            this.txtHeadline.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtHeadline.Location = new Point(30, 18);
            this.txtHeadline.Name = "txtHeadline";
            this.txtHeadline.Size = new Size(54, 23);
            this.txtHeadline.TabIndex = 0;
            this.txtHeadline.Text = "Data";
            // 
            // gpbLog
            // 
            this.gpbLog.Controls.Add(this.rtbLog);
            this.gpbLog.Location = new Point(14, 436);
            this.gpbLog.Name = "gpbLog";
            this.gpbLog.Size = new Size(621, 231);
            this.gpbLog.TabIndex = 3;
            this.gpbLog.TabStop = false;
            this.gpbLog.Text = "Logs";
            // 
            // rtbLog
            // 
            this.rtbLog.Dock = DockStyle.Fill;
            this.rtbLog.Location = new Point(3, 18);
            this.rtbLog.Name = "rtbLog";
            this.rtbLog.ReadOnly = true;
            this.rtbLog.Size = new Size(615, 210);
            this.rtbLog.TabIndex = 0;
            this.rtbLog.Text = "";
            // 
            // bgwDoWork
            // 
            this.bgwDoWork.DoWork += new DoWorkEventHandler(this.bgwDoWork_DoWork);
            this.bgwDoWork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwDoWork_RunWorkerCompleted);
            // 
            // pbScan
            // 
            this.pbScan.Location = new Point(358, 396);
            this.pbScan.Name = "pbScan";
            this.pbScan.Size = new Size(317, 23);
            this.pbScan.Step = 1;
            this.pbScan.TabIndex = 4;
            // 
            // tableSensor
            // 
            this.tableSensor.AutoScroll = true;
            this.tableSensor.BackColor = SystemColors.ControlLight;
            this.tableSensor.CellBorderStyle = TableLayoutPanelCellBorderStyle.Inset;
            this.tableSensor.ColumnCount = 5;
            this.tableSensor.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.tableSensor.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            this.tableSensor.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.tableSensor.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.tableSensor.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 161F));
            this.tableSensor.Location = new Point(687, 68);
            this.tableSensor.Name = "tableSensor";
            this.tableSensor.RowCount = 2;
            this.tableSensor.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableSensor.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableSensor.Size = new Size(443, 596);
            this.tableSensor.TabIndex = 6;
            // 
            // txtStatusAll
            // 
            this.txtStatusAll.AutoSize = true;
            this.txtStatusAll.BackColor = SystemColors.ControlLight;
            this.txtStatusAll.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtStatusAll.Location = new Point(691, 26);
            this.txtStatusAll.Name = "txtStatusAll";
            this.txtStatusAll.Size = new Size(177, 16);
            this.txtStatusAll.TabIndex = 7;
            this.txtStatusAll.Text = "Number of active Targets: ---";
            // 
            // picLogo
            // 
            this.picLogo.Image = Properties.Resources.Pelnorex_klein_B;
            this.picLogo.InitialImage = null;
            this.picLogo.Location = new Point(912, 4);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new Size(218, 64);
            this.picLogo.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picLogo.TabIndex = 8;
            this.picLogo.TabStop = false;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(1138, 679);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.txtStatusAll);
            this.Controls.Add(this.tableSensor);
            this.Controls.Add(this.pbScan);
            this.Controls.Add(this.gpbLog);
            this.Controls.Add(this.gpbCalibration);
            this.Controls.Add(this.gpbSettings);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SB-COM V20";
            this.Load += new EventHandler(this.frmMain_Load);
            this.gpbSettings.ResumeLayout(false);
            this.gpbSettings.PerformLayout();
            ((ISupportInitialize)(this.nudAddressD101)).EndInit();
            ((ISupportInitialize)(this.nudSerialNumber)).EndInit();
            ((ISupportInitialize)(this.nudFaNumber)).EndInit();
            ((ISupportInitialize)(this.nudAddressRenteNia)).EndInit();
            ((ISupportInitialize)(this.nudShunt)).EndInit();
            ((ISupportInitialize)(this.nudPortNr)).EndInit();
            ((ISupportInitialize)(this.nudAddressA104)).EndInit();
            ((ISupportInitialize)(this.nudTimeBetweenSteps)).EndInit();
            this.gpbCalibration.ResumeLayout(false);
            this.gpbCalibration.PerformLayout();
            ((ISupportInitialize)(this.picParam8)).EndInit();
            ((ISupportInitialize)(this.pictureSnr)).EndInit();
            ((ISupportInitialize)(this.picParam7)).EndInit();
            ((ISupportInitialize)(this.picParam6)).EndInit();
            ((ISupportInitialize)(this.picParam5)).EndInit();
            ((ISupportInitialize)(this.picVersionFW)).EndInit();
            ((ISupportInitialize)(this.picFirmwareDate)).EndInit();
            ((ISupportInitialize)(this.picTargetAdr)).EndInit();
            this.gpbLog.ResumeLayout(false);
            ((ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
