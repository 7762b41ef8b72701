/*
 * Packs the pieces selected in CorelDRAW onto sheets and places the result back into the drawing.
 * GetShapes reads the selection into a list sorted largest first. ReadSettings turns the inputs
 * into the next run's settings, and StartNesting passes both to an EngineRun. That run's events
 * come back on the UI thread, where they feed the live preview; Finished then loads the NestResult
 * and ApplyResult hands it to CorelDRAW. The field run is set only while the engine works, and it
 * decides which buttons are enabled, what the clock shows and whether hiding or finishing clears
 * the window. A kept-alive window is hidden instead of closed, reopened through Reload, and closed
 * for good by a watch timer once CorelDRAW has exited.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DorleNia {
    /*
     * The ELVILIX App window. The window docks into CorelDRAW, so it must always
     * look like it belongs there: themed title bar, themed control chrome and
     * the colours from Theme.
     * The controls below are either readouts the code writes the running state
     * into, or inputs ReadSettings gathers into the next run's settings.
     */
    public class MainForm : Form {
        /// <summary>
        /// Used with OwnerIndex in OnShown to make the CorelDRAW main window this form's owner, so
        /// the form stays above it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowLongPtrW")]
        private static extern IntPtr SetWindowLongPtr(IntPtr window, int index, IntPtr value);
        /// <summary>
        /// Return value is ignored by ThemeTitleBar, so Windows versions that reject an attribute
        /// simply leave the caption as it was.
        /// </summary>
        [DllImport("dwmapi.dll", EntryPoint = "DwmSetWindowAttribute")]
        private static extern int DwmSetWindowAttribute(IntPtr window, int attribute, ref int value, int size);
        /// <summary>
        /// Passing a null theme name puts a control back on its default visual style, which is how
        /// the light theme undoes a dark one.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint = "SetWindowTheme", CharSet = CharSet.Unicode)]
        private static extern int SetWindowTheme(IntPtr window, string appName, string idList);

        public const string AppVersion = "0.9.72";

        private const string BuiltInPreset = "Padrão";
        private const string NoSelectionMessage = "Por favor selecione os objetos que você quer criar as cartelas";
        private const string NoSelectionTitle = "ELVILIX Cartelas";
        /// <summary>
        /// Index-aligned with the four rotation combo labels added in the constructor: ReadSettings
        /// maps SelectedIndex to a code and ShowSettings maps a code back to an index, so both
        /// lists must keep the same order.
        /// </summary>
        private static readonly string[] RotationCodes = { "free", "90", "180", "none" };

        /// <summary>
        /// Tag value that Recolor checks to give a label the muted colour instead of the normal
        /// text colour.
        /// </summary>
        private const string MutedTag = "muted";
        private const int Gutter = 12;              // space between the sheets, the central cards, the sidebar and the footer
        private const int SideWidth = 290;          // width of the two right cards
        private const int FieldHeight = 58;         // caption + control, one sidebar row
        private const int PresetRowHeight = 30;     // the preset row and the switches under it
        private const int LimitRowHeight = 36;      // the time limit checkbox and its seconds box
        private const int ListButton = 28;          // square icon buttons in the parts list
        private const int ListStripPadding = 6;     // strip inside the parts card, to the right of the button
        private const int OwnerIndex = -8;          // GWLP_HWNDPARENT
        private const int DarkTitleBar = 20;        // DWMWA_USE_IMMERSIVE_DARK_MODE
        private const int TitleBarColor = 35;       // DWMWA_CAPTION_COLOR (Windows 11)

        private readonly Preview preview = new Preview { Dock = DockStyle.Fill };
        private readonly DataGridView grid = new DataGridView();
        private readonly ThemedButton hideList = new ThemedButton("›") { Dock = DockStyle.Right, Width = ListButton, Font = new Font("Segoe UI", 14.0f) };
        private readonly ThemedButton showList = new ThemedButton("‹") { Dock = DockStyle.Top, Height = ListButton, Font = new Font("Segoe UI", 14.0f) };
        private readonly Card partsCard = new Card();
        private Panel listHeader;                   // the list header strip (title, count, hide button)
        private Panel listGap;                      // the fixed gap between that strip and the grid
        private TableLayoutPanel root;
        /// <summary>
        /// Saved with the session; also tells ShowPart not to scroll a grid that is not visible.
        /// </summary>
        private bool listHidden;
        private readonly Label status = new Label();
        private readonly Label summary = new Label { Dock = DockStyle.Right, AutoSize = false, Width = 90,
                                                      TextAlign = ContentAlignment.MiddleRight, Tag = MutedTag };
        private readonly IntBox sheetW = new IntBox(1, 10000);
        private readonly IntBox sheetH = new IntBox(1, 10000);
        private readonly IntBox gap = new IntBox(0, 100);
        private readonly IntBox margin = new IntBox(0, 500);
        /// <summary>
        /// The time limit in seconds can range from 10 to 3600.
        /// </summary>
        private readonly IntBox seconds = new IntBox(10, 3600);
        private readonly ThemedCheck limitOn = new ThemedCheck { Text = "Tempo limite (s)", Dock = DockStyle.Top, Height = 24 };
        private readonly ThemedCheck frameOn = new ThemedCheck { Text = "Adicionar Retângulo da Cartela", Dock = DockStyle.Fill };
        private readonly ThemedCheck groupOn = new ThemedCheck { Text = "Agrupar resultado", Dock = DockStyle.Fill };
        private readonly ThemedCheck cutOn = new ThemedCheck { Text = "Separar cartela de impressão e corte", Dock = DockStyle.Fill };
        /// <summary>
        /// Refreshes the header five times a second while a run is going; started in StartNesting
        /// and stopped in Finished or when the run fails to start.
        /// </summary>
        private readonly Timer clockTick = new Timer { Interval = 200 };
        private readonly Stopwatch elapsed = new Stopwatch();
        /// <summary>
        /// Whole seconds the last run took; null means there is no finished run to report, and it
        /// is cleared on start, on reload and when the window is emptied.
        /// </summary>
        private double? finishedIn;
        /// <summary>
        /// Zero means no limit, so ShowClock shows only the elapsed time.
        /// </summary>
        private int limitSeconds;
        private readonly ComboBox rotation = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        private readonly ThemedButton start = new ThemedButton("Iniciar");
        private readonly ThemedButton stop = new ThemedButton("Parar");
        private readonly ThemedButton apply = new ThemedButton("Aplicar");
        private readonly ComboBox preset = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown, Dock = DockStyle.Fill };
        private readonly Button savePreset = new ThemedButton("Salvar");
        private readonly Button deletePreset = new ThemedButton("Excluir");
        /// <summary>
        /// Cached connection, replaced when CorelDRAW's active version changes and dropped after
        /// any read error.
        /// </summary>
        private Corel corel;
        /// <summary>
        /// When true, a user close only hides the window so the next open can reuse it.
        /// </summary>
        public bool KeepAlive;
        /// <summary>
        /// Polled every five seconds to find out when the hidden window can close for good.
        /// </summary>
        private readonly Timer corelWatch = new Timer { Interval = 5000 };

        private List<Part> parts = new List<Part>();
        /// <summary>
        /// Non-null from StartNesting until Finished runs (or until the start fails); the buttons,
        /// the clock and the hide and close paths all branch on it.
        /// </summary>
        private EngineRun run;
        /// <summary>
        /// Last finished result; set to null whenever the piece list changes, because placements
        /// refer to the list they were made from.
        /// </summary>
        private NestResult result;
        /// <summary>
        /// Counts the live events of the current run for the preview's attempt label.
        /// </summary>
        private int attempts;
        /// <summary>
        /// Settings snapshot taken at start; ApplyResult reads its sheet width and margin, so
        /// editing the boxes after a run does not move the placed sheets.
        /// </summary>
        private Settings nested;

        public MainForm() {
            Text = "ELVILIX App v" + AppVersion;
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            Font = new Font("Segoe UI", 9.5f);
            ClientSize = new Size(1400, 780);
            MinimumSize = new Size(1180, 640);
            StartPosition = FormStartPosition.CenterScreen;
            // Docked windows may not own a job button and minimize times out CorelDRAW
            ShowInTaskbar = MinimizeBox = Corel.MainWindow() == IntPtr.Zero;

            // Owner-drawn so its list and edit area take the theme colours.
            DrawThemed(rotation);
            rotation.Items.AddRange(new object[] { "Livre", "A cada 90°", "0° e 180°", "Sem rotação" });

            BuildLayout();
            // Must follow BuildLayout: ShowSettings writes into the inputs and ShowList changes
            // listGap, listHeader and root, which exist only once the layout has been built.
            LoadSettings();

            // The header starts with the status text, so any status change rebuilds it.
            status.TextChanged += (o, e) => ShowClock();
            preview.PartClicked += ShowPart;
            // Grid row index equals piece index; -1 clears the highlight when no row is selected.
            grid.SelectionChanged += (o, e) => preview.Highlight(grid.SelectedRows.Count > 0 ? grid.SelectedRows[0].Index : -1);
            start.Click += (o, e) => StartNesting();
            // run stays set until Exited reaches Finished, so the button is disabled here to block
            // a repeated stop while the engine winds down.
            stop.Click += (o, e) => { if (run != null) { run.Stop(); status.Text = "Parando…"; stop.Enabled = false; } };
            apply.Click += (o, e) => ApplyResult();
            FormClosing += (o, e) => {
                // The docked window closes its own X by hiding, kept alive for the
                // next open; only a real close discards the handle.
                if (KeepAlive && e.CloseReason == CloseReason.UserClosing) {
                    e.Cancel = true;
                    HideToBackground();
                    return;
                }
                // A real close stops any engine still working and writes the session before the
                // handle goes.
                if (run != null) run.Stop();
                SaveSession();
            };

            // Window lifecycle: a hidden window with no run closes for good once
            // CorelDRAW is no longer running.
            corelWatch.Tick += (o, e) => {
                // Only an idle, hidden window closes; KeepAlive is cleared first so the
                // FormClosing handler lets this close through instead of hiding again.
                if (!Visible && run == null && Process.GetProcessesByName("CorelDRW").Length == 0) {
                    KeepAlive = false;
                    Close();
                }
            };
            corelWatch.Start();
            // SelectionChangeCommitted fires only on the user's own pick, so RefreshPresets
            // setting the text programmatically does not apply a preset.
            preset.SelectionChangeCommitted += (o, e) => ApplyPreset(preset.SelectedItem as string);
            savePreset.Click += (o, e) => SavePreset();
            deletePreset.Click += (o, e) => DeletePreset();
            sheetW.ValueChanged += (o, e) => SyncPreviewSheet();
            sheetH.ValueChanged += (o, e) => SyncPreviewSheet();
            margin.ValueChanged += (o, e) => SyncPreviewSheet();
            // These handlers were attached after LoadSettings filled the boxes, so the preview
            // needs this one explicit sync to show the loaded sheet.
            SyncPreviewSheet();

            UpdateButtons();
            Tempos.Mark("janela montada");
        }

        // Columns sized by percentage with a gutter between adjacent cells, so the footer buttons and
        // the per-sheet info line up exactly like the cards the sheets and sidebar sit on.
        private static TableLayoutPanel Columns(int count, int gap, params Control[] cells) {
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = count, RowCount = 1,
                                                            Margin = new Padding(0), Padding = new Padding(0) };
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            for (int c = 0; c < count; c++) {
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / count));
                // gap / 2 is integer division, so an odd gap gives a gap one pixel narrower.
                cells[c].Margin = new Padding(c == 0 ? 0 : gap / 2, 0, c == count - 1 ? 0 : gap / 2, 0);
                table.Controls.Add(cells[c], c, 0);
            }
            return table;
        }

        // Controls docked to one edge of a strip; the last one listed sits closest to that edge.
        private static Panel Strip(DockStyle dock, int height, params Control[] controls) {
            // Only the height applies to a Top or Bottom strip; its width comes from docking.
            Panel strip = new Panel { Dock = dock, Height = height };
            foreach (Control control in controls) strip.Controls.Add(control);
            return strip;
        }

        /// <summary>
        /// Caption is a muted 24-pixel label above the input, so Recolor gives it the muted colour.
        /// </summary>
        private static Control Field(string caption, Control input) {
            Label label = new Label { Text = caption, Dock = DockStyle.Top, Height = 24, Tag = MutedTag,
                                      TextAlign = ContentAlignment.MiddleLeft };
            return Field(label, input);
        }

        private static Control Field(Control caption, Control input) {
            Panel field = new Panel { Dock = DockStyle.Fill };
            field.Controls.Add(input);    // filled first so the caption above it keeps its own height
            field.Controls.Add(caption);
            return field;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            // Escape goes through Close and therefore through the FormClosing handler, so a
            // kept-alive window is hidden, not destroyed.
            if (keyData == Keys.Escape) { Close(); return true; }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnShown(EventArgs e) {
            base.OnShown(e);
            // Themed here because the caption colour needs a window handle; the earlier ApplyTheme
            // in LoadSettings skipped it.
            ApplyTheme();
            // Dock into CorelDRAW if it is open when the task starts
            IntPtr host = Corel.MainWindow();
            // Without a CorelDRAW window the form keeps no owner and behaves as a free top-level
            // window.
            if (host != IntPtr.Zero) SetWindowLongPtr(Handle, OwnerIndex, host);
        }

        private void BuildLayout() {
            // The sheets, the parts list and the run settings get one card each, with a gutter between
            // them and on every outer edge.
            Card previewCard = new Card();
            previewCard.BackColor = Theme.Canvas;
            previewCard.Padding = new Padding(8, 8, 8, 4);   // sheets fill the card edge to edge
            previewCard.Controls.Add(preview);

            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.AllowUserToResizeColumns = false;
            grid.RowHeadersVisible = false;
            grid.MultiSelect = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.BackgroundColor = Color.White;
            grid.BorderStyle = BorderStyle.None;
            grid.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;   // no window border around the header
            grid.GridColor = Color.FromArgb(232, 235, 240);
            grid.EnableHeadersVisualStyles = false;                               // themed header cells
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.ColumnHeadersHeight = 30;
            grid.ColumnHeadersDefaultCellStyle.BackColor = Color.White;
            grid.ColumnHeadersDefaultCellStyle.ForeColor = Color.DimGray;
            grid.ColumnHeadersDefaultCellStyle.SelectionBackColor = Color.White;
            grid.DefaultCellStyle.SelectionBackColor = Color.FromArgb(228, 236, 251);
            grid.DefaultCellStyle.SelectionForeColor = ForeColor;
            grid.RowTemplate.Height = ListButton;   // square cells: the menu button reads as a button, not a speck
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Peça", SortMode = DataGridViewColumnSortMode.NotSortable });
            grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Tamanho (mm)", SortMode = DataGridViewColumnSortMode.NotSortable });

            // Two rows above the grid: a strip with the title, the piece count and the button that hides
            // the list, with a fixed gap under it so this text doesn't sit against the grid. The strip
            // docks Top and is added last, so it comes first and the grid fills the rest.
            listGap = Strip(DockStyle.Top, 8);
            listHeader = Strip(DockStyle.Top, ListButton,
                Heading("Lista de Peças"), summary, new Panel { Dock = DockStyle.Right, Width = 6 }, hideList);
            // Add order matters for docking: the Fill grid goes first, and the gap, header and
            // showList strips each dock above whatever was added before them.
            partsCard.Controls.Add(grid);
            partsCard.Controls.Add(listGap);
            partsCard.Controls.Add(listHeader);
            partsCard.Controls.Add(showList);
            hideList.Click += (o, e) => ShowList(false);
            showList.Click += (o, e) => ShowList(true);
            // The seconds box is editable only while the limit is switched on.
            limitOn.CheckedChanged += (o, e) => seconds.Enabled = limitOn.Checked;

            // Preset buttons dock right of the name box; spacer panels keep them apart
            savePreset.Width = deletePreset.Width = 72;
            savePreset.Dock = deletePreset.Dock = DockStyle.Right;

            Panel presetRow = new Panel { Dock = DockStyle.Top, Height = PresetRowHeight };
            // The name box fills whatever the right-docked spacers and buttons leave;
            // deletePreset, added last, sits at the far right.
            presetRow.Controls.Add(preset);
            presetRow.Controls.Add(new Panel { Dock = DockStyle.Right, Width = 6 });
            presetRow.Controls.Add(savePreset);
            presetRow.Controls.Add(new Panel { Dock = DockStyle.Right, Width = 6 });
            presetRow.Controls.Add(deletePreset);

            Card settingsCard = new Card();
            // Array order is the top-to-bottom order of the sidebar rows.
            Control[] fields = {
                Field("Predefinição", presetRow),
                Columns(2, Gutter,
                    Field("Largura (mm)", sheetW), Field("Altura (mm)", sheetH)),
                Field("Espaço entre peças (mm)", gap),
                Field("Margem da folha (mm)", margin),
                Field("Rotação das peças", rotation),
            };
            TableLayoutPanel limitRow = Columns(2, Gutter, limitOn, seconds);

            // Rows size to their content so nothing overlaps; the Fill row soaks up whatever is left
            TableLayoutPanel stack = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = fields.Length + 5 };
            foreach (Control field in fields) {
                field.Margin = new Padding(0);
                stack.RowStyles.Add(new RowStyle(SizeType.Absolute, FieldHeight));
                stack.Controls.Add(field);
            }
            limitRow.Margin = new Padding(0);
            stack.RowStyles.Add(new RowStyle(SizeType.Absolute, LimitRowHeight));
            stack.Controls.Add(limitRow);
            ThemedCheck[] switchRows = { frameOn, groupOn, cutOn };
            for (int i = 0; i < switchRows.Length; i++) {
                switchRows[i].Margin = new Padding(0);
                stack.RowStyles.Add(new RowStyle(SizeType.Absolute, PresetRowHeight));
                stack.Controls.Add(switchRows[i]);
            }
            stack.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            settingsCard.Controls.Add(stack);
            // Added after the stack and before the heading, so it sits between them as an 8-pixel
            // gap.
            settingsCard.Controls.Add(Strip(DockStyle.Top, 8));
            settingsCard.Controls.Add(Strip(DockStyle.Top, ListButton, Heading("Configurações")));

            // The two side columns are each SideWidth plus one gutter wide (302 px), and the
            // preview column takes the rest; the second row holds the 52-pixel footer.
            root = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 2, Padding = new Padding(Gutter) };
            root.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            root.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, SideWidth + Gutter));
            root.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, SideWidth + Gutter));
            root.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            root.RowStyles.Add(new RowStyle(SizeType.Absolute, 52));

            // Card gutters are part of each widened column, so no card touches its neighbour.
            partsCard.Margin = settingsCard.Margin = new Padding(Gutter, 0, 0, 0);
            TableLayoutPanel footer = Columns(3, Gutter, start, stop, apply);
            footer.Margin = new Padding(Gutter, Gutter, 0, 0);   // gap above, gap left of the Iniciar button
            root.Controls.Add(previewCard, 0, 0);
            root.Controls.Add(partsCard, 1, 0);
            root.Controls.Add(settingsCard, 2, 0);
            root.SetRowSpan(previewCard, 2);                    // sheets run from top to footer
            // Placed under the two side cards and spanning both, so the three buttons line up with
            // those cards.
            root.Controls.Add(footer, 1, 1);
            root.SetColumnSpan(footer, 2);
            Controls.Add(root);
            clockTick.Tick += (o, e) => ShowClock();
        }

        // Hides/shows the parts list and widens the sheets card into the space it frees up.
        private void ShowList(bool visible) {
            // Hidden, the parts column shrinks to 40 + 12 = 52 px, just room for the showList
            // arrow; shown, it returns to 302 px. The preview column takes up the difference.
            listHidden = !visible;
            grid.Visible = listGap.Visible = listHeader.Visible = visible;
            showList.Visible = !visible;
            // The narrow padding keeps the arrow button usable inside the 40-pixel column.
            partsCard.Padding = new Padding(visible ? 14 : 6);
            root.ColumnStyles[1].Width = (visible ? SideWidth : 40) + Gutter;
            preview.Invalidate();   // sheets re-fit the wider card
        }

        private static Label Heading(string text) {
            return new Label {
                Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft,
                Font = new Font("Segoe UI", 12.0f, FontStyle.Bold)
            };
        }

        // The last run's values back when the task is reopened.
        private void LoadSettings() {
            // Loaded once at construction; SaveSession writes the same fields back on hide and
            // close.
            Settings s = Settings.Load();
            ShowSettings(s);
            // Selects the preset that was last in use by name, even if it is no longer in the
            // list.
            RefreshPresets(s.Preset);
            RestoreWindow(s.Window);
            ShowList(!s.ListHidden);
            // Runs before the window has a handle, so the title bar and system-theme calls are
            // skipped here and done again from OnShown.
            ApplyTheme();
        }

        #region Theme

        // Tells Windows whether the caption bar is dark and which colour it gets; older versions ignore it.
        internal static void ThemeTitleBar(IntPtr window) {
            // The first value switches dark mode on or off; the second is the caption colour
            // passed to Windows.
            int dark = Theme.Dark ? 1 : 0, color = Theme.Dark ? 0x202020 : -1;   // -1: the system's own caption colour
            DwmSetWindowAttribute(window, DarkTitleBar, ref dark, sizeof(int));
            DwmSetWindowAttribute(window, TitleBarColor, ref color, sizeof(int));
        }

        private void ApplyTheme() {
            // The theme follows CorelDRAW's main window on every call, and Reload calls this each
            // time the window opens.
            Theme.Dark = Corel.DarkWindow(Corel.MainWindow());
            BackColor = Theme.Page;
            ForeColor = Theme.Text;
            Recolor(this);
            preview.BackColor = Theme.Canvas;
            // Must come after Recolor, which gives every Card, this one included, the card colour.
            preview.Parent.BackColor = Theme.Canvas;   // the area around the sheets in light mode
            grid.BackgroundColor = Theme.Card;
            grid.GridColor = Theme.GridLine;
            grid.DefaultCellStyle.BackColor = Theme.Card;
            grid.DefaultCellStyle.ForeColor = Theme.Text;
            grid.DefaultCellStyle.SelectionBackColor = Theme.Selected;
            grid.DefaultCellStyle.SelectionForeColor = Theme.Text;
            grid.ColumnHeadersDefaultCellStyle.BackColor = Theme.Card;
            grid.ColumnHeadersDefaultCellStyle.ForeColor = Theme.Muted;
            grid.ColumnHeadersDefaultCellStyle.SelectionBackColor = Theme.Card;
            UpdateButtons();
            if (IsHandleCreated) ThemeTitleBar(Handle);
            // Pressing a preset leaves its text selected; clearing the selection length removes
            // the highlight.
            preset.SelectionLength = 0;  // no highlighted text left in the preset box
            Invalidate(true);
        }

        // Combo boxes ignore BackColor without owner drawing
        private static void DrawThemed(ComboBox box) {
            box.DrawMode = DrawMode.OwnerDrawFixed;
            box.DrawItem += (o, e) => {
                // The edit area of the box is never drawn as selected; only open-list items under
                // the cursor are drawn raised.
                bool editing = (e.State & DrawItemState.ComboBoxEdit) != 0;
                bool raised = !editing && (e.State & DrawItemState.Selected) != 0;
                using (SolidBrush back = new SolidBrush(raised ? Theme.Selected : Theme.Input))
                    e.Graphics.FillRectangle(back, e.Bounds);
                // Index -1 (nothing selected) paints only the background.
                if (e.Index >= 0)
                    TextRenderer.DrawText(e.Graphics, box.Items[e.Index].ToString(), box.Font, e.Bounds,
                                          Theme.Text, TextFormatFlags.VerticalCenter);
            };
        }

        // UxTheme so comboboxes and scrollbars switch to their dark appearance
        private static void UseSystemDark(Control c, string darkTheme) {
            // Controls with no handle yet are skipped; ApplyTheme runs again from OnShown and
            // Reload, when the handles exist.
            if (!c.IsHandleCreated) return;
            SetWindowTheme(c.Handle, Theme.Dark ? darkTheme : null, null);
            c.Invalidate();   // superclassed controls (scrollbars) only repaint their NC area
        }

        private void Recolor(Control parent) {
            foreach (Control control in parent.Controls) {
                // Walks the whole control tree: every control's children are recoloured after the
                // control itself, so labels inside cards and panels are reached too.
                if (control is Card) control.BackColor = Theme.Card;
                else if (control is Label) control.ForeColor = (string)control.Tag == MutedTag ? Theme.Muted : Theme.Text;
                else if (control is TextBox) { control.BackColor = Theme.Input; control.ForeColor = Theme.Text; }
                else if (control is ComboBox) { control.BackColor = Theme.Input; control.ForeColor = Theme.Text; UseSystemDark(control, "DarkMode_CFD"); }
                else if (control is ScrollBar) UseSystemDark(control, "DarkMode_Explorer");
                Recolor(control);
            }
        }

        #endregion

        #region Configuration

        private void ShowSettings(Settings s) {
            // Stored values are rounded to whole millimetres for the integer boxes, so 297.6 shows
            // as 298.
            sheetW.Value = (int)Math.Round(s.SheetW);
            sheetH.Value = (int)Math.Round(s.SheetH);
            gap.Value = (int)Math.Round(s.Gap);
            margin.Value = (int)Math.Round(s.Margin);
            seconds.Value = s.TimeLimit;
            limitOn.Checked = s.TimeLimitOn;
            seconds.Enabled = s.TimeLimitOn;
            // IndexOf gives -1 for a missing or unknown code, and Math.Max turns that into index
            // 0.
            rotation.SelectedIndex = Math.Max(0, Array.IndexOf(RotationCodes, s.Rotation));  // unknown code -> Livre
            frameOn.Checked = s.SheetFrame;
            groupOn.Checked = s.GroupResult;
        }

        private void SaveSession() {
            Settings s = ReadSettings();
            // A blank name is saved as null, so the next load shows an empty preset box.
            s.Preset = preset.Text.Trim().Length > 0 ? preset.Text.Trim() : null;
            // While maximized or minimized, Bounds is not the normal size, so RestoreBounds is
            // saved instead.
            Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            s.Window = new[] { bounds.X, bounds.Y, bounds.Width, bounds.Height };
            s.ListHidden = listHidden;
            s.Save();
        }

        // Restores the last window position, kept only while part of its title bar is still on one of the screens
        private void RestoreWindow(int[] w) {
            if (w == null || w.Length != 4) return;
            // The size is raised to the minimum: a saved 800 × 500 comes back as 1180 × 640, while
            // the position is kept.
            Rectangle bounds = new Rectangle(w[0], w[1], Math.Max(w[2], MinimumSize.Width), Math.Max(w[3], MinimumSize.Height));
            // The title-bar probe is inset 40 px on each side and is 30 px tall. At X 100 and
            // width 1400 it spans X 140 to 1460; Math.Max keeps the width positive for very narrow
            // bounds.
            Rectangle titleBar = new Rectangle(bounds.X + 40, bounds.Y, Math.Max(1, bounds.Width - 80), 30);
            if (!Screen.AllScreens.Any(sc => sc.WorkingArea.IntersectsWith(titleBar))) return;  // off-screen window
            StartPosition = FormStartPosition.Manual;
            Bounds = bounds;
        }

        private void RefreshPresets(string select) {
            // "Padrão" is always first and built-in; the saved ones follow, minus any saved under that same name
            string[] saved = Presets.Load().Keys.Where(n => !IsBuiltInPreset(n)).Cast<string>().ToArray();
            preset.Items.Clear();
            preset.Items.Add(BuiltInPreset);
            preset.Items.AddRange(saved);
            // Set as text rather than as a selected item, so a name absent from the list still
            // shows.
            preset.Text = select ?? "";
            deletePreset.Enabled = saved.Length > 0;   // the built-in one is never deleted
        }

        private static bool IsBuiltInPreset(string name) {
            return string.Equals(name, BuiltInPreset, StringComparison.CurrentCultureIgnoreCase);
        }

        #endregion

        #region Predefinições

        private void ApplyPreset(string name) {
            if (string.IsNullOrEmpty(name)) return;
            // The built-in preset is just the Settings constructor's defaults; it is never read
            // from storage.
            Settings s = IsBuiltInPreset(name) ? new Settings() : null;
            // A name that the store no longer holds is reported, and the list is rebuilt with an
            // empty box.
            if (s == null && !Presets.Load().TryGetValue(name, out s)) {
                status.Text = "Predefinição não encontrada: " + name;
                RefreshPresets(null);
                return;
            }
            ShowSettings(s);
            SyncPreviewSheet();
            status.Text = "Predefinição aplicada: " + name;
        }

        private void SavePreset() {
            string name = preset.Text.Trim();
            if (name.Length == 0) {
                status.Text = "Digite um nome para a predefinição e clique em Salvar.";
                preset.Focus();
                return;
            }
            // a Padrão é fixa, então o nome dela é recusado logo aqui
            if (IsBuiltInPreset(name)) {
                status.Text = "A predefinição Padrão é fixa. Digite outro nome para salvar.";
                preset.Focus();
                return;
            }
            // Compared with the listed names case-insensitively, so a name that differs only by
            // case overwrites after confirmation.
            bool existed = preset.Items.Cast<string>().Any(n => string.Equals(n, name, StringComparison.CurrentCultureIgnoreCase));
            if (existed && MessageBox.Show(this, "Substituir a predefinição \"" + name + "\" pelos valores atuais?",
                                           "ELVILIX App", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            // On a failed save the list and session are left untouched.
            try { Presets.Save(name, ReadSettings()); } catch (Exception ex) { Fail(ex); return; }
            RefreshPresets(name);
            // Also stores this name as the session's current preset.
            SaveSession();
            status.Text = (existed ? "Predefinição atualizada: " : "Predefinição salva: ") + name;
        }

        private void DeletePreset() {
            // only an exact match from the list
            string name = preset.Items.Cast<string>()
                .FirstOrDefault(n => string.Equals(n, preset.Text.Trim(), StringComparison.CurrentCultureIgnoreCase));
            if (name == null) { status.Text = "Escolha na lista a predefinição a excluir."; return; }
            if (IsBuiltInPreset(name)) { status.Text = "A predefinição Padrão é fixa e não pode ser excluída."; return; }
            if (MessageBox.Show(this, "Excluir a predefinição \"" + name + "\"?", "ELVILIX App",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            try { Presets.Delete(name); } catch (Exception ex) { Fail(ex); return; }
            RefreshPresets(null);
            SaveSession();
            status.Text = "Predefinição excluída: " + name;
        }

        #endregion

        #region Parts and nesting

        // Whatever the inputs hold now, saved or not.
        private Settings ReadSettings() {
            // Preset, Window and ListHidden are left at their defaults; SaveSession fills them.
            // rotation.SelectedIndex is never -1 here, because ShowSettings always sets it to 0 or
            // more.
            return new Settings {
                SheetW = sheetW.Value, SheetH = sheetH.Value, Gap = gap.Value, Margin = margin.Value,
                TimeLimit = seconds.Value, TimeLimitOn = limitOn.Checked, Rotation = RotationCodes[rotation.SelectedIndex],
                SheetFrame = frameOn.Checked, GroupResult = groupOn.Checked
            };
        }

        // Changing a width, height or margin redraws the sheet rectangle; the parts stay put until the nesting runs.
        private void SyncPreviewSheet() {
            preview.SheetW = sheetW.Value;
            preview.SheetH = sheetH.Value;
            preview.SheetMargin = margin.Value;
            preview.Invalidate();
            ShowClock();
        }

        // Biggest piece first and numbered in that order: the engine packs the list top to bottom.
        private static List<Part> LargestFirst(List<Part> list) {
            // Sorted by bounding-box area; OrderByDescending is stable, so equal areas keep the
            // selection order. For example, 50 × 40 (2000) becomes Peça 1 and 30 × 30 (900)
            // becomes Peça 2.
            List<Part> ordered = list.OrderByDescending(p => p.WidthMm * p.HeightMm).ToList();
            // The Part objects are renamed in place, so the numbers match the grid rows that
            // RefreshParts adds in the same order.
            for (int i = 0; i < ordered.Count; i++) ordered[i].Name = "Peça " + (i + 1);
            return ordered;
        }

        private void ShowPart(int part) {
            // part is both the piece index and the grid row index; -1 only clears the selection.
            grid.ClearSelection();
            if (part < 0) return;
            grid.Rows[part].Selected = true;   // fires SelectionChanged → the sheet marks the piece
            if (!listHidden) grid.FirstDisplayedScrollingRowIndex = part;
        }

        public void LoadParts(List<Part> loaded) {
            parts = LargestFirst(loaded);
            result = null;
            RefreshParts();
        }

        // True when the no-selection notice has just been shown and the caller must not carry on.
        public static bool WarnedNothingSelected() {
            try {
                // A non-empty selection lets the caller carry on without any notice.
                if ((int)Corel.Connect().App.ActiveSelectionRange.Count > 0) return false;
            } catch (Exception) {
                return false;   // Corel is gone underneath this
            }
            // NativeWindow wraps CorelDRAW's handle as the message box owner; the handle is
            // released afterwards so the wrapper does not keep it.
            NativeWindow owner = new NativeWindow();
            owner.AssignHandle(Corel.MainWindow());   // over CorelDRAW, not behind it
            MessageBox.Show(owner, NoSelectionMessage, NoSelectionTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
            owner.ReleaseHandle();
            return true;
        }

        // Shows and renews the window for the next run
        public void Reload() {
            // Renewal runs on a pool thread, so opening the window never waits on it.
            System.Threading.ThreadPool.QueueUserWorkItem(o => Activation.RenewQuietly());  // dialog waits for no network
            // Empty selection: tell the user here and now and never show the window
            if (run == null && WarnedNothingSelected()) return;
            if (!Visible) Show();
            if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Normal;
            ApplyTheme();
            Activate();
            Tempos.Mark("janela visível");
            // A run in progress keeps its pieces and live preview; reading a new selection would
            // replace the list it is packing.
            if (run != null) { Tempos.Finish("nesting em andamento"); return; }
            // Reset to empty first, so a failed read leaves an empty window rather than the
            // previous pieces.
            parts = new List<Part>();
            result = null;
            finishedIn = null;
            RefreshParts();
            GetShapes();
        }

        private void HideToBackground() {
            SaveSession();   // value changes while open must already be there if the window is never reopened
            if (run != null) { run.Stop(); stop.Enabled = false; }
            Hide();
            if (run == null) ClearForNextOpen();   // nothing left to discard mid-run
        }

        // No pieces, no result: the next open starts from an empty window.
        private void ClearForNextOpen() {
            parts = new List<Part>();
            result = null;
            finishedIn = null;
            status.Text = "";
            RefreshParts();
            GC.Collect();   // collects during idle closed time instead of on the user's next click
        }

        // Reads the Corel selection, or closes itself with a notice when the selection is gone
        public void GetShapes() {
            try {
                Cursor = Cursors.WaitCursor;
                // Connects on first use, after a failure, or when the active CorelDRAW version
                // differs from the connected one.
                if (corel == null || corel.Version != Corel.ActiveVersion()) {
                    corel = Corel.Connect();
                    Tempos.Mark("conectado ao Corel");
                }
                List<Part> found = corel.ReadSelection();
                // The logged point count is the sum of every ring's points across all pieces.
                Tempos.Mark("peças lidas (" + found.Count + " peças, " + found.Sum(p => p.Rings.Sum(r => r.Count)) + " pontos)");
                if (found.Count == 0) {
                    Tempos.Finish("sem seleção");
                    MessageBox.Show(this, NoSelectionMessage, NoSelectionTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Close goes through the FormClosing handler, which decides between hiding and
                    // a real close.
                    Close();
                    return;
                }
                parts = LargestFirst(found);
                result = null;
                RefreshParts();
                status.Text = "";
                // Paints the new list at once, before the timing mark is written.
                Update();
                Tempos.Finish(Corel.BoxCheck);
            } catch (Exception ex) {
                corel = null;   // reconnect next time
                Tempos.Finish("erro: " + ex.Message);
                Fail(ex);
            } finally {
                Cursor = Cursors.Default;
            }
        }

        private void RefreshParts() {
            grid.Rows.Clear();
            // Sizes are shown in whole millimetres: 49.6 × 30.2 shows as "50 × 30".
            foreach (Part p in parts) grid.Rows.Add(p.Name, String.Format("{0:0} × {1:0}", p.WidthMm, p.HeightMm));
            grid.ClearSelection();   // selection belongs to a part list; a new one starts unmarked
            // The count is of distinct pieces (rows); ShowClock totals their quantities.
            summary.Text = parts.Count == 0 ? "" : parts.Count + " no total";
            preview.Parts = parts;
            preview.Result = result;
            preview.ResetView();
            preview.Invalidate();
            ShowClock();
            UpdateButtons();
        }

        // Runs the engine over the loaded parts and shows each placed sheet as it finishes
        private void StartNesting() {
            result = null;
            preview.Result = null;
            preview.Invalidate();
            attempts = 0;
            finishedIn = null;
            nested = ReadSettings();
            limitSeconds = limitOn.Checked ? seconds.Value : 0;   // off, the clock counts up and never cuts the engine short
            elapsed.Restart();
            clockTick.Start();
            ShowClock();
            run = new EngineRun();
            // Both events post to the UI thread with BeginInvoke, so ShowProgress and Finished
            // touch controls only there and in arrival order.
            run.Progress += line => Post(() => ShowProgress(line));
            run.Exited += (code, errors) => Post(() => Finished(code, errors));
            status.Text = "Preparando…";
            try {
                // The engine gets the sorted piece list, the order that sets the piece numbers.
                run.Start(parts, ReadSettings());
            } catch (Exception ex) {
                // Clearing run re-enables Start through UpdateButtons below, and the error is
                // reported the same way as the other failures.
                run = null;
                clockTick.Stop();
                ShowClock();
                Fail(ex);
            }
            UpdateButtons();
        }

        // After a real close the window is gone while the engine winds down, and its late events
        // have nowhere to go.
        private void Post(Action action) {
            try { BeginInvoke(action); } catch (InvalidOperationException) { }
        }

        // Header text above the preview: the running clock and remaining time while nesting, the
        // finish time once it's done, the sheet count, the piece total if there is any.
        private void ShowClock() {
            List<string> segments = new List<string>();
            if (run != null) {
                segments.Add("Decorrido " + Clock(elapsed.Elapsed.TotalSeconds));
                if (limitSeconds > 0) {
                    double left = limitSeconds - elapsed.Elapsed.TotalSeconds;
                    // Rounded up, so 9.2 s left shows 00:10; once time runs out it shows the
                    // finishing text until Finished arrives.
                    segments.Add(left > 0 ? "Restam " + Clock(Math.Ceiling(left)) : "Finalizando…");
                }
            } else if (finishedIn.HasValue) {
                segments.Add("Concluído em " + Clock(finishedIn.Value));
            }
            // A negative count means the preview has no sheets to report, so the total piece
            // quantity is shown instead, singular when the total is exactly 1.
            int inUse = preview.SheetsInUse();
            if (inUse >= 0) segments.Add("Cartelas " + inUse);
            else if (parts.Count > 0) segments.Add(parts.Sum(p => p.Qty) + (parts.Sum(p => p.Qty) == 1 ? " peça selecionada" : " peças selecionadas"));
            // The status text, when present, always leads the header.
            if (status.Text.Length > 0) segments.Insert(0, status.Text);
            preview.Header = String.Join("   ·   ", segments);
        }

        // Elapsed/remaining time as it's counted throughout the app: zero-padded "mm:ss".
        private static string Clock(double seconds) {
            TimeSpan t = TimeSpan.FromSeconds(seconds);
            // Minutes are total minutes, so the count goes past an hour: 3725 s shows as 62:05.
            return String.Format("{0:00}:{1:00}", (int)t.TotalMinutes, t.Seconds);
        }

        // "parts" carries the piece list once; "sheet" events carry the placements of each finished sheet.
        private void ShowProgress(Dictionary<string, object> line) {
            // A "sheet" event is handled twice: the placements go to the preview here, and the
            // status text is set in the chain below.
            string ev = (string)line["ev"];
            // Events are ignored until a "parts" event has filled LiveParts, since placements
            // refer to those pieces.
            if (ev == "sheet" && preview.LiveParts != null) {
                // preview.Done mutated on the main thread
                preview.Done.Add(((IEnumerable)line["placements"]).Cast<Dictionary<string, object>>().Select(NestResult.ParsePlacement).ToList());
                // Once a sheet is finished it lives in Done, so the live attempt view starts over
                // empty.
                preview.Live = new List<List<NestPlacement>>();
                preview.Invalidate();
            }
            if (ev == "parts") {
                preview.LiveParts = ((IEnumerable)line["parts"]).Cast<Dictionary<string, object>>().Select(NestResult.ParsePart).ToList();
            } else if (ev == "live" && preview.LiveParts != null) {
                // Each live event is one more placement attempt, shown on the preview as the
                // attempt label.
                attempts++;
                preview.Live = ((IEnumerable)line["sheets"]).Cast<IEnumerable>()
                    .Select(sheet => sheet.Cast<Dictionary<string, object>>().Select(NestResult.ParsePlacement).ToList()).ToList();
                preview.LiveInfo = "Encaixe " + attempts;
                preview.Invalidate();
            } else if (ev == "try") {
                status.Text = String.Format("Cartela {0}: organizando {1} peças…", line["sheet"], line["parts"]);
            } else if (ev == "sheet") {
                status.Text = String.Format("Cartela {0} pronta com {1} de {2} peças restantes.", line["sheet"], line["placed"], line["of"]);
            }
        }

        // Keeps the readouts in sync with whatever the run produced, whenever it ended
        private void Finished(int code, string errors) {
            // Read before run is set to null, because the result file is found through it.
            string outputPath = run.OutputPath;
            run = null;
            clockTick.Stop();
            elapsed.Stop();
            // Rounded to whole seconds for the finished readout.
            finishedIn = Math.Round(elapsed.Elapsed.TotalSeconds);
            // The live state is cleared whether the run succeeded or not, so only the final result
            // stays drawn.
            preview.Live = null;
            preview.LiveParts = null;
            preview.Done.Clear();
            try {
                // A nonzero exit becomes an exception carrying the engine's error text, or a
                // generic message when that text is empty; the catch below reports it.
                if (code != 0) throw new InvalidOperationException(errors.Trim().Length > 0 ? errors.Trim() : "O motor encerrou com erro " + code + ".");
                result = NestResult.Read(outputPath);
                preview.Result = result;
                preview.ResetView();
                status.Text = Describe(result);
            } catch (Exception ex) {
                // A hidden window shows no dialog; it is emptied below instead.
                if (Visible) Fail(ex);
            }
            preview.Invalidate();
            ShowClock();
            UpdateButtons();
            if (!Visible) ClearForNextOpen();
        }

        private static string Describe(NestResult r) {
            // Three sheets read "3 cartelas prontas."; a single sheet gets the singular form.
            string text = r.Sheets.Count == 1 ? "1 cartela pronta." : r.Sheets.Count + " cartelas prontas.";
            if (r.Unplaced.Count > 0) text += " ATENÇÃO: " + r.Unplaced.Count + " peça(s) não colocada(s).";
            // The geometric warning appears when the result reports pieces outside the sheet or a
            // negative minimum gap.
            if (!r.InBounds || (r.MinGap.HasValue && r.MinGap.Value < 0)) text += " ATENÇÃO: conferência geométrica falhou.";
            return text;
        }

        // Puts the result back into CorelDRAW
        private void ApplyResult() {
            try {
                Cursor = Cursors.WaitCursor;
                // Sheet width and margin come from the run's snapshot, while the three switches
                // are read now. The return value counts the cut lines used, and zero triggers the
                // warning when cut separation is on.
                int usedCutLines = corel.Apply(parts, result, nested.SheetW, nested.Margin, frameOn.Checked, groupOn.Checked, cutOn.Checked);
                if (cutOn.Checked && usedCutLines == 0)
                    MessageBox.Show(this, "Nenhuma linha com a cor CutContour ou Cutline foi encontrada nas peças.", "ELVILIX App",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Reached only when the placement succeeds; a failure keeps the window open with
                // the error shown.
                Close();
            } catch (Exception ex) {
                Fail(ex);
            } finally {
                Cursor = Cursors.Default;
            }
        }

        private void Fail(Exception ex) {
            status.Text = "Erro: " + ex.Message;
            // Every failure both updates the header and shows a dialog.
            MessageBox.Show(this, ex.Message, "ELVILIX App", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        // Start and Apply are mutually exclusive, so whichever applies carries the default-button ring
        private void UpdateButtons() {
            // Start needs pieces and no run; Apply needs no run and a result with at least one
            // sheet.
            bool running = run != null;
            start.Enabled = !running && parts.Count > 0;
            stop.Enabled = running;
            apply.Enabled = !running && result != null && result.Sheets.Count > 0;
            // Only one button is primary: Apply once there is something to apply, otherwise Start.
            apply.Primary = apply.Enabled;
            start.Primary = !apply.Enabled;
        }

        #endregion
    }
}
