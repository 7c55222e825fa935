/*
 * Shows the device's running processes in a themed grid of icon, app name, package and memory
 * share, with a search box that narrows the rows. The constructor asks the ProcessService to read
 * its process table, builds and styles the controls, then starts InitList, which fetches and
 * parses the list into ObservedObject. FillForm rebuilds the grid from that list through the
 * AppFilter and styles each row from its process flags. Without extended support no list is
 * fetched; a prompt and button offer to start extended mode instead. A right-click menu can locate
 * a package in the main app list or force-stop it, and refresh reloads behind a growing cooldown.
 */
using AdbAppControl.Infrastructure;
using AdbAppControl.ProcessManager;
using static AdbAppControl.Localisation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AdbAppControl.Forms
{
    public class ProcessManagerForm : Form
    {
        /// <summary>
        /// Set true by the constructor and false again in FormClosing, so other code can tell
        /// whether a window is showing.
        /// </summary>
        public static bool IsFormOpen { get; private set; } = false;
        /// <summary>
        /// Guards buttonRefreshCooldown so a second click during a running cooldown does not start
        /// another timer.
        /// </summary>
        private bool Updating = false;
        /// <summary>
        /// Cooldown length in milliseconds; it grows by 200 after each cooldown, so 5000, 5200,
        /// 5400 and so on.
        /// </summary>
        private int updateTime = 5000;
        /// <summary>
        /// Unfiltered list from the last successful load; FillForm redraws from it, so searching
        /// never refetches.
        /// </summary>
        private List<ProcessInfo> ObservedObject = new List<ProcessInfo>();
        private AppFilter Filter = new AppFilter();

        /// <summary>
        /// Static flag read by SortContents, ApplyStyle and the refresh cooldown; nothing in this
        /// class sets it.
        /// </summary>
        public static bool IsReady { get; set; }

        private readonly ProcessService Callback;
        /// <summary>
        /// Decides whether InitList loads processes or the extended-mode prompt is shown.
        /// </summary>
        private readonly bool HasExtendedSupport;

        private IContainer components;
        private Panel panel1;
        private DataGridView dataGridView1;
        private Label labelProcessCount;
        private Label labelProcesses;
        private TextBox textBox1;
        private Label labelLoading;
        private Button buttonExt;
        private Label labelExtDesc;
        private Button buttonRefresh;
        private DataGridViewImageColumn Icons;
        private DataGridViewTextBoxColumn ColumnAppName;
        private DataGridViewTextBoxColumn ColumnPackageName;
        private DataGridViewTextBoxColumn ColumnMemory;
        private Button buttonSettings;
        private PictureBox pictureBox1;
        private ToolTip toolTip1;

        /// <summary>
        /// InitializeComponent must run before the setup calls, which all touch its controls.
        /// InitList is async void and returns at its first await, so the memory-descending sort
        /// below runs on the still empty grid; it fixes the sorted column and direction that
        /// SortContents reuses later.
        /// </summary>
        public ProcessManagerForm(ProcessService _Callback, bool _HasExtendedSupport)
        {
            IsFormOpen = true;
            Callback = _Callback;
            HasExtendedSupport = _HasExtendedSupport;
            Callback.ReadProcessTable();

            InitializeComponent();
            FormSetup();
            TranslateSetup();
            ThemeSetup();
            PositionSetup();
            Setup_Extended();
            InitList();
            dataGridView1.Sort(dataGridView1.Columns[ColumnMemory.Name], ListSortDirection.Descending);
        }

        /// <summary>
        /// With extended support nothing is shown; otherwise the prompt and button appear, and the
        /// click handler is attached only in that case.
        /// </summary>
        private void Setup_Extended()
        {
            if (HasExtendedSupport)
                return;

            labelExtDesc.Visible = true;
            buttonExt.Visible = true;

            buttonExt.Click += ButtonExt_Click;
        }

        private void ButtonExt_Click(object sender, EventArgs e)
        {
            // Only a Yes answer starts extended mode; any other result leaves the form as it is.
            if (MessageBox.Show(Locale.Msg_Extended_Function_Only, Locale.Program_Name_Header, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            Form1.StartExtended("ps");
        }

        /// <summary>
        /// The 250 ms delay lets the constructor finish before the loading label appears. A null
        /// response leaves the label visible showing the connection message, and ObservedObject
        /// keeps its previous contents.
        /// </summary>
        private async void InitList()
        {
            if (!HasExtendedSupport)
            {
                hideLoading();
                return;
            }

            await Task.Delay(250);

            showLoading();
            ProcessResponse response = await Callback.GetCurrentProcessList();

            if (response is null)
            {
                labelLoading.Text = Locale.Msg_No_Internet_Connection;
                return;
            }
            
            hideLoading();
            ObservedObject = Callback.ParseProcessResponse(response);
            FillForm(Filter);
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Keeps the header panel at least as wide as the form, ten pixels wider.
            panel1.Width = Width + 10;
        }

        private void FormSetup()
        {
            dataGridView1.RowTemplate.Height = 30;

            // Indices 0 to 3 follow the column order added in InitializeComponent (icon, name,
            // package, memory); changing that order changes which column gets each size here.
            dataGridView1.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridView1.Columns[0].Width = 30;
            dataGridView1.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridView1.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridView1.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            // Provisional sort; the constructor later replaces it with memory descending.
            dataGridView1.Sort(dataGridView1.Columns["ColumnAppName"], ListSortDirection.Ascending);

            dataGridView1.MouseDown += DataGridView1_MouseDown;
            dataGridView1.CellPainting += DataGridView1_CellPainting;
        }

        private void DataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Drops the icon cell's right border so the icon and app name read as one cell.
            if (e.ColumnIndex == 0)
                e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
        }

        private void DataGridView1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                try
                {
                    // When the click misses every row, RowIndex is -1, the indexer throws, the
                    // catch logs it and no menu appears.
                    DataGridView.HitTestInfo hit = dataGridView1.HitTest(e.X, e.Y);
                    dataGridView1.ClearSelection();
                    dataGridView1.Rows[hit.RowIndex].Selected = true;

                    ContextMenuStrip x = new ContextMenuStrip()
                    {
                        ShowImageMargin = false,
                        BackColor = ThemeColors.Instance.PanelBackColor,
                        ForeColor = ThemeColors.Instance.ForeColor,
                        Items =
                        {
                            {
                                Locale.Txt_Find_In_AppList,
                                null,
                                (s,e2)=> {
                                    // Both actions act on SelectedRows[0], the row selected by the
                                    // right-click above.
                                    string package = dataGridView1.SelectedRows[0].Cells["ColumnPackageName"].Value as string;
                                    if (package != null)
                                        Form1.Instance.FindInAppList(package);
                                }
                            },
                            {
                                Locale.Menu_App_Stop,
                                null,
                                (s,e2)=> {
                                    string package = dataGridView1.SelectedRows[0].Cells["ColumnPackageName"].Value as string;
                                    if (package != null)
                                    {
                                        // The strike-through marks the row at once without
                                        // reloading; a later load styles it through the Stopped
                                        // flag instead.
                                        Callback.ForceStopApplication(package);
                                        DataGridViewRow row = dataGridView1.SelectedRows[0];
                                        row.Cells["ColumnAppName"].Style = new DataGridViewCellStyle() { Font = new Font(row.DefaultCellStyle.Font, FontStyle.Strikeout) };
                                    }
                                }
                            }
                        }
                    };
                    x.Show(dataGridView1, new Point(e.X, e.Y));
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex, null);
                }
            }
        }

        private void FillForm(AppFilter observer)
        {
            // Rebuilds every row from scratch; the count label shows the rows that passed the
            // filter, not the total.
            dataGridView1.Rows.Clear();
            int i = 0;
            foreach (ProcessInfo current in ObservedObject)
            {
                if (observer.MatchesSearchText(current) && observer.MatchesCategory(current) && observer.IsIncluded(current))
                {
                    // One value per column (the grid has no category column).
                    int n = dataGridView1.Rows.Add(new object[]
                    {current.Icon, current.Label, current.Package, current.MemoryUsage});

                    // n is the index Rows.Add returned, so the row is styled before SortContents
                    // reorders it.
                    ApplyStyle(n, current);
                    i++;
                }
            }
            labelProcessCount.Text = i.ToString();
            SortContents();
        }

        private void ApplyStyle(int index, ProcessInfo p)
        {
            DataGridViewRow row = dataGridView1.Rows[index];
            // Prog wins over SysClear and SysNative because of the else-if chain; those two only
            // recolor the memory cell.
            if (p.Flag.HasFlag(ProcessFlags.ProcessFlag.Prog))
            {
                row.DefaultCellStyle.BackColor = ThemeColors.Instance.SelectedBackColor;
                row.DefaultCellStyle.ForeColor = ThemeColors.Instance.SelectedTextColor;
            }
            else if (p.Flag.HasFlag(ProcessFlags.ProcessFlag.SysClear))
                row.Cells["ColumnMemory"].Style = new DataGridViewCellStyle() { ForeColor = GetColorFromProcessFlag(ProcessFlags.ProcessFlag.SysClear) };
            else if (p.Flag.HasFlag(ProcessFlags.ProcessFlag.SysNative))
                row.Cells["ColumnMemory"].Style = new DataGridViewCellStyle() { ForeColor = GetColorFromProcessFlag(ProcessFlags.ProcessFlag.SysNative) };

            // Runs for each styled row while IsReady is false.
            if (!IsReady)
                Filter.RandomSamplingEnabled = true;

            // Applied last, so it overrides Prog's colours; a Prog and Stopped row ends with
            // separator background, inactive text and struck-through name.
            if (p.Flag.HasFlag(ProcessFlags.ProcessFlag.Stopped))
            {
                row.Cells["ColumnAppName"].Style = new DataGridViewCellStyle() { Font = new Font(row.DefaultCellStyle.Font, FontStyle.Strikeout) };
                row.DefaultCellStyle.BackColor = ThemeColors.Instance.SeparatorColor;
                row.DefaultCellStyle.ForeColor = ThemeColors.Instance.InactiveColor;
            }
        }

        private void SortContents()
        {
            // SortOrder Descending (2) gives 1, ListSortDirection.Descending; Ascending (1) or
            // None (0) gives 0, Ascending. The direction is computed before the IsReady check,
            // which can skip the sort and the first-row selection.
            ListSortDirection BackToAsc = (ListSortDirection)(dataGridView1.SortOrder > SortOrder.Ascending ? 1 : 0);
            if (!IsReady)
                return;
            dataGridView1.Sort(dataGridView1.SortedColumn, BackToAsc);

            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.ClearSelection();
                dataGridView1.Rows[0].Selected = true;
            }
        }

        private void TranslateSetup()
        {
            this.Text = Locale.Txt_Process_Manager;
            labelProcesses.Text = Locale.Txt_Running_Processes;
            labelLoading.Text = Locale.Loading_Loading;
            labelExtDesc.Text = Locale.Txt_Process_Manager_Extended_Only;
            buttonExt.Text = Locale.Txt_Extended_Only;
            // The memory header keeps its designer text "%RAM" because it is not set here.
            dataGridView1.Columns["ColumnAppName"].HeaderText = Locale.Txt_App_Name;
            dataGridView1.Columns["ColumnPackageName"].HeaderText = Locale.Txt_Package;

            toolTip1.SetToolTip(labelProcessCount, Locale.Txt_Running_Processes);
            toolTip1.SetToolTip(buttonRefresh, Locale.ToolTip_Refresh);
            toolTip1.SetToolTip(buttonSettings, Locale.Tab_EE_Super_Settings);
        }

        private void showLoading()
        {
            labelLoading.Visible = true;
        }

        private void hideLoading()
        {
            labelLoading.Visible = false;
        }

        private void PositionSetup()
        {
            // Fits the grid to the form with fixed margins: for a 600 by 650 form with the grid at
            // top 59, width is 565 and height is 541.
            dataGridView1.Width = this.Width - 35;
            dataGridView1.Height = this.Height - dataGridView1.Top - 50;
        }

        private void ThemeSetup()
        {
            this.BackColor = ThemeColors.Instance.PanelBackColor;

            panel1.BackColor = ThemeColors.Instance.HeaderBackColor;
            panel1.ForeColor = ThemeColors.Instance.HeaderForeColor;

            labelLoading.BackColor = ThemeColors.Instance.HeaderBackColor;
            labelLoading.ForeColor = ThemeColors.Instance.HeaderForeColor;

            labelExtDesc.BackColor = ThemeColors.Instance.PanelBackColor;

            dataGridView1.BackColor = this.BackColor;
            dataGridView1.RowTemplate.DefaultCellStyle.BackColor = ThemeColors.Instance.PanelBackColor;
            dataGridView1.RowTemplate.DefaultCellStyle.ForeColor = ThemeColors.Instance.ForeColor;
            dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = ThemeColors.Instance.PanelBackColor;
            dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor = ThemeColors.Instance.ForeColor;
            dataGridView1.EnableHeadersVisualStyles = false;

            textBox1.ForeColor = ThemeColors.Instance.FooterForeColor;
            textBox1.BackColor = ThemeColors.Instance.FooterBackColor;

            dataGridView1.BackgroundColor = this.BackColor;

            // Only the panel's direct children are recolored; buttons get theme hover and press
            // colours in place of the designer's.
            foreach (Control c in panel1.Controls)
            {
                Label x = c as Label;
                if (x != null)
                {
                    x.ForeColor = ThemeColors.Instance.HeaderForeColor;
                }

                Button b = c as Button;
                if (b != null)
                {
                    b.FlatAppearance.MouseOverBackColor = ThemeColors.Instance.PressedColor;
                    b.FlatAppearance.MouseDownBackColor = ThemeColors.Instance.ButtonDownColor;
                }
            }
        }

        private void ProcessManagerForm_SizeChanged(object sender, EventArgs e)
        {
            // Separate from OnResize, which only widens the header panel.
            PositionSetup();
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // Search text is lowercased here; each keystroke redraws from ObservedObject.
            Filter.SearchText = textBox1.Text.ToLower();
            FillForm(Filter);
        }

        private void ProcessManagerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            IsFormOpen = false;
            // Also clears the main form's search box.
            Form1.Instance.ClearSearchBox();
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            // The cooldown is async void and returns at its await, so the re-read and reload run
            // at once while the button stays disabled.
            buttonRefreshCooldown();
            Callback.ReadProcessTable();
            InitList();
        }

        private async void buttonRefreshCooldown()
        {
            if (Updating)
                return;

            Updating = true;
            buttonRefresh.Enabled = false;
            await Task.Delay(updateTime);
            updateTime += 200;
            Updating = false;

            // After the wait the button is enabled only if IsReady is true.
            buttonRefresh.Enabled = IsReady;
        }

        private Color GetColorFromProcessFlag(ProcessFlags.ProcessFlag flag)
        {
            // Matches single flag values only; None and any other value give black.
            switch (flag)
            {
                case ProcessFlags.ProcessFlag.SysClear:
                    return ThemeColors.Instance.DangerColor;
                case ProcessFlags.ProcessFlag.SysNative:
                    return ThemeColors.Instance.ProgressDoneColor;
                case ProcessFlags.ProcessFlag.Prog:
                    return ThemeColors.Instance.SelectedTextColor;
                case ProcessFlags.ProcessFlag.Stopped:
                    return ThemeColors.Instance.InactiveColor;
                default:
                case ProcessFlags.ProcessFlag.None:
                    return Color.Black;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns toolTip1, so disposing it releases the tooltip.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the column add order sets the indices FormSetup relies on, the settings
        /// and extended-mode controls start hidden, and the refresh, search, closing and resize
        /// handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProcessManagerForm));
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.buttonSettings = new Button();
            this.buttonRefresh = new Button();
            this.textBox1 = new TextBox();
            this.labelProcessCount = new Label();
            this.labelProcesses = new Label();
            this.dataGridView1 = new DataGridView();
            this.Icons = new DataGridViewImageColumn();
            this.ColumnAppName = new DataGridViewTextBoxColumn();
            this.ColumnPackageName = new DataGridViewTextBoxColumn();
            this.ColumnMemory = new DataGridViewTextBoxColumn();
            this.labelLoading = new Label();
            this.buttonExt = new Button();
            this.labelExtDesc = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            ((ISupportInitialize)this.dataGridView1).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.buttonSettings);
            this.panel1.Controls.Add(this.buttonRefresh);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.labelProcessCount);
            this.panel1.Controls.Add(this.labelProcesses);
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(581, 50);
            this.panel1.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = AdbAppControl.Properties.Resources.search_w11_sm;
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox1.Location = new Point(354, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(25, 27);
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            // 
            // buttonSettings
            // 
            this.buttonSettings.BackColor = Color.Transparent;
            this.buttonSettings.BackgroundImage = AdbAppControl.Properties.Resources.settings24;
            this.buttonSettings.BackgroundImageLayout = ImageLayout.Center;
            this.buttonSettings.FlatAppearance.BorderColor = Color.Black;
            this.buttonSettings.FlatAppearance.BorderSize = 0;
            this.buttonSettings.FlatAppearance.MouseDownBackColor = Color.White;
            this.buttonSettings.FlatAppearance.MouseOverBackColor = Color.SpringGreen;
            this.buttonSettings.FlatStyle = FlatStyle.Flat;
            this.buttonSettings.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.buttonSettings.Location = new Point(298, 0);
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new Size(50, 50);
            this.buttonSettings.TabIndex = 10;
            this.buttonSettings.UseVisualStyleBackColor = false;
            this.buttonSettings.Visible = false;
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.BackColor = Color.Transparent;
            this.buttonRefresh.BackgroundImage = AdbAppControl.Properties.Resources.refresh2;
            this.buttonRefresh.BackgroundImageLayout = ImageLayout.Center;
            this.buttonRefresh.FlatAppearance.BorderColor = Color.Black;
            this.buttonRefresh.FlatAppearance.BorderSize = 0;
            this.buttonRefresh.FlatAppearance.MouseDownBackColor = Color.White;
            this.buttonRefresh.FlatAppearance.MouseOverBackColor = Color.SpringGreen;
            this.buttonRefresh.FlatStyle = FlatStyle.Flat;
            this.buttonRefresh.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.buttonRefresh.Location = new Point(0, 0);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new Size(50, 50);
            this.buttonRefresh.TabIndex = 9;
            this.buttonRefresh.UseVisualStyleBackColor = false;
            this.buttonRefresh.Click += new EventHandler(this.buttonRefresh_Click);
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = BorderStyle.FixedSingle;
            this.textBox1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.textBox1.Location = new Point(380, 12);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(179, 26);
            this.textBox1.TabIndex = 2;
            this.textBox1.TextChanged += new EventHandler(this.textBox1_TextChanged);
            // 
            // labelProcessCount
            // 
            this.labelProcessCount.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.labelProcessCount.Location = new Point(99, 20);
            this.labelProcessCount.Name = "labelProcessCount";
            this.labelProcessCount.Size = new Size(117, 24);
            this.labelProcessCount.TabIndex = 5;
            this.labelProcessCount.Text = "0";
            this.labelProcessCount.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelProcesses
            // 
            this.labelProcesses.Font = new Font("Calibri", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.labelProcesses.Location = new Point(66, 0);
            this.labelProcesses.Name = "labelProcesses";
            this.labelProcesses.Size = new Size(183, 20);
            this.labelProcesses.TabIndex = 3;
            this.labelProcesses.Text = "Running processes";
            this.labelProcesses.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                this.Icons,
                this.ColumnAppName,
                this.ColumnPackageName,
                this.ColumnMemory});
            this.dataGridView1.Location = new Point(10, 59);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.dataGridView1.ScrollBars = ScrollBars.Vertical;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.ShowEditingIcon = false;
            this.dataGridView1.Size = new Size(549, 536);
            this.dataGridView1.TabIndex = 1;
            // 
            // Icons
            // 
            this.Icons.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.NullValue = resources.GetObject("dataGridViewCellStyle18.NullValue");
            dataGridViewCellStyle2.Padding = new Padding(3);
            this.Icons.DefaultCellStyle = dataGridViewCellStyle2;
            this.Icons.HeaderText = "";
            this.Icons.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.Icons.MinimumWidth = 20;
            this.Icons.Name = "Icons";
            this.Icons.ReadOnly = true;
            this.Icons.Resizable = DataGridViewTriState.False;
            this.Icons.Width = 20;
            // 
            // ColumnAppName
            // 
            this.ColumnAppName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnAppName.HeaderText = "Application Name";
            this.ColumnAppName.Name = "ColumnAppName";
            this.ColumnAppName.ReadOnly = true;
            // 
            // ColumnPackageName
            // 
            this.ColumnPackageName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.ColumnPackageName.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColumnPackageName.HeaderText = "Package";
            this.ColumnPackageName.Name = "ColumnPackageName";
            this.ColumnPackageName.ReadOnly = true;
            // 
            // ColumnMemory
            // 
            this.ColumnMemory.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.ColumnMemory.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColumnMemory.FillWeight = 10F;
            this.ColumnMemory.HeaderText = "%RAM";
            this.ColumnMemory.MinimumWidth = 50;
            this.ColumnMemory.Name = "ColumnMemory";
            this.ColumnMemory.ReadOnly = true;
            this.ColumnMemory.Width = 76;
            // 
            // labelLoading
            // 
            this.labelLoading.BackColor = Color.Transparent;
            this.labelLoading.Font = new Font("Calibri", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.labelLoading.Location = new Point(69, 316);
            this.labelLoading.Name = "labelLoading";
            this.labelLoading.Size = new Size(436, 44);
            this.labelLoading.TabIndex = 2;
            this.labelLoading.Text = "Loading";
            this.labelLoading.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // buttonExt
            // 
            this.buttonExt.FlatAppearance.BorderSize = 2;
            this.buttonExt.FlatStyle = FlatStyle.Flat;
            this.buttonExt.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.buttonExt.ForeColor = Color.Red;
            this.buttonExt.Location = new Point(69, 538);
            this.buttonExt.Name = "buttonExt";
            this.buttonExt.Size = new Size(436, 34);
            this.buttonExt.TabIndex = 39;
            this.buttonExt.Text = "buttonExt";
            this.buttonExt.UseVisualStyleBackColor = true;
            this.buttonExt.Visible = false;
            // 
            // labelExtDesc
            // 
            this.labelExtDesc.BackColor = Color.Transparent;
            this.labelExtDesc.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.labelExtDesc.Location = new Point(69, 386);
            this.labelExtDesc.Name = "labelExtDesc";
            this.labelExtDesc.Size = new Size(436, 138);
            this.labelExtDesc.TabIndex = 40;
            this.labelExtDesc.Text = "Loading";
            this.labelExtDesc.TextAlign = ContentAlignment.MiddleCenter;
            this.labelExtDesc.Visible = false;
            // 
            // ProcessManagerForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(568, 607);
            this.Controls.Add(this.labelExtDesc);
            this.Controls.Add(this.buttonExt);
            this.Controls.Add(this.labelLoading);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.panel1);
            this.Name = "ProcessManagerForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ProcessManagerForm";
            this.FormClosing += new FormClosingEventHandler(this.ProcessManagerForm_FormClosing);
            this.SizeChanged += new EventHandler(this.ProcessManagerForm_SizeChanged);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)this.pictureBox1).EndInit();
            ((ISupportInitialize)this.dataGridView1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
