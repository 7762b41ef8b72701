/*
 * The licence: the key and the valid-until date that the licence server last confirmed, kept in
 * licenca.json in Settings.Folder and written nowhere else. Licensed reads it without the network.
 * The server's address is the LicenseServer setting of DorleNia.exe.config; a request posts the
 * key over HTTP, and only a 200 answer carrying the valid-until date approves it. Any other answer
 * is a refusal, its body the reason; no answer at all changes nothing.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace DorleNia
{
    public static class Activation
    {
        private static string FilePath { get { return Path.Combine(Settings.Folder, "licenca.json"); } }

        private class Licence
        {
            public string Key;
            public string ValidUntil;   // yyyy-MM-dd, as the server sent it
        }

        // A confirmed licence that has not expired.
        public static bool Licensed()
        {
            Licence kept = Load();
            DateTime until;
            return kept != null && TryDate(kept.ValidUntil, out until) && DateTime.Today <= until;
        }

        // Licensed, or the licence window and then licensed.
        public static bool Ensure()
        {
            if (Licensed()) return true;
            ShowLicense();
            return Licensed();
        }

        // Asks the server again for the kept key: shows nothing and throws nothing.
        public static void RenewQuietly()
        {
            try
            {
                Licence kept = Load();
                if (kept == null) return;
                string answer;
                if (Ask(kept.Key, out answer)) Save(kept.Key, answer);
                else File.Delete(FilePath);
            }
            catch { }   // no answer: the licence stays as it was
        }

        public static void ShowLicense()
        {
            using (var form = new LicenseForm()) form.ShowDialog();
        }

        private static Licence Load()
        {
            try { return new JavaScriptSerializer().Deserialize<Licence>(File.ReadAllText(FilePath)); }
            catch { return null; }
        }

        private static void Save(string key, string validUntil)
        {
            File.WriteAllText(FilePath, new JavaScriptSerializer().Serialize(new Licence { Key = key, ValidUntil = validUntil }));
        }

        private static bool TryDate(string text, out DateTime date)
        {
            return DateTime.TryParseExact((text ?? "").Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }

        // True with the valid-until date when the server approves; false with its reason when it
        // refuses. A WebException without a response means no answer, and is thrown on.
        private static bool Ask(string key, out string answer)
        {
            string server = ConfigurationManager.OpenExeConfiguration(typeof(Activation).Assembly.Location)
                .AppSettings.Settings["LicenseServer"].Value;
            var request = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(server), "ativar"));
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.Timeout = 15000;
            byte[] body = Encoding.UTF8.GetBytes("chave=" + Uri.EscapeDataString(key));
            using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                answer = reader.ReadToEnd().Trim();
                DateTime until;
                if (response.StatusCode == HttpStatusCode.OK && TryDate(answer, out until)) return true;
                if (answer.Length == 0) answer = "o servidor respondeu " + (int)response.StatusCode + ".";
                return false;
            }
        }

        private static string State()
        {
            Licence kept = Load();
            DateTime until;
            if (kept == null || !TryDate(kept.ValidUntil, out until)) return "Nenhuma licença ativa neste computador.";
            return DateTime.Today <= until
                ? "Licença ativa até " + until.ToString("dd/MM/yyyy") + "."
                : "A licença venceu em " + until.ToString("dd/MM/yyyy") + ".";
        }

        // The licence window, in the style of BleedForm: the state, the key, Ativar and Fechar.
        private class LicenseForm : Form
        {
            private const int CardWidth = 400, ButtonWidth = 96, ButtonHeight = 30;
            private readonly Label state, message;
            private readonly TextBox key;
            private readonly ThemedButton activate, close;

            public LicenseForm()
            {
                Theme.Dark = Corel.DarkWindow(Corel.MainWindow());
                Text = "ELVILIX App - Licença";
                ClientSize = new Size(CardWidth + 2 * 12, 214);
                Font = new Font("Segoe UI", 9.5f);
                BackColor = Theme.Page;
                ForeColor = Theme.Text;
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MaximizeBox = MinimizeBox = false;
                StartPosition = FormStartPosition.CenterScreen;
                TopMost = true;
                try { Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath); } catch { }

                var card = new Card { Dock = DockStyle.None, Left = 12, Top = 12, Width = CardWidth, Height = 146, BackColor = Theme.Card };
                state = new Label { Text = State(), Left = 16, Top = 16, Width = CardWidth - 32, Height = 22, ForeColor = Theme.Text, BackColor = Theme.Card };
                var keyName = new Label { Text = "Chave", Left = 16, Top = 56, Width = 60, Height = 22, ForeColor = Theme.Muted, BackColor = Theme.Card };
                key = new TextBox { Left = 80, Top = 52, Width = CardWidth - 96, BorderStyle = BorderStyle.FixedSingle, BackColor = Theme.Input, ForeColor = Theme.Text };
                message = new Label { Left = 16, Top = 90, Width = CardWidth - 32, Height = 44, ForeColor = Theme.Muted, BackColor = Theme.Card };
                card.Controls.AddRange(new Control[] { state, keyName, key, message });

                activate = new ThemedButton("Ativar") { Dock = DockStyle.None, Primary = true };
                close = new ThemedButton("Fechar") { Dock = DockStyle.None, DialogResult = DialogResult.Cancel };
                activate.SetBounds(212, 170, ButtonWidth, ButtonHeight);
                close.SetBounds(316, 170, ButtonWidth, ButtonHeight);
                activate.BackColor = close.BackColor = Theme.Page;
                var version = new Label { Text = "Versão " + MainForm.AppVersion, Left = 12, Top = 176, Width = 150, Height = 20, BackColor = Theme.Page, ForeColor = Theme.Muted };
                Controls.AddRange(new Control[] { card, version, activate, close });
                AcceptButton = activate;
                CancelButton = close;

                activate.Click += delegate { Request(key.Text.Trim()); };
                close.Click += delegate { Close(); };
                Shown += delegate { MainForm.ThemeTitleBar(Handle); };
                ActiveControl = key;
            }

            private void Request(string typed)
            {
                // An empty key is refused here, before any request.
                if (typed.Length == 0) { message.Text = "Digite a chave da licença."; key.Focus(); return; }
                try
                {
                    Cursor = Cursors.WaitCursor;
                    activate.Enabled = false;
                    string answer;
                    if (Ask(typed, out answer))
                    {
                        Save(typed, answer);
                        state.Text = State();
                        message.Text = "Licença ativada.";
                        activate.Primary = false; close.Primary = true;
                        AcceptButton = close;
                    }
                    else message.Text = "Ativação recusada: " + answer;
                }
                catch (Exception e) { message.Text = "Sem resposta do servidor de licenças: " + e.Message; }
                finally { Cursor = Cursors.Default; activate.Enabled = true; }
            }
        }
    }
}
