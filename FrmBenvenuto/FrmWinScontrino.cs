/*
 * Shows a welcome form that collects a business name, an email and a VAT number before the main
 * cash-register program starts. The button handler checks the three fields and validates the email
 * through a Form1 instance. It then sends two emails through a SOAP client, one to a fixed address
 * and one to the user, and stores the name and VAT number under one machine-wide registry key.
 * Finally it launches the installed executable and closes the form. The ChiudoHaCompilato flag,
 * set before sending, tells the closing handler to skip its confirmation prompt.
 */
using Guna.UI2.WinForms;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace FrmBenvenuto
{
    public class FrmWinScontrino : Form
    {

        public FrmWinScontrino()
        {
            MaximizeBox = false;

            InitializeComponent();
            // This instance is used here only for its IsValidEmail, TracciamentoAsincrono and
            // RemoveSpecialCharacters calls.
            generale = new Form1();
        }

        Form1 generale;

        private Panel panel12;
        private Panel panel2;
        private Panel panel1;
        private Guna2GradientButton BtnEntraInWinScontrino;
        public Guna2TextBox EmailText;
        private Label label59;
        private Label label58;
        private Label LblContratto;
        private Label label10;
        private PictureBox pictureBox4;
        private Label label1;
        public Guna2TextBox DenominazioneText;
        public Guna2TextBox PartitaIvaText;
        private PictureBox pictureBox1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Guna2PictureBox guna2PictureBox1;
        private Label label5;
        private System.ComponentModel.IContainer components = null;

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void BtnEntraInWinScontrino_Click(object sender, EventArgs e)
        {
            // Only an exactly empty field is caught here, and focus goes to the name box whichever
            // field was empty.
            if (EmailText.Text == "" || PartitaIvaText.Text == "" || DenominazioneText.Text == "")
            {
                MessageBox.Show("Ti chiediamo di inserire le tue informazioni per accedere al software WinScontrino.", "WinScontrino", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                DenominazioneText.Focus();
                return;
            }

            // When the format check fails, the handler returns before anything is sent or stored.
            // The typed address is traced only after RemoveSpecialCharacters has been applied to
            // it.
            if (!generale.IsValidEmail(EmailText.Text))
            {
                MessageBox.Show("Ti chiediamo di inserire un email formalmente valida, inoltre su quell'indirizzo email riceverai il link per il manuale di WinScontrino", "WinScontrino");
                generale.TracciamentoAsincrono("Ti chiediamo di inserire un email formalmente valida EMAIL:" + generale.RemoveSpecialCharacters(EmailText.Text));
                EmailText.Focus();
                return;
            }


           

            // Costruzione del corpo del messaggio dell'email
            string messaggioEmailUtente = @"
<!DOCTYPE html>
<html>
<head>
    <title>WinScontrino - Finalmente l'alternativa al registratore di cassa fisico!</title>
    <style>
        body {
            font-family: Arial, sans-serif;
            background-color: #f2f2f2;
            margin: 0;
            padding: 0;
        }

        .container {
            max-width: 600px;
            margin: 0 auto;
            background-color: #fff;
            padding: 20px;
            border-radius: 10px;
            box-shadow: 0 0 10px rgba(0, 0, 0, 0.1);
        }

        h1 {
            color: #333;
        }

        p {
            color: #555;
        }

        a {
            text-decoration: none;
            color: #0078d4;
        }

        a:hover {
            color: #004785;
        }

        ul {
            list-style-type: none;
            padding: 0;
        }

        li {
            margin-bottom: 10px;
        }

        li a {
            color: #0078d4;
        }

        li a:hover {
            color: #004785;
        }
    </style>
</head>

<body>
    <div class='container'>
        <h1> <a href='https://www.jalroren.example/' target='_blank'>WinScontrino </a>- Finalmente l'alternativa al registratore di cassa fisico!</h1>
        <p>Ti ringraziamo per aver scaricato WinScontrino, il nostro software per scontrini fiscali. Di seguito, trovi il link per scaricare il manuale:</p>
        <p><a href='https://www.jalroren.example/ManualeWinScontrino.pdf' target='_blank'>Link diretto al Manuale di WinScontrino</a></p>
        <p>Ti vogliamo ricordare che <strong>WinScontrino</strong> è un software ufficiale autorizzato direttamente dall'<strong>Agenzia delle Entrate</strong>.</p>
        <p>Se hai domande o hai bisogno di assistenza, non esitare a contattarci.</p>
       
        <p>Cordiali saluti,</p>
        <p>Il Team di WinScontrino</p>
 <ul>
            <li>Sito Web di WinScontrino: <a href='https://jalroren.example' target='_blank'>JalroRen.example</a></li>
            <li>Partita IVA: 00000000000</li>
            <li>Assistenza telefonica: 011 000 0000</li>
        </ul>
    </div>
</body>
</html>
";

            
            // Invio dell'email
            ChiudoHaCompilato = true;
            // This is set only after the second send returns. If the report email leaves but the
            // manual email throws, the final message leaves out the sentence about the email.
            bool emailInviata = false;
            WebService.ServiziSoapClient clientWS = null;
            try
            {
                clientWS = new WebService.ServiziSoapClient();

                // The first call sends the GeneraReport fragment to the fixed address, with the
                // user's email at the start of the subject.
                clientWS.InviaEmail("info@jalroren.example", "info@jalroren.example", EmailText.Text + " WinScontrino Compilato Form di benvenuto", GeneraReport());

                clientWS.InviaEmail("info@jalroren.example",EmailText.Text, "WinScontrino - Ecco il link del manuale", messaggioEmailUtente);
                emailInviata = true;
                clientWS.Close();
            }
            catch (Exception ex)
            {
                // A failed send aborts the channel and is traced; the registry writes, the message
                // box and the program launch still run, so the user proceeds even when no email left.
                clientWS?.Abort();
                // The trace carries the exception message plus the same report, so the entered
                // data is still recorded when sending fails.
                generale.TracciamentoAsincrono("Errore:" + ex.Message + " " + GeneraReport());
            }

            // Salvataggio nel Registro di sistema del valore 1 per messagggiobenvenuto
            WriteKey("MessaggioBenvenuto", "1");
            //Salvataggio della denominazione nel registro
            WriteKey("StampaDenominazione", DenominazioneText.Text);
            // WriteKey returns false on any failure, such as lacking rights to write under
            // LocalMachine, and these three calls ignore that result.
            WriteKey("StampaPiva", PartitaIvaText.Text);

            
            // The manual's email is named only when it left; the catch above does not return.
            MessageBox.Show((emailInviata ? "Ti abbiamo appena mandato una mail a " + EmailText.Text + " con il manuale d'uso di WinScontrino\n\n" : "") + "Adesso si aprirà il software fiscale WinScontrino.");
            try
            {
                // A missing executable or a failed launch is swallowed, and the form closes either
                // way.
                Process.Start(@"C:\Program Files (x86)\WinScontrino\WinScontrino.exe");
            }
            catch (Exception) { }
            // Close raises FormClosing. ChiudoHaCompilato is already true at this point, so the
            // user is not asked for confirmation.
            Close();
        }



        /// <summary>
        /// Opens the key, or creates it if it is absent, and stores Value under the upper-cased
        /// name. For example, "StampaPiva" is stored as "STAMPAPIVA". Returns true on success and
        /// false if any exception is thrown.
        /// </summary>
        public bool WriteKey(string KeyName, object Value)
        {
            try
            {
                //Write the new value
                // CreateSubKey opens the key if it already exists, so repeated runs overwrite the
                // same values.
                using (RegistryKey chiave = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\WOW6432Node\WinScontrino"))
                {
                    chiave.SetValue(KeyName.ToUpper(), Value);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null when the key is missing, when the value is absent (GetValue gives null), or
        /// when the stored value is not a string (the cast throws and the exception is caught). The
        /// name is upper-cased to match WriteKey, and the finally block closes the key on every
        /// path that opens it.
        /// </summary>
        public string ReadKey(string KeyName)
        {
            RegistryKey sKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\WinScontrino");


            if (sKey == null)
            {

                return null;


            }
            else
            {
                try
                {
                    return (string)sKey.GetValue(KeyName.ToUpper());
                }
                catch (Exception)
                {
                    return null;
                }
                finally
                {
                    sKey.Close();
                }
            }
        }

        public string GeneraReport()
        {
            string ReportHtml;

            // Construct the report
            ReportHtml = "Denominazione :" + DenominazioneText.Text + "<br>";


            ReportHtml += "Email :" + EmailText.Text + "<br>";
            ReportHtml += "Partita IVA :" + PartitaIvaText.Text + "<br>";
            return ReportHtml;
        }

        /// <summary>
        /// This flag stays false until the button handler has passed validation. After that,
        /// closing the form no longer prompts.
        /// </summary>
        private bool ChiudoHaCompilato = false;
        /// <summary>
        /// Before the form has been filled in, every close attempt asks for confirmation. Answering
        /// No cancels the close, and answering Yes traces the event and lets the form close.
        /// </summary>
        private void FrmWinScontrino_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!ChiudoHaCompilato)
            {
                if (MessageBox.Show("Sei sicuro di voler uscire dal software WinScontrino?", this.Text, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    e.Cancel = true;
                }
                else
                {
                    generale.TracciamentoAsincrono("Chiuso Form di benvenuto (Mannaggia)");
                }
            }
        }

        private void LblContratto_Click(object sender, EventArgs e)
        {
            try
            {
                // The terms page is opened through Process.Start, and any failure to open it is
                // ignored.
                System.Diagnostics.Process.Start(new ProcessStartInfo("https://www.jalroren.example/TerminiECondizioni"));
            }
            catch (Exception) { }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from three panels: panel12 docked at the top, panel2 at the bottom,
        /// and panel1 filling the rest. panel1 is added to Controls first so that it docks last and
        /// takes only the space the other two leave. The tab order runs name, email, VAT, and the
        /// button has TabStop turned off.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWinScontrino));
            this.panel2 = new Panel();
            this.label3 = new Label();
            this.LblContratto = new Label();
            this.label59 = new Label();
            this.label58 = new Label();
            this.panel1 = new Panel();
            this.BtnEntraInWinScontrino = new Guna2GradientButton();
            this.label2 = new Label();
            this.DenominazioneText = new Guna2TextBox();
            this.pictureBox1 = new PictureBox();
            this.PartitaIvaText = new Guna2TextBox();
            this.label1 = new Label();
            this.label10 = new Label();
            this.EmailText = new Guna2TextBox();
            this.panel12 = new Panel();
            this.pictureBox4 = new PictureBox();
            this.guna2PictureBox1 = new Guna2PictureBox();
            this.label4 = new Label();
            this.label5 = new Label();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.guna2PictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = SystemColors.HotTrack;
            this.panel2.BackgroundImageLayout = ImageLayout.Center;
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.LblContratto);
            this.panel2.Controls.Add(this.label59);
            this.panel2.Controls.Add(this.label58);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 568);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1396, 45);
            this.panel2.TabIndex = 84;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Cursor = Cursors.Arrow;
            this.label3.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = Color.White;
            this.label3.Location = new Point(570, 12);
            this.label3.Name = "label3";
            this.label3.Size = new Size(222, 17);
            this.label3.TabIndex = 97;
            this.label3.Text = "Assistenza telefonica: 011 000 0000";
            // 
            // LblContratto
            // 
            this.LblContratto.Anchor = AnchorStyles.None;
            this.LblContratto.AutoSize = true;
            this.LblContratto.BackColor = Color.Transparent;
            this.LblContratto.Cursor = Cursors.Hand;
            this.LblContratto.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.LblContratto.ForeColor = Color.White;
            this.LblContratto.Location = new Point(1027, 12);
            this.LblContratto.Name = "LblContratto";
            this.LblContratto.Size = new Size(143, 17);
            this.LblContratto.TabIndex = 94;
            this.LblContratto.Text = "Leggi il contratto d'uso";
            this.LblContratto.Click += new EventHandler(this.LblContratto_Click);
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.BackColor = Color.Transparent;
            this.label59.Cursor = Cursors.Arrow;
            this.label59.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label59.ForeColor = Color.White;
            this.label59.Location = new Point(3, 3);
            this.label59.Name = "label59";
            this.label59.Size = new Size(350, 17);
            this.label59.TabIndex = 96;
            this.label59.Text = "JalroRen Evolution - Copyright - Software Autorizzato ADE";
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.BackColor = Color.Transparent;
            this.label58.Cursor = Cursors.Arrow;
            this.label58.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label58.ForeColor = Color.White;
            this.label58.Location = new Point(91, 25);
            this.label58.Name = "label58";
            this.label58.Size = new Size(153, 17);
            this.label58.TabIndex = 95;
            this.label58.Text = "Partita IVA: 00000000000";
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.ButtonHighlight;
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.guna2PictureBox1);
            this.panel1.Controls.Add(this.BtnEntraInWinScontrino);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.DenominazioneText);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.PartitaIvaText);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.EmailText);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 140);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1396, 428);
            this.panel1.TabIndex = 85;
            this.panel1.Paint += new PaintEventHandler(this.panel1_Paint);
            // 
            // BtnEntraInWinScontrino
            // 
            this.BtnEntraInWinScontrino.Anchor = AnchorStyles.Top;
            this.BtnEntraInWinScontrino.Animated = true;
            this.BtnEntraInWinScontrino.AutoRoundedCorners = true;
            this.BtnEntraInWinScontrino.BackColor = Color.Transparent;
            this.BtnEntraInWinScontrino.BorderRadius = 28;
            this.BtnEntraInWinScontrino.BorderStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            this.BtnEntraInWinScontrino.FillColor = Color.OrangeRed;
            this.BtnEntraInWinScontrino.FillColor2 = Color.Orange;
            this.BtnEntraInWinScontrino.Font = new Font("Roboto Condensed", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.BtnEntraInWinScontrino.ForeColor = Color.White;
            this.BtnEntraInWinScontrino.Image = global::FrmBenvenuto.Properties.Resources.right_arrow1;
            this.BtnEntraInWinScontrino.ImageAlign = HorizontalAlignment.Left;
            this.BtnEntraInWinScontrino.ImageSize = new Size(45, 45);
            this.BtnEntraInWinScontrino.Location = new Point(704, 299);
            this.BtnEntraInWinScontrino.Name = "BtnEntraInWinScontrino";
            this.BtnEntraInWinScontrino.PressedDepth = 1;
            this.BtnEntraInWinScontrino.RightToLeft = RightToLeft.Yes;
            this.BtnEntraInWinScontrino.Size = new Size(362, 58);
            this.BtnEntraInWinScontrino.TabIndex = 4;
            this.BtnEntraInWinScontrino.TabStop = false;
            this.BtnEntraInWinScontrino.Text = "Entra in WinScontrino";
            this.BtnEntraInWinScontrino.TextOffset = new Point(-7, 0);
            this.BtnEntraInWinScontrino.Click += new EventHandler(this.BtnEntraInWinScontrino_Click);
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Top;
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("Roboto Condensed", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.DarkSlateGray;
            this.label2.Location = new Point(290, 376);
            this.label2.Name = "label2";
            this.label2.Size = new Size(233, 23);
            this.label2.TabIndex = 98;
            this.label2.Text = "Software ufficiale autorizzato";
            // 
            // DenominazioneText
            // 
            this.DenominazioneText.Anchor = AnchorStyles.Top;
            this.DenominazioneText.AutoRoundedCorners = true;
            this.DenominazioneText.BackColor = Color.Transparent;
            this.DenominazioneText.BorderColor = Color.RoyalBlue;
            this.DenominazioneText.BorderRadius = 19;
            this.DenominazioneText.Cursor = Cursors.IBeam;
            this.DenominazioneText.DefaultText = "";
            this.DenominazioneText.DisabledState.BorderColor = Color.FromArgb(208, 208, 208);
            this.DenominazioneText.DisabledState.FillColor = Color.FromArgb(226, 226, 226);
            this.DenominazioneText.DisabledState.ForeColor = Color.FromArgb(138, 138, 138);
            this.DenominazioneText.DisabledState.PlaceholderForeColor = Color.FromArgb(138, 138, 138);
            this.DenominazioneText.FocusedState.BorderColor = Color.FromArgb(94, 148, 255);
            this.DenominazioneText.Font = new Font("Segoe UI Semibold", 15.95F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.DenominazioneText.ForeColor = Color.Black;
            this.DenominazioneText.HoverState.BorderColor = Color.FromArgb(94, 148, 255);
            this.DenominazioneText.Location = new Point(704, 150);
            this.DenominazioneText.Margin = new Padding(5, 5, 1, 2);
            this.DenominazioneText.Name = "DenominazioneText";
            this.DenominazioneText.PasswordChar = '\0';
            this.DenominazioneText.PlaceholderForeColor = SystemColors.ControlDarkDark;
            this.DenominazioneText.PlaceholderText = "Denominazione o ragione sociale";
            this.DenominazioneText.SelectedText = "";
            this.DenominazioneText.Size = new Size(362, 41);
            this.DenominazioneText.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = AnchorStyles.Top;
            this.pictureBox1.BackgroundImage = global::FrmBenvenuto.Properties.Resources.star__1_;
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Zoom;
            this.pictureBox1.Location = new Point(360, 331);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(83, 62);
            this.pictureBox1.TabIndex = 97;
            this.pictureBox1.TabStop = false;
            // 
            // PartitaIvaText
            // 
            this.PartitaIvaText.Anchor = AnchorStyles.Top;
            this.PartitaIvaText.AutoRoundedCorners = true;
            this.PartitaIvaText.BackColor = Color.Transparent;
            this.PartitaIvaText.BorderColor = Color.RoyalBlue;
            this.PartitaIvaText.BorderRadius = 19;
            this.PartitaIvaText.Cursor = Cursors.IBeam;
            this.PartitaIvaText.DefaultText = "";
            this.PartitaIvaText.DisabledState.BorderColor = Color.FromArgb(208, 208, 208);
            this.PartitaIvaText.DisabledState.FillColor = Color.FromArgb(226, 226, 226);
            this.PartitaIvaText.DisabledState.ForeColor = Color.FromArgb(138, 138, 138);
            this.PartitaIvaText.DisabledState.PlaceholderForeColor = Color.FromArgb(138, 138, 138);
            this.PartitaIvaText.FocusedState.BorderColor = Color.FromArgb(94, 148, 255);
            this.PartitaIvaText.Font = new Font("Segoe UI Semibold", 14.75F, FontStyle.Bold);
            this.PartitaIvaText.ForeColor = Color.Black;
            this.PartitaIvaText.HoverState.BorderColor = Color.FromArgb(94, 148, 255);
            this.PartitaIvaText.Location = new Point(704, 250);
            this.PartitaIvaText.Margin = new Padding(5, 5, 5, 5);
            this.PartitaIvaText.Name = "PartitaIvaText";
            this.PartitaIvaText.PasswordChar = '\0';
            this.PartitaIvaText.PlaceholderForeColor = SystemColors.ControlDarkDark;
            this.PartitaIvaText.PlaceholderText = "Partita IVA:";
            this.PartitaIvaText.SelectedText = "";
            this.PartitaIvaText.Size = new Size(362, 41);
            this.PartitaIvaText.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Roboto", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(524, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(197, 25);
            this.label1.TabIndex = 96;
            this.label1.Text = "Assistenza gratuita:";
            // 
            // label10
            // 
            this.label10.Anchor = AnchorStyles.Top;
            this.label10.AutoSize = true;
            this.label10.Font = new Font("Roboto Condensed", 26.25F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new Point(459, 69);
            this.label10.Name = "label10";
            this.label10.Size = new Size(550, 42);
            this.label10.TabIndex = 90;
            this.label10.Text = "Benvenuto nel mondo di WinScontrino!";
            // 
            // EmailText
            // 
            this.EmailText.Anchor = AnchorStyles.Top;
            this.EmailText.AutoRoundedCorners = true;
            this.EmailText.BackColor = Color.Transparent;
            this.EmailText.BorderColor = Color.RoyalBlue;
            this.EmailText.BorderRadius = 19;
            this.EmailText.Cursor = Cursors.IBeam;
            this.EmailText.DefaultText = "";
            this.EmailText.DisabledState.BorderColor = Color.FromArgb(208, 208, 208);
            this.EmailText.DisabledState.FillColor = Color.FromArgb(226, 226, 226);
            this.EmailText.DisabledState.ForeColor = Color.FromArgb(138, 138, 138);
            this.EmailText.DisabledState.PlaceholderForeColor = Color.FromArgb(138, 138, 138);
            this.EmailText.FocusedState.BorderColor = Color.FromArgb(94, 148, 255);
            this.EmailText.Font = new Font("Segoe UI Semibold", 14.75F, FontStyle.Bold);
            this.EmailText.ForeColor = Color.Black;
            this.EmailText.HoverState.BorderColor = Color.FromArgb(94, 148, 255);
            this.EmailText.Location = new Point(704, 201);
            this.EmailText.Margin = new Padding(5, 5, 5, 5);
            this.EmailText.Name = "EmailText";
            this.EmailText.PasswordChar = '\0';
            this.EmailText.PlaceholderForeColor = SystemColors.ControlDarkDark;
            this.EmailText.PlaceholderText = "Indirizzo e-Mail";
            this.EmailText.SelectedText = "";
            this.EmailText.Size = new Size(362, 41);
            this.EmailText.TabIndex = 2;
            // 
            // panel12
            // 
            this.panel12.BackColor = Color.White;
            this.panel12.BackgroundImage = global::FrmBenvenuto.Properties.Resources.LOGO;
            this.panel12.BackgroundImageLayout = ImageLayout.Center;
            this.panel12.Controls.Add(this.pictureBox4);
            this.panel12.Dock = DockStyle.Top;
            this.panel12.Location = new Point(0, 0);
            this.panel12.Name = "panel12";
            this.panel12.Size = new Size(1396, 140);
            this.panel12.TabIndex = 82;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Anchor = AnchorStyles.Top;
            this.pictureBox4.BackgroundImage = global::FrmBenvenuto.Properties.Resources.AgenziaEntrate_logo_152;
            this.pictureBox4.BackgroundImageLayout = ImageLayout.Zoom;
            this.pictureBox4.Location = new Point(958, 60);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new Size(124, 38);
            this.pictureBox4.TabIndex = 91;
            this.pictureBox4.TabStop = false;
            // 
            // guna2PictureBox1
            // 
            this.guna2PictureBox1.Anchor = AnchorStyles.Top;
            this.guna2PictureBox1.BackColor = Color.Transparent;
            this.guna2PictureBox1.BackgroundImage = global::FrmBenvenuto.Properties.Resources.phone_305741_640;
            this.guna2PictureBox1.BackgroundImageLayout = ImageLayout.Zoom;
            this.guna2PictureBox1.Image = global::FrmBenvenuto.Properties.Resources.phone_305741_640;
            this.guna2PictureBox1.ImageFlip = Guna.UI2.WinForms.Enums.FlipOrientation.Normal;
            this.guna2PictureBox1.ImageRotate = 0F;
            this.guna2PictureBox1.Location = new Point(727, 6);
            this.guna2PictureBox1.Name = "guna2PictureBox1";
            this.guna2PictureBox1.Size = new Size(59, 45);
            this.guna2PictureBox1.TabIndex = 100;
            this.guna2PictureBox1.TabStop = false;
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Top;
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Roboto Condensed", 21.75F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = Color.DarkGreen;
            this.label4.Location = new Point(779, 11);
            this.label4.Name = "label4";
            this.label4.Size = new Size(155, 35);
            this.label4.TabIndex = 101;
            this.label4.Text = "011 000 0000";
            // 
            // label5
            // 
            this.label5.Anchor = AnchorStyles.Top;
            this.label5.Font = new Font("Roboto Medium", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(196, 150);
            this.label5.Name = "label5";
            this.label5.Size = new Size(432, 187);
            this.label5.TabIndex = 102;
            this.label5.Text = "WinScontrino è l'unico registratore di cassa che puoi provare gratuitamente.\r\n\r\nHai subito a disposizione il software completo.";
            // 
            // FrmWinScontrino
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1396, 613);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel12);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmWinScontrino";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "WinScontrino - Il tuo nuovo registratore di cassa";
            this.FormClosing += new FormClosingEventHandler(this.FrmWinScontrino_FormClosing);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.guna2PictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
