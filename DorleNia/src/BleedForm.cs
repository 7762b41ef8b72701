/*
 * Reads a bleed distance in millimetres, checks it, and passes it with the chosen cut color to
 * Bleed.Apply for the current selection. The cut color lives in cutColor: it starts from
 * Bleed.DefaultCutColor, the host's color picker changes it, and ShowColor copies it into the
 * swatch and name label. Run checks the number, an open document and a non-empty selection before
 * any work starts. It reports progress in the message label and ends with a summary box.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DorleNia {
    // Standalone dialog: set the bleed once for the whole selection and pick the cut color.
    internal class BleedForm : Form {
        private const int Side = 16, CardWidth = 400, ButtonWidth = 96, ButtonHeight = 30, NameWidth = 110, PickWidth = 64;
        /// <summary>
        /// Run accepts values above zero up to MaxBleedMm inclusive, so 0 is rejected and 100 is
        /// accepted.
        /// </summary>
        private const int DefaultBleedMm = 3, MaxBleedMm = 100;

        private readonly dynamic app;
        /// <summary>
        /// This is the color object passed to Bleed.Apply; PickColor edits it in place through
        /// UserAssign.
        /// </summary>
        private dynamic cutColor;
        private readonly Card card;
        private readonly Label bleedName, cutName;
        private readonly TextBox bleed;
        private readonly Label colorName, message;
        private readonly ThemedButton pick, apply, close;
        private readonly Panel swatch;

        public BleedForm(dynamic app) {
            this.app = app;
            cutColor = Bleed.DefaultCutColor(app);
            // Child controls below use coordinates relative to this card, which sits 12 px in from
            // the form's edge.
            card = new Card { Dock = DockStyle.None, Left = 12, Top = 12, Width = CardWidth, Height = 146 };
            bleedName = new Label { Text = "Sangria (mm)", Left = 16, Top = 22, Width = NameWidth, Height = 22 };
            bleed = new TextBox { Text = DefaultBleedMm.ToString(), Left = 126, Top = 18, Width = 70, BorderStyle = BorderStyle.FixedSingle, TextAlign = HorizontalAlignment.Center };
            cutName = new Label { Text = "Linha de Corte", Left = 16, Top = 60, Width = NameWidth, Height = 22 };
            swatch = new Panel { Left = 126, Top = 58, Width = 22, Height = 22, BorderStyle = BorderStyle.FixedSingle };
            colorName = new Label { Left = 156, Top = 60, Width = 136, Height = 22, AutoEllipsis = true };
            pick = new ThemedButton("Trocar") { Dock = DockStyle.None };
            message = new Label { Left = 16, Top = 94, Width = CardWidth - 2 * 16, Height = 44 };
            apply = new ThemedButton("Aplicar") { Dock = DockStyle.None, Primary = true };
            close = new ThemedButton("Fechar") { Dock = DockStyle.None, DialogResult = DialogResult.Cancel };

            Theme.Dark = Corel.DarkWindow(Corel.MainWindow());
            Text = "ELVILIX App - Sangria";
            // Width 400 + 2 * 12 = 424 leaves a 12 px margin on both sides of the card.
            ClientSize = new Size(CardWidth + 2 * 12, 214);
            Font = new Font("Segoe UI", 9.5f);
            BackColor = Theme.Page;
            ForeColor = Theme.Text;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            // PickColor lowers TopMost while the host's color picker is open and raises it again
            // afterwards.
            TopMost = true;
            // If the icon cannot be extracted, the form keeps its default icon.
            try { Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath); } catch { }

            card.BackColor = Theme.Card;
            // colorName is given the brighter text color just after this loop.
            foreach (Label l in new[] { bleedName, cutName, colorName, message }) { l.BackColor = Theme.Card; l.ForeColor = Theme.Muted; }
            colorName.ForeColor = Theme.Text;
            bleed.BackColor = Theme.Input; bleed.ForeColor = Theme.Text;

            pick.SetBounds(320, 56, PickWidth, 26);
            pick.BackColor = Theme.Card;
            card.Controls.AddRange(new Control[] { bleedName, bleed, cutName, swatch, colorName, pick, message });

            // Apply spans 212 to 308 and close spans 316 to 412, so close ends at the card's right
            // edge (12 + 400).
            apply.SetBounds(212, 170, ButtonWidth, ButtonHeight);
            close.SetBounds(316, 170, ButtonWidth, ButtonHeight);
            apply.BackColor = close.BackColor = Theme.Page;
            var version = new Label { Text = "Versão " + MainForm.AppVersion, Left = 12, Top = 176, Width = 150, Height = 20, BackColor = Theme.Page, ForeColor = Theme.Muted };
            Controls.AddRange(new Control[] { card, version, apply, close });
            // Enter triggers Apply and Esc triggers Fechar until a successful run makes close the
            // default button.
            AcceptButton = apply;
            CancelButton = close;

            apply.Click += delegate { Run(); };
            pick.Click += delegate { PickColor(); };
            close.Click += delegate { Close(); };
            Shown += delegate { MainForm.ThemeTitleBar(Handle); };
            ActiveControl = apply;
            ShowColor();
        }

        private void ShowColor() {
            // Converting a copy leaves the stored color in its own color model; the swatch only
            // shows its RGB approximation.
            dynamic c = cutColor.GetCopy();
            c.ConvertToRGB();
            swatch.BackColor = Color.FromArgb((int)c.RGBRed, (int)c.RGBGreen, (int)c.RGBBlue);
            string name = (string)cutColor.Name;
            colorName.Text = string.IsNullOrWhiteSpace(name) ? "Cor personalizada" : name;
        }

        private void PickColor() {
            TopMost = false;
            try { cutColor.UserAssign(); ShowColor(); }
            catch (Exception e) { message.Text = "Não foi possível selecionar a cor: " + e.Message; }
            TopMost = true;
        }

        private void Run() {
            double mm;
            // Commas become dots so both "2,5" and "2.5" parse as 2.5 under the invariant culture;
            // surrounding spaces are trimmed first.
            if (!double.TryParse(bleed.Text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out mm)
                || mm <= 0 || mm > MaxBleedMm) {
                message.Text = "Informe uma sangria entre 0 e " + MaxBleedMm + " mm.";
                bleed.Focus();
                return;
            }
            try {
                // These early returns still run the finally block below, which resets the cursor
                // and re-enables the apply button.
                if (app.ActiveDocument == null) { message.Text = "Abra um documento antes de continuar."; return; }
                if ((int)app.ActiveSelectionRange.Count == 0) { message.Text = "Selecione pelo menos um objeto."; return; }
                apply.Enabled = false;
                Cursor = Cursors.WaitCursor;
                // The callback runs while the UI thread is busy inside Apply, so Refresh forces
                // the label to repaint immediately.
                Bleed.Report r = Bleed.Apply(app, mm, cutColor, (Action<int, int>)delegate(int done, int total) {
                    message.Text = "Adicionando sangria: " + done + " de " + total + "…";
                    message.Refresh();
                });
                string summary = r.Done == 1 ? "Sangria aplicada em 1 objeto" : "Sangria aplicada em " + r.Done + " objetos";
                if (r.Problems.Count > 0)
                    summary += "\n\nNão processados:\n" + string.Join("\n", r.Problems);
                message.Text = "";
                MessageBox.Show(this, summary, Text, MessageBoxButtons.OK,
                    r.Problems.Count > 0 ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
                // After a successful run, close becomes the highlighted default so a second Enter
                // dismisses the dialog instead of applying the bleed again.
                apply.Primary = false; close.Primary = true;
                AcceptButton = close;
            }
            catch (Exception e) { message.Text = "Não foi possível aplicar: " + e.Message; }
            finally { Cursor = Cursors.Default; apply.Enabled = true; }
        }
    }
}
