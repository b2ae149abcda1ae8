using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using LanroVel.Consts;
using LanroVel.Models;

namespace LanroVel.Controls
{
    /// <summary>
    /// The reports' chart, drawn off screen with GDI+: each shown logger's RecordDT readings
    /// against time, with the alarm limits in use as dashed lines (upper red, lower blue).
    /// Sensor 1 is scaled on the left axis, sensor 2 on the right one.
    /// </summary>
    public class Curve
    {
        // Value1/Value2 at or below this are the logger's flags (-1000 NC, -1010 USB, -1110 low
        // voltage), not readings.
        private const float FlagValue = -1000f;
        private static readonly Color[] LineColors = { Color.Green, Color.DarkOrange, Color.Purple, Color.Brown, Color.Teal, Color.Olive };

        private Bitmap bmp;
        private Rectangle plot;
        private bool isExportPdf;
        private int xAxisStyle;
        private int showType;

        /// <summary>
        /// One flag per logger of GetGraph's list: only a logger whose flag is true is drawn.
        /// </summary>
        public List<bool> CurveDisplayState { get; set; } = new List<bool>();

        /// <param name="xAxisStyle">0 labels the time axis with the readings' date and time, any other value with the time elapsed since the first reading.</param>
        public Curve(bool isExportPdf, int width, int height, int xAxisStyle)
        {
            this.isExportPdf = isExportPdf;
            this.xAxisStyle = xAxisStyle;
            bmp = new Bitmap(width, height);
            plot = new Rectangle(70, 30, width - 140, height - 75);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
            }
        }

        /// <summary>
        /// 1 shows only sensor 1 (Value1), 2 only sensor 2 (Value2), any other value both.
        /// </summary>
        public void SetShowType(int type)
        {
            showType = type;
        }

