// Stand-in for Guna.UI2.WinForms: a rounded text box with placeholder text.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    /// <summary>
    /// Colours of the box in one state (disabled, focused, hovered); an empty colour keeps the
    /// normal one.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TextBoxStateColors
    {
        public Color BorderColor { get; set; } = Color.Empty;
        public Color FillColor { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Empty;
        public Color PlaceholderForeColor { get; set; } = Color.Empty;
    }

    /// <summary>
    /// A borderless TextBox inside a rounded frame drawn in BorderColor, or in the colour of
    /// FocusedState or HoverState; while empty it shows PlaceholderText.
    /// </summary>
    public class Guna2TextBox : Control
    {
        private readonly TextBox casella = new TextBox();
        private readonly Label segnaposto = new Label();
        private Color borderColor = Color.FromArgb(213, 218, 223);
        private Color placeholderForeColor = Color.Gray;
        private bool sopra;

        public Guna2TextBox()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            casella.BorderStyle = System.Windows.Forms.BorderStyle.None;
            segnaposto.AutoSize = false;
            segnaposto.TextAlign = ContentAlignment.MiddleLeft;
            segnaposto.Click += (s, e) => casella.Focus();
            casella.TextChanged += (s, e) => { Aggiorna(); OnTextChanged(e); };
            casella.GotFocus += (s, e) => Invalidate();
            casella.LostFocus += (s, e) => Invalidate();
            EventHandler entra = (s, e) => { sopra = true; Invalidate(); };
            EventHandler esce = (s, e) => { sopra = false; Invalidate(); };
            foreach (Control c in new Control[] { this, casella, segnaposto })
            {
                c.MouseEnter += entra;
                c.MouseLeave += esce;
            }
            Controls.Add(segnaposto);
            Controls.Add(casella);
            Aggiorna();
        }

        public bool AutoRoundedCorners { get; set; }
        public int BorderRadius { get; set; }
        public TextBoxStateColors DisabledState { get; } = new TextBoxStateColors();
        public TextBoxStateColors FocusedState { get; } = new TextBoxStateColors();
        public TextBoxStateColors HoverState { get; } = new TextBoxStateColors();

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        /// <summary>
        /// Initial text of the box.
        /// </summary>
        public string DefaultText
        {
            get { return Text; }
            set { Text = value; }
        }

        public char PasswordChar
        {
            get { return casella.PasswordChar; }
            set { casella.PasswordChar = value; }
        }

        public string PlaceholderText
        {
            get { return segnaposto.Text; }
            set { segnaposto.Text = value; }
        }

        public Color PlaceholderForeColor
        {
            get { return placeholderForeColor; }
            set { placeholderForeColor = value; Aggiorna(); }
        }

        public string SelectedText
        {
            get { return casella.SelectedText; }
            set { casella.SelectedText = value; }
        }

        public override string Text
        {
            get { return casella.Text; }
            set { casella.Text = value; }
        }

        /// <summary>
        /// Colours of the box and visibility of the placeholder, by state.
        /// </summary>
        private void Aggiorna()
        {
            bool attiva = Enabled;
            casella.BackColor = Scegli(attiva ? Color.Empty : DisabledState.FillColor, Color.White);
            casella.ForeColor = Scegli(attiva ? Color.Empty : DisabledState.ForeColor, ForeColor);
            segnaposto.BackColor = casella.BackColor;
            segnaposto.ForeColor = Scegli(attiva ? Color.Empty : DisabledState.PlaceholderForeColor, placeholderForeColor);
            segnaposto.Visible = casella.Text.Length == 0;
            Invalidate();
        }

        private static Color Scegli(Color stato, Color normale)
        {
            return stato.IsEmpty ? normale : stato;
        }

        private int Raggio
        {
            get { return Disegno.Raggio(AutoRoundedCorners, BorderRadius, Height); }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            casella.Focus();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Aggiorna();
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            Aggiorna();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int margine = Math.Max(8, Raggio / 2 + 4);
            casella.SetBounds(margine, (Height - casella.Height) / 2, Math.Max(0, Width - 2 * margine), casella.Height);
            segnaposto.SetBounds(casella.Left - 1, casella.Top - 4, casella.Width, casella.Height + 8);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Color bordo = !Enabled ? Scegli(DisabledState.BorderColor, borderColor)
                : casella.Focused ? Scegli(FocusedState.BorderColor, borderColor)
                : sopra ? Scegli(HoverState.BorderColor, borderColor) : borderColor;
            Rectangle area = new Rectangle(0, 0, Width - 1, Height - 1);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = Disegno.Arrotondato(area, Raggio))
            using (SolidBrush fondo = new SolidBrush(casella.BackColor))
            using (Pen penna = new Pen(bordo))
            {
                e.Graphics.FillPath(fondo, path);
                e.Graphics.DrawPath(penna, path);
            }
        }
    }
}
