/*
 * Builds a fixed-size dialog that lists the shortcuts as read-only text boxes on a card, with a
 * close button and a version label below it. The layout is set in pixels for 96 DPI and scaled
 * once at the end when the screen DPI is higher. Theme colours are picked from the Corel window
 * handle before any control is created. The dialog is centred on that window when it loads.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DorleNia
{
    /// <summary>
    /// Mostra os atalhos do macro sem precisar abrir as Opções do Corel. A lista é fixa, escrita aqui junto do que cada
    /// um faz.
    /// </summary>
    internal class ShortcutsForm : Form
    {
        private const int Side = 16;
        private const int CardWidth = 400;
        private const int RowHeight = 34;
        private const int ButtonWidth = 96;
        private const int ButtonHeight = 30;
        private const int KeysWidth = 130;

        /// <summary>
        /// Each row is a pair of label and keys. The card height is derived from GetLength(0), so
        /// an added row grows the card by RowHeight.
        /// </summary>
        private static readonly string[,] Rows =
        {
            { "Cartelas", "Ctrl+Alt+C" },
            { "Sangria", "Ctrl+Alt+B" },
            { "Trocar Cores", "Ctrl+Alt+T" },
        };

        public ShortcutsForm(IntPtr corel)
        {
            Theme.Dark = Corel.DarkWindow(corel);
            Text = "ELVILIX App - Atalhos";
            Font = new Font("Segoe UI", 9.5f);
            BackColor = Theme.Page;
            ForeColor = Theme.Text;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            try { Icon = System.Drawing.Icon.ExtractAssociatedIcon(Assembly.GetExecutingAssembly().Location); } catch { }

            int rows = Rows.GetLength(0);
            // 58 px covers the title, each row takes RowHeight, and 32 px is left for the footer
            // hint. With three rows this gives 58 + 3*34 + 32 = 192 px.
            int cardHeight = 58 + rows * RowHeight + 32;
            var card = new Card { Dock = DockStyle.None, Left = Side, Top = Side, Width = CardWidth, Height = cardHeight, BackColor = Theme.Card };
            card.Controls.Add(new Label { Text = "Atalhos do ELVILIX App", Left = 16, Top = 14, Width = 368, Height = 26, Font = new Font("Segoe UI Semibold", 12f), ForeColor = Theme.Text, BackColor = Theme.Card });

            for (int i = 0; i < rows; i++)
            {
                // Rows begin 52 px down, below the title. The label sits 4 px lower than its text
                // box so the two texts line up.
                int top = 52 + i * RowHeight;
                card.Controls.Add(new Label { Text = Rows[i, 0], Left = 16, Top = top + 4, Width = 238, Height = 22, ForeColor = Theme.Muted, BackColor = Theme.Card });
                // Left 254 is 16 plus the 238 px label width. Adding KeysWidth gives 254 + 130 =
                // 384, which keeps a 16 px inner margin on the 400 px card.
                card.Controls.Add(new TextBox { Text = Rows[i, 1], Left = 254, Top = top, Width = KeysWidth, ReadOnly = true, TabStop = false, BorderStyle = BorderStyle.FixedSingle, TextAlign = HorizontalAlignment.Center, BackColor = Theme.Input, ForeColor = Theme.Text });
            }

            // Placed in the 32 px reserved at the bottom of cardHeight.
            card.Controls.Add(new Label { Text = "Para mudar, use Ferramentas > Opções do CorelDRAW.", Left = 16, Top = cardHeight - 32, Width = 368, Height = 22, ForeColor = Theme.Muted, BackColor = Theme.Card });

            var ok = new ThemedButton("Fechar")
            {
                Dock = DockStyle.None,
                DialogResult = DialogResult.Cancel,
                BackColor = Theme.Page
            };
            // The button's right edge lines up with the card's right edge, 12 px below the card.
            ok.SetBounds(card.Right - ButtonWidth, card.Bottom + 12, ButtonWidth, ButtonHeight);

            var version = new Label { Text = "Versão " + MainForm.AppVersion, Left = Side, Top = ok.Top + 6, Width = 150, Height = 20, ForeColor = Theme.Muted };

            Controls.AddRange(new Control[] { card, version, ok });
            // With three rows, card.Right is 416 and ok.Bottom is 16 + 192 + 12 + 30 = 250. The
            // unscaled client area is therefore 432 x 266.
            ClientSize = new Size(card.Right + Side, ok.Bottom + Side);
            // Enter and Esc both close the dialog, with a Cancel result.
            AcceptButton = CancelButton = ok;
            ActiveControl = ok;
            Load += (o, e) => Theme.CenterOn(this, corel);
            Shown += (o, e) => MainForm.ThemeTitleBar(Handle);

            using (var g = CreateGraphics())
                Theme.UiScale = g.DpiX / 96f;
            // The 1.01 threshold skips scaling at 96 DPI and at tiny rounding differences.
            if (Theme.UiScale > 1.01f)
            {
                var original = ClientSize;
                Scale(new SizeF(Theme.UiScale, Theme.UiScale));
                // Scale moves and resizes the child controls. The client size is then set
                // explicitly from the size saved before scaling, so 432 x 266 becomes exactly 648
                // x 399 at 1.5.
                ClientSize = new Size((int)(original.Width * Theme.UiScale), (int)(original.Height * Theme.UiScale));
            }
        }
    }
}
