using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace C4D_App
{
    /// <summary>
    /// Shows a profile as one grid for each head gain state present: frequency across, amplitude
    /// up, one cell a sample, shaded from blue (lowest) to red (highest) on one scale for the whole
    /// plot. Samples that are not done are left blank.
    /// </summary>
    public class ProfilePlot : Control
    {
        public enum ProfileMode
        {
            A,
            B,
            AminusB
        }

        public delegate void CursorReadingDel(ProfilerSample ps);

        /// <summary>
        /// Raised with the sample under the mouse as it moves onto a drawn cell, and with null as
        /// it moves off the cells or leaves the control.
        /// </summary>
        public event CursorReadingDel NewCursorReading;

        public C4DProfile Profile { get; set; }
        public ProfileMode Mode { get; set; }

        const int LeftMargin = 45;
        const int RightMargin = 8;
        const int TopMargin = 18;
        const int BottomMargin = 18;

        ProfilerSample Hovered = null;

        // Where PlaceCells last put the cells, and the grid of each head gain state.
        Rectangle[] CellRects;
        List<bool> States;
        Rectangle[] Grids;
        List<int> Freqs;
        List<int> Amps;

        public ProfilePlot()
        {
            DoubleBuffered = true;
        }

        /// <summary>
        /// One cell for each planned sample of the list the mode shows, Done when it has a value.
        /// For A-B the cells are A's samples, each valued A.Delta - B.Delta where B has a done
        /// sample with the same frequency, amplitude and head gain.
        /// </summary>
        List<ProfilerSample> Cells()
        {
            List<ProfilerSample> cells = new List<ProfilerSample>();
            if (Profile == null)
            {
                return cells;
            }
            ProfilerPlan plan = Mode == ProfileMode.B ? Profile.B : Profile.A;
            if (plan == null)
            {
                return cells;
            }
            foreach (ProfilerSample ps in plan)
            {
                if (Mode != ProfileMode.AminusB)
                {
                    cells.Add(ps);
                    continue;
                }
                ProfilerSample diff = new ProfilerSample(ps);
                diff.Done = false;
                if (ps.Done && Profile.B != null)
                {
                    foreach (ProfilerSample b in Profile.B)
                    {
                        if (b.Done && b.Settings.Frequency == ps.Settings.Frequency &&
                            b.Settings.Amplitude == ps.Settings.Amplitude && b.Settings.HG == ps.Settings.HG)
                        {
                            diff.Delta = ps.Delta - b.Delta;
                            diff.Done = true;
                            break;
                        }
                    }
                }
                cells.Add(diff);
            }
            return cells;
        }

        /// <summary>
        /// Works out where each cell is drawn, and the grid each head gain state is drawn in.
        /// </summary>
        void PlaceCells(List<ProfilerSample> cells)
        {
            States = new List<bool>();
            Freqs = new List<int>();
            Amps = new List<int>();
            foreach (ProfilerSample ps in cells)
            {
                if (!States.Contains(ps.Settings.HG))
                {
                    States.Add(ps.Settings.HG);
                }
                if (!Freqs.Contains(ps.Settings.Frequency))
                {
                    Freqs.Add(ps.Settings.Frequency);
                }
                if (!Amps.Contains(ps.Settings.Amplitude))
                {
                    Amps.Add(ps.Settings.Amplitude);
                }
            }
            States.Sort();
            Freqs.Sort();
            Amps.Sort();
            Grids = new Rectangle[States.Count];
            for (int i = 0; i < States.Count; i++)
            {
                int left = i * Width / States.Count;
                int right = (i + 1) * Width / States.Count;
                Grids[i] = new Rectangle(left + LeftMargin, TopMargin,
                    Math.Max(1, right - left - LeftMargin - RightMargin), Math.Max(1, Height - TopMargin - BottomMargin));
            }
            CellRects = new Rectangle[cells.Count];
            for (int i = 0; i < cells.Count; i++)
            {
                Rectangle g = Grids[States.IndexOf(cells[i].Settings.HG)];
                int f = Freqs.IndexOf(cells[i].Settings.Frequency);
                int a = Amps.IndexOf(cells[i].Settings.Amplitude);
                int x0 = g.Left + f * g.Width / Freqs.Count;
                int x1 = g.Left + (f + 1) * g.Width / Freqs.Count;
                int y0 = g.Bottom - (a + 1) * g.Height / Amps.Count;
                int y1 = g.Bottom - a * g.Height / Amps.Count;
                CellRects[i] = new Rectangle(x0, y0, x1 - x0, y1 - y0);
            }
        }

        void Draw(Graphics gr)
        {
            List<ProfilerSample> cells = Cells();
            double min = Double.MaxValue;
            double max = Double.MinValue;
            foreach (ProfilerSample ps in cells)
            {
                if (ps.Done)
                {
                    min = Math.Min(min, ps.Delta);
                    max = Math.Max(max, ps.Delta);
                }
            }
            if (min > max)
            {
                return;
            }
            PlaceCells(cells);
            for (int i = 0; i < cells.Count; i++)
            {
                if (cells[i].Done)
                {
                    double t = max > min ? (cells[i].Delta - min) / (max - min) : 0.5;
                    using (Brush b = new SolidBrush(Color.FromArgb((int)(255 * t), 64, (int)(255 * (1 - t)))))
                    {
                        gr.FillRectangle(b, CellRects[i]);
                    }
                }
            }
            for (int i = 0; i < Grids.Length; i++)
            {
                Rectangle g = Grids[i];
                gr.DrawRectangle(Pens.Gray, g);
                gr.DrawString("HG " + (States[i] ? "on" : "off"), Font, Brushes.Black, g.Left, 2);
                gr.DrawString(Freqs[0] + " kHz", Font, Brushes.Black, g.Left, g.Bottom + 2);
                String fmax = Freqs[Freqs.Count - 1] + " kHz";
                gr.DrawString(fmax, Font, Brushes.Black, g.Right - gr.MeasureString(fmax, Font).Width, g.Bottom + 2);
                gr.DrawString(Amps[Amps.Count - 1] + " %", Font, Brushes.Black, g.Left - LeftMargin + 2, g.Top);
                gr.DrawString(Amps[0] + " %", Font, Brushes.Black, g.Left - LeftMargin + 2, g.Bottom - Font.Height);
            }
            String scale = min.ToString("0.0000", CultureInfo.InvariantCulture) + " (blue) to " +
                max.ToString("0.0000", CultureInfo.InvariantCulture) + " V (red)";
            gr.DrawString(scale, Font, Brushes.Black, Width - RightMargin - gr.MeasureString(scale, Font).Width, 2);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics);
        }

        public Bitmap AsImage()
        {
            Bitmap bmp = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(BackColor);
                Draw(g);
            }
            return bmp;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            List<ProfilerSample> cells = Cells();
            PlaceCells(cells);
            ProfilerSample over = null;
            for (int i = 0; i < cells.Count; i++)
            {
                if (cells[i].Done && CellRects[i].Contains(e.Location))
                {
                    over = cells[i];
                }
            }
            SetHovered(over);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetHovered(null);
        }

        /// <summary>
        /// Raises NewCursorReading with ps, but only once for null while the mouse stays off the
        /// cells.
        /// </summary>
        void SetHovered(ProfilerSample ps)
        {
            if (ps == null && Hovered == null)
            {
                return;
            }
            Hovered = ps;
            if (NewCursorReading != null)
            {
                NewCursorReading(ps);
            }
        }
    }
}
