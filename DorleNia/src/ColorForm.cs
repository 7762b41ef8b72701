/*
 * The colour swap window over ColorSwap. On opening it reads the selection's colours, with the
 * count of objects seen so far, and closing the window cancels the read. It lists the fill and the
 * outline entries with their swatch, name, values and how many objects use them, solid and in
 * gradients. Selecionar selects in CorelDRAW the objects of the marked entries; Trocar Cor picks a
 * colour with the host's picker, swaps it into the marked entries that can be replaced, reports the
 * counts and reads again, marking the entry that now holds the new colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DorleNia {
    internal class ColorForm : Form {
        private const int CardWidth = 620, CardHeight = 380, ButtonWidth = 96, ButtonHeight = 30;

        private readonly dynamic app;
        /// <summary>
        /// Inside CorelDRAW's process the window is owned by CorelDRAW's main window, which keeps it
        /// above; standalone it keeps itself on top, as BleedForm does.
        /// </summary>
        private readonly bool inCorel;
        private readonly ListView list;
        private readonly ListViewGroup fills, outlines;
        private readonly ImageList swatches = new ImageList();
        private readonly Label message;
        private readonly ThemedButton select, swap, close;
        /// <summary>
        /// Set when the window closes, so a read still going stops at its next object.
        /// </summary>
        private bool closing;

        public ColorForm(object app) : this(app, false) { }

        public ColorForm(object app, bool inCorel) {
            this.app = app;
            this.inCorel = inCorel;
            Theme.Dark = Corel.DarkWindow(inCorel ? System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle : Corel.MainWindow());
            Text = "ELVILIX App - Trocar Cores";
            ClientSize = new Size(CardWidth + 2 * 12, CardHeight + 68);
            Font = new Font("Segoe UI", 9.5f);
            BackColor = Theme.Page;
            ForeColor = Theme.Text;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = !inCorel;
            TopMost = !inCorel;
            try { Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath); } catch { }

            var card = new Card { Dock = DockStyle.None, Left = 12, Top = 12, Width = CardWidth, Height = CardHeight, BackColor = Theme.Card };
            fills = new ListViewGroup("Preenchimento");
            outlines = new ListViewGroup("Contorno");
            list = new ListView {
                Left = 16, Top = 16, Width = CardWidth - 32, Height = CardHeight - 80, View = View.Details,
                CheckBoxes = true, FullRowSelect = true, HideSelection = false, BorderStyle = BorderStyle.FixedSingle,
                BackColor = Theme.Input, ForeColor = Theme.Text, SmallImageList = swatches
            };
            list.Columns.Add("Cor", 190);
            list.Columns.Add("Valores", 150);
            list.Columns.Add("Objetos", 70, HorizontalAlignment.Right);
            list.Columns.Add("Sólidos", 70, HorizontalAlignment.Right);
            list.Columns.Add("Gradientes", 80, HorizontalAlignment.Right);
            list.Groups.Add(fills);
            list.Groups.Add(outlines);
            message = new Label { Left = 16, Top = CardHeight - 56, Width = CardWidth - 32, Height = 44, ForeColor = Theme.Muted, BackColor = Theme.Card };
            card.Controls.AddRange(new Control[] { list, message });

            select = new ThemedButton("Selecionar") { Dock = DockStyle.None };
            swap = new ThemedButton("Trocar Cor") { Dock = DockStyle.None, Primary = true };
            close = new ThemedButton("Fechar") { Dock = DockStyle.None, DialogResult = DialogResult.Cancel };
            int top = card.Bottom + 24;
            select.SetBounds(CardWidth + 12 - 3 * ButtonWidth - 16, top, ButtonWidth, ButtonHeight);
            swap.SetBounds(CardWidth + 12 - 2 * ButtonWidth - 8, top, ButtonWidth, ButtonHeight);
            close.SetBounds(CardWidth + 12 - ButtonWidth, top, ButtonWidth, ButtonHeight);
            select.BackColor = swap.BackColor = close.BackColor = Theme.Page;
            var version = new Label { Text = "Versão " + MainForm.AppVersion, Left = 12, Top = top + 6, Width = 150, Height = 20, BackColor = Theme.Page, ForeColor = Theme.Muted };
            Controls.AddRange(new Control[] { card, version, select, swap, close });
            AcceptButton = swap;
            CancelButton = close;

            select.Click += delegate { SelectMarked(); };
            swap.Click += delegate { Swap(); };
            close.Click += delegate { Close(); };
            FormClosing += delegate { closing = true; };
            Shown += delegate { MainForm.ThemeTitleBar(Handle); ReadColors(null); };
        }

        // Reads the selection's colours into the list and marks the entries under markKey.
        private bool ReadColors(string markKey) {
            try {
                if (app.ActiveDocument == null) { message.Text = "Abra um documento antes de continuar."; return false; }
                VGCore.Application typed = (VGCore.Application)app;
                VGCore.ShapeRange selection = typed.ActiveSelectionRange;
                if (selection.Count == 0) { message.Text = "Selecione pelo menos um objeto."; return false; }
                Cursor = Cursors.WaitCursor;
                ColorSwap.Scan scan = ColorSwap.Read(typed, selection, seen => {
                    message.Text = "Lendo cores: " + seen + " objetos…";
                    message.Refresh();
                    Application.DoEvents();
                    return !closing;
                });
                list.BeginUpdate();
                list.Items.Clear();
                swatches.Images.Clear();
                foreach (ColorSwap.Entry entry in scan.Fills) Add(entry, fills, markKey);
                foreach (ColorSwap.Entry entry in scan.Outlines) Add(entry, outlines, markKey);
                list.EndUpdate();
                message.Text = scan.Fills.Count + " cor(es) de preenchimento e " + scan.Outlines.Count + " de contorno.";
                return true;
            }
            catch (OperationCanceledException) { return false; }   // the window was closed
            catch (Exception e) { message.Text = "Não foi possível ler as cores: " + e.Message; return false; }
            finally { if (!IsDisposed) Cursor = Cursors.Default; }
        }

        private void Add(ColorSwap.Entry entry, ListViewGroup group, string markKey) {
            var swatch = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(swatch)) {
                g.Clear(entry.Swatch);
                g.DrawRectangle(Pens.Gray, 0, 0, 15, 15);
            }
            swatches.Images.Add(swatch);
            var item = new ListViewItem(new[] { entry.Name, entry.Values, entry.Count.ToString(), entry.Solids.ToString(), entry.Gradients.ToString() }) {
                Group = group, Tag = entry, ImageIndex = swatches.Images.Count - 1, Checked = entry.Key == markKey
            };
            list.Items.Add(item);
        }

        private List<ColorSwap.Entry> Marked() {
            return list.CheckedItems.Cast<ListViewItem>().Select(i => (ColorSwap.Entry)i.Tag).ToList();
        }

        private void SelectMarked() {
            List<ColorSwap.Entry> marked = Marked();
            if (marked.Count == 0) { message.Text = "Marque na lista as cores cujos objetos quer selecionar."; return; }
            try {
                ColorSwap.Select((VGCore.Application)app, marked);
                message.Text = (int)app.ActiveSelectionRange.Count + " objeto(s) selecionado(s) no CorelDRAW.";
            }
            catch (Exception e) { message.Text = "Não foi possível selecionar: " + e.Message; }
        }

        private void Swap() {
            List<ColorSwap.Entry> marked = Marked().Where(e => e.Replaceable).ToList();
            if (marked.Count == 0) { message.Text = "Marque na lista as cores a trocar."; return; }
            try {
                dynamic color = app.CreateColor();
                if (!inCorel) TopMost = false;
                bool picked = (bool)color.UserAssign();
                if (!inCorel) TopMost = true;
                if (!picked) return;
                Cursor = Cursors.WaitCursor;
                ColorSwap.Result r = ColorSwap.Replace((VGCore.Application)app, marked, (VGCore.Color)color);
                string report = "Cor trocada em " + r.Objects + " objeto(s)." + (r.Failed > 0 ? " " + r.Failed + " uso(s) falharam." : "");
                if (ReadColors(ColorSwap.KeyOf((VGCore.Color)color))) message.Text = report;
            }
            catch (Exception e) { message.Text = "Não foi possível trocar: " + e.Message; }
            finally { Cursor = Cursors.Default; }
        }
    }
}
