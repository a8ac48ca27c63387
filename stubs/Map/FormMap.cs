// Stand-in of the map renderer: a plain window that plots the points it is given at their
// longitude and latitude (axes scaled to the points) in their colours, with a legend beside.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Map
{
    public class FormMap : Form
    {
        #region Parameter

        private class MapPoint
        {
            public double Longitude;
            public double Latitude;
            public Color Colour;
            public string Label;
        }

        private List<MapPoint> _Points = new List<MapPoint>();
        private List<KeyValuePair<Color, string>> _Legend = new List<KeyValuePair<Color, string>>();
        private Panel _PanelPlot;
        private Panel _PanelLegend;

        #endregion

        #region Construction

        public FormMap()
        {
            this.Text = "Map";
            this.ClientSize = new Size(800, 560);
            this._PanelPlot = new Panel();
            this._PanelPlot.Dock = DockStyle.Fill;
            this._PanelPlot.BackColor = Color.White;
            this._PanelPlot.Paint += new PaintEventHandler(this.PaintPlot);
            this._PanelPlot.Resize += delegate { this._PanelPlot.Invalidate(); };
            this._PanelLegend = new Panel();
            this._PanelLegend.Dock = DockStyle.Right;
            this._PanelLegend.Width = 200;
            this._PanelLegend.BackColor = Color.WhiteSmoke;
            this._PanelLegend.AutoScroll = true;
            this._PanelLegend.Paint += new PaintEventHandler(this.PaintLegend);
            this.Controls.Add(this._PanelPlot);
            this.Controls.Add(this._PanelLegend);
        }

        #endregion

        #region Interface

        /// <summary>
        /// Adds a point drawn at its longitude (x) and latitude (y) in its colour, with its label beside.
        /// </summary>
        public void AddPoint(double Longitude, double Latitude, Color Colour, string Label)
        {
            MapPoint Point = new MapPoint();
            Point.Longitude = Longitude;
            Point.Latitude = Latitude;
            Point.Colour = Colour;
            Point.Label = Label;
            this._Points.Add(Point);
            this._PanelPlot.Invalidate();
        }

        /// <summary>
        /// Adds a line to the legend: the colour's symbol and its text.
        /// </summary>
        public void AddLegendEntry(Color Colour, string Text)
        {
            this._Legend.Add(new KeyValuePair<Color, string>(Colour, Text));
            this._PanelLegend.Invalidate();
        }

        /// <summary>
        /// Whether the legend is shown beside the plot.
        /// </summary>
        public bool ShowLegend
        {
            get { return this._PanelLegend.Visible; }
            set { this._PanelLegend.Visible = value; }
        }

        #endregion

        #region Drawing

        private void PaintPlot(object sender, PaintEventArgs e)
        {
            Graphics G = e.Graphics;
            Rectangle Area = new Rectangle(70, 20, Math.Max(1, this._PanelPlot.Width - 100), Math.Max(1, this._PanelPlot.Height - 60));
            G.DrawRectangle(Pens.Black, Area);
            if (this._Points.Count == 0)
            {
                G.DrawString("No points", this.Font, Brushes.Gray, Area.Left + 10, Area.Top + 10);
                return;
            }
            double MinX = double.MaxValue, MaxX = double.MinValue, MinY = double.MaxValue, MaxY = double.MinValue;
            foreach (MapPoint Point in this._Points)
            {
                MinX = Math.Min(MinX, Point.Longitude);
                MaxX = Math.Max(MaxX, Point.Longitude);
                MinY = Math.Min(MinY, Point.Latitude);
                MaxY = Math.Max(MaxY, Point.Latitude);
            }
            double MarginX = Math.Max((MaxX - MinX) * 0.05, 0.05);
            double MarginY = Math.Max((MaxY - MinY) * 0.05, 0.05);
            MinX -= MarginX;
            MaxX += MarginX;
            MinY -= MarginY;
            MaxY += MarginY;
            for (int i = 0; i <= 4; i++)
            {
                float X = Area.Left + Area.Width * i / 4f;
                float Y = Area.Bottom - Area.Height * i / 4f;
                G.DrawLine(Pens.LightGray, X, Area.Top, X, Area.Bottom);
                G.DrawLine(Pens.LightGray, Area.Left, Y, Area.Right, Y);
                G.DrawString((MinX + (MaxX - MinX) * i / 4).ToString("0.000", CultureInfo.InvariantCulture), this.Font, Brushes.Black, X - 20, Area.Bottom + 4);
                G.DrawString((MinY + (MaxY - MinY) * i / 4).ToString("0.000", CultureInfo.InvariantCulture), this.Font, Brushes.Black, 8, Y - 7);
            }
            G.DrawString("Longitude", this.Font, Brushes.Black, Area.Left + Area.Width / 2 - 25, Area.Bottom + 20);
            G.DrawString("Latitude", this.Font, Brushes.Black, 8, 2);
            foreach (MapPoint Point in this._Points)
            {
                float X = (float)(Area.Left + (Point.Longitude - MinX) / (MaxX - MinX) * Area.Width);
                float Y = (float)(Area.Bottom - (Point.Latitude - MinY) / (MaxY - MinY) * Area.Height);
                using (SolidBrush Brush = new SolidBrush(Point.Colour))
                {
                    G.FillEllipse(Brush, X - 5, Y - 5, 10, 10);
                }
                G.DrawEllipse(Pens.Black, X - 5, Y - 5, 10, 10);
                if (!string.IsNullOrEmpty(Point.Label))
                {
                    G.DrawString(Point.Label, this.Font, Brushes.Black, X + 7, Y - 7);
                }
            }
        }

        private void PaintLegend(object sender, PaintEventArgs e)
        {
            Graphics G = e.Graphics;
            G.DrawString("Legend", new Font(this.Font, FontStyle.Bold), Brushes.Black, 8, 8);
            int Y = 32;
            foreach (KeyValuePair<Color, string> Entry in this._Legend)
            {
                using (SolidBrush Brush = new SolidBrush(Entry.Key))
                {
                    G.FillEllipse(Brush, 10, Y, 12, 12);
                }
                G.DrawEllipse(Pens.Black, 10, Y, 12, 12);
                G.DrawString(Entry.Value, this.Font, Brushes.Black, 28, Y - 1);
                Y += 20;
            }
        }

        #endregion
    }
}
