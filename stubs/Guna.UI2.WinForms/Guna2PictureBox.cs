// Stand-in for Guna.UI2.WinForms: a PictureBox that flips and rotates its image.
using System.Windows.Forms;
using Guna.UI2.WinForms.Enums;

namespace Guna.UI2.WinForms.Enums
{
    public enum FlipOrientation
    {
        Normal,
        Horizontal,
        Vertical
    }
}

namespace Guna.UI2.WinForms
{
    /// <summary>
    /// Shows Image flipped by ImageFlip and rotated by ImageRotate degrees around its centre.
    /// </summary>
    public class Guna2PictureBox : PictureBox
    {
        private FlipOrientation imageFlip = FlipOrientation.Normal;
        private float imageRotate;

        public FlipOrientation ImageFlip
        {
            get { return imageFlip; }
            set { imageFlip = value; Invalidate(); }
        }

        public float ImageRotate
        {
            get { return imageRotate; }
            set { imageRotate = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            float cx = Width / 2f, cy = Height / 2f;
            pe.Graphics.TranslateTransform(cx, cy);
            pe.Graphics.RotateTransform(imageRotate);
            pe.Graphics.ScaleTransform(imageFlip == FlipOrientation.Horizontal ? -1 : 1, imageFlip == FlipOrientation.Vertical ? -1 : 1);
            pe.Graphics.TranslateTransform(-cx, -cy);
            base.OnPaint(pe);
            pe.Graphics.ResetTransform();
        }
    }
}
