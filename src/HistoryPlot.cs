using System;
using System.Drawing;
using System.Windows.Forms;

namespace C4D_App
{
    /// <summary>
    /// Plots DeltaK of the recorded samples as a line, oldest on the left, one sample to a pixel
    /// column. When there are more samples than columns only the newest that fit are drawn, scaled
    /// from the smallest to the largest value shown.
    /// </summary>
    public class HistoryPlot : Control
    {
        public SampleList SL { get; set; }

        public HistoryPlot()
        {
            DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (SL == null || SL.Count == 0 || Width < 1)
            {
                return;
            }
            int count = Math.Min(SL.Count, Width);
            int first = SL.Count - count;
            double min = Double.MaxValue;
            double max = Double.MinValue;
            for (int i = first; i < SL.Count; i++)
            {
                min = Math.Min(min, SL[i].Delta);
                max = Math.Max(max, SL[i].Delta);
            }
            Point[] points = new Point[count];
            for (int i = 0; i < count; i++)
            {
                // A flat run of values is drawn across the middle.
                double y = max > min ? (max - SL[first + i].Delta) / (max - min) : 0.5;
                points[i] = new Point(i, (int)(y * (Height - 1)));
            }
            if (count == 1)
            {
                e.Graphics.FillRectangle(Brushes.Blue, points[0].X, points[0].Y, 1, 1);
            }
            else
            {
                e.Graphics.DrawLines(Pens.Blue, points);
            }
        }
    }
}