        public void GetGraph(List<Parameters> listPar)
        {
            List<Parameters> shown = listPar.Where((p, i) => i < CurveDisplayState.Count && CurveDisplayState[i]).ToList();
            List<int> channels = new List<int>();
            if (showType != 2) channels.Add(0);
            if (showType != 1) channels.Add(1);

            List<DateTime> times = shown.SelectMany(p => p.RecordDT.Rows.Cast<DataRow>().Select(r => (DateTime)r["Time"])).ToList();
            DateTime start = times.Count > 0 ? times.Min() : DateTime.Now;
            double span = Math.Max(times.Count > 0 ? (times.Max() - start).TotalSeconds : 0, 1);

            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(Default.EnFont.FontFamily, isExportPdf ? 9f : 8f))
            using (StringFormat center = new StringFormat() { Alignment = StringAlignment.Center })
            {
                g.Clear(Color.White);
                g.SmoothingMode = SmoothingMode.AntiAlias;

                for (int i = 0; i <= 5; i++)
                {
                    int x = plot.Left + plot.Width * i / 5;
                    DateTime t = start.AddSeconds(span * i / 5);
                    string label = xAxisStyle == 0 ? t.ToString(Default.DateType + "\n" + Default.TimeType, Default.FormatProvider) : Public.TimeToString(t - start);
                    g.DrawLine(Pens.Gainsboro, x, plot.Top, x, plot.Bottom);
                    g.DrawString(label, font, Brushes.Black, x, plot.Bottom + 4, center);
                }

                int legendX = plot.Left;
                foreach (int c in channels)
                {
                    string column = c == 0 ? "Value1" : "Value2";
                    // The axis covers the readings and the limits in use, with a tenth of margin.
                    List<float> values = shown.SelectMany(p => Readings(p, column).Select(r => r.Value).Where(v => v > FlagValue).Concat(Limits(p, c).Select(l => l.Value))).ToList();
                    float min = values.Count > 0 ? values.Min() : 0, max = values.Count > 0 ? values.Max() : 1;
                    float pad = max > min ? (max - min) / 10 : 1;
                    min -= pad;
                    max += pad;
                    Func<float, float> toY = v => plot.Bottom - (v - min) / (max - min) * plot.Height;
                    Func<DateTime, float> toX = t => plot.Left + (float)((t - start).TotalSeconds / span) * plot.Width;
                    string unit = c == 0 ? Public.Sensor1Unit : Public.Sensor2Unit;

                    for (int i = 0; i <= 5; i++)
                    {
                        float v = min + (max - min) * i / 5;
                        float y = toY(v);
                        if (c == channels[0]) g.DrawLine(Pens.Gainsboro, plot.Left, y, plot.Right, y);
                        string label = v.ToString(Default.OneDecimalPoint) + unit;
                        float x = c == 0 ? plot.Left - 4 - g.MeasureString(label, font).Width : plot.Right + 4;
                        g.DrawString(label, font, Brushes.Black, x, y - font.Height / 2);
                    }

                    for (int li = 0; li < shown.Count; li++)
                    {
                        foreach (KeyValuePair<bool, float> limit in Limits(shown[li], c))
                        {
                            using (Pen pen = new Pen(limit.Key ? Color.Red : Color.Blue) { DashStyle = DashStyle.Dash })
                            {
                                g.DrawLine(pen, plot.Left, toY(limit.Value), plot.Right, toY(limit.Value));
                            }
                        }

                        Color color = LineColors[(li * 2 + c) % LineColors.Length];
                        using (Pen pen = new Pen(color, 2))
                        {
                            // A flagged reading breaks the line; a lone reading is drawn as a dot.
                            List<PointF> points = new List<PointF>();
                            foreach (KeyValuePair<DateTime, float> r in Readings(shown[li], column).Concat(new[] { new KeyValuePair<DateTime, float>(DateTime.MinValue, FlagValue) }))
                            {
                                if (r.Value > FlagValue)
                                {
                                    points.Add(new PointF(toX(r.Key), toY(r.Value)));
                                    continue;
                                }
                                if (points.Count > 1) g.DrawLines(pen, points.ToArray());
                                else if (points.Count == 1) g.DrawEllipse(pen, points[0].X - 1, points[0].Y - 1, 2, 2);
                                points.Clear();
                            }

                            string legend = shown[li].SerialNum + " " + (c == 0 ? Public.Sensor1Name : Public.Sensor2Name) + "(" + unit + ")";
                            g.DrawLine(pen, legendX, 15, legendX + 20, 15);
                            g.DrawString(legend, font, Brushes.Black, legendX + 24, 15 - font.Height / 2);
                            legendX += 34 + (int)g.MeasureString(legend, font).Width;
                        }
                    }
                }

                g.DrawRectangle(Pens.Black, plot);
            }
        }

        /// <summary>
        /// Saves the chart to Report.Define.GraphFileName. The file is JPEG whatever its name says:
        /// the PDF reads it with iTextSharp and the Excel sheet embeds its bytes as a JPEG picture.
        /// The PDF's copy is kept at full quality for printing.
        /// </summary>
        public void SaveBtmp(bool isExportPdf)
        {
            ImageCodecInfo jpeg = ImageCodecInfo.GetImageEncoders().First(e => e.FormatID == ImageFormat.Jpeg.Guid);
            using (EncoderParameters parameters = new EncoderParameters(1))
            {
                parameters.Param[0] = new EncoderParameter(Encoder.Quality, isExportPdf ? 100L : 90L);
                bmp.Save(Report.Define.GraphFileName, jpeg, parameters);
            }
        }

        /// <summary>
        /// The logger's readings of one column in row order; flagged or missing values keep their
        /// place as FlagValue so they break the line.
        /// </summary>
        private static IEnumerable<KeyValuePair<DateTime, float>> Readings(Parameters p, string column)
        {
            if (!p.RecordDT.Columns.Contains(column))
            {
                return Enumerable.Empty<KeyValuePair<DateTime, float>>();
            }
            return p.RecordDT.Rows.Cast<DataRow>().Select(r => new KeyValuePair<DateTime, float>((DateTime)r["Time"],
                r[column] == DBNull.Value ? FlagValue : Convert.ToSingle(r[column])));
        }

        /// <summary>
        /// The alarm limits in use of sensor 1 (channel 0) or 2, keyed true for an upper limit;
        /// a limit set to the logger's unused marker is left out.
        /// </summary>
        private static IEnumerable<KeyValuePair<bool, float>> Limits(Parameters p, int channel)
        {
            float[] upper = channel == 0 ? p.UpperLimitTempValue : p.UpperLimitHumiValue;
            float[] lower = channel == 0 ? p.LowerLimitTempValue : p.LowerLimitHumiValue;
            return (upper ?? new float[0]).Select(v => new KeyValuePair<bool, float>(true, v))
                .Concat((lower ?? new float[0]).Select(v => new KeyValuePair<bool, float>(false, v)))
                .Where(l => !(channel == 0 ? Public.IsUnsedSensor1(p, l.Value) : Public.IsUnsedSensor2(p, l.Value)));
        }
    }
}
