/*
 * A text box that keeps only digits and treats its text as a whole number clamped to [min, max].
 * Enter or leaving the field commits the typed text: it is clamped, the text is rewritten, and
 * ValueChanged is raised only when the stored number changes.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace DorleNia
{
    internal class IntBox : TextBox
    {
        /// <summary>
        /// The box starts at min, shown as text.
        /// </summary>
        public IntBox(int min, int max)
        {
            this.min = min;
            this.max = max;
            value = min;
            Dock = DockStyle.Top;
            BorderStyle = BorderStyle.FixedSingle;
            TextAlign = HorizontalAlignment.Right;
            Text = min.ToString();
        }

        // Valor fica entre os limites; texto inválido ou vazio devolve o
        // último valor guardado.
        public int Value
        {
            // Reading Value parses the current text, so it reflects typing that has not been
            // committed yet.
            get { return Parsed(); }
            set { Store(value); }
        }

        private int value;
        private readonly int min, max;

        public event EventHandler ValueChanged;

        private int Parsed()
        {
            long n;
            // Parsing as long lets a long run of digits clamp to max instead of failing. Empty
            // text, or text beyond long's range, falls back to the stored value.
            return long.TryParse(Text, out n) ? (int)Math.Max(min, Math.Min(max, n)) : value;
        }

        private void Store(int next)
        {
            // Text is always rewritten, so 999 with max 50 shows 50. If 50 was already stored, no
            // event is raised.
            next = Math.Max(min, Math.Min(max, next));
            bool changed = next != value;
            value = next;
            Text = next.ToString();
            if (changed && ValueChanged != null) ValueChanged(this, EventArgs.Empty);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Setting Text re-enters this method with only digits, so base runs and TextChanged
            // fires only for clean text. A minus sign is stripped, so negatives cannot be typed.
            string digits = new string(Text.Where(char.IsDigit).ToArray());
            if (digits != Text)
            {
                Text = digits;
                SelectionStart = digits.Length;
            }
            else base.OnTextChanged(e);
        }

        // Enter aceita o que foi digitado na hora, sem precisar sair do campo.
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode != Keys.Return) return;
            Store(Parsed());
            // Suppressing the key press keeps the Enter from reaching the box as input.
            e.SuppressKeyPress = true;
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            Store(Parsed());
        }
    }
}
