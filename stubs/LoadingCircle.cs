// Stand-in for MRG's LoadingCircle control, which is not to be had: a spinner that draws its spokes,
// turning one step each RotationSpeed milliseconds while Active.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MRG.Controls.UI
{
    public class LoadingCircle : Control
    {
        public enum StylePresets
        {
            MacOSX
        }

        private readonly Timer timer = new Timer();
        private int step;

        public LoadingCircle()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            timer.Tick += (sender, e) =>
            {
                step = (step + 1) % Math.Max(1, NumberSpoke);
                Invalidate();
            };
        }

        public Color Color { get; set; } = Color.DarkGray;
        public int InnerCircleRadius { get; set; } = 5;
        public int OuterCircleRadius { get; set; } = 11;
        public int NumberSpoke { get; set; } = 12;
        public int SpokeThickness { get; set; } = 2;
        /// <summary>
        /// Setting a preset only stores it in this stub, while the MRG control also sets the spoke
        /// count, thickness and radii from it.
        /// </summary>
        public StylePresets StylePreset { get; set; }

        public int RotationSpeed
        {
            get { return timer.Interval; }
            set { timer.Interval = Math.Max(1, value); }
        }

        public bool Active
        {
            get { return timer.Enabled; }
            set
            {
                timer.Enabled = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!Active)
            {
                return;
            }
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            var center = new PointF(Width / 2f, Height / 2f);
            for (int i = 0; i < NumberSpoke; i++)
            {
                // The spoke at the current step is the darkest; the others fade behind it.
                int age = (step - i + NumberSpoke) % NumberSpoke;
                double angle = 2 * Math.PI * i / NumberSpoke;
                using (var pen = new Pen(Color.FromArgb(255 - age * 200 / NumberSpoke, Color), SpokeThickness))
                {
                    e.Graphics.DrawLine(pen,
                        center.X + (float)(Math.Cos(angle) * InnerCircleRadius), center.Y + (float)(Math.Sin(angle) * InnerCircleRadius),
                        center.X + (float)(Math.Cos(angle) * OuterCircleRadius), center.Y + (float)(Math.Sin(angle) * OuterCircleRadius));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
