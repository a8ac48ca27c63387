using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace DiversityWorkbench.Spreadsheet
{
    /// <summary>
    /// What the map places each row by: the centre of its TK25 quadrant, its WGS84 coordinates,
    /// or its coordinates where present and else its TK25 quadrant.
    /// </summary>
    public enum MapMode
    {
        TK25,
        WGS84,
        Map
    }

    /// <summary>
    /// The points a sheet puts on the map and the colours of their symbols.
    /// </summary>
    internal static class MapPoints
    {
        #region TK25

        /// <summary>
        /// The centre in WGS84 of a TK25 sheet (4 digits: 2 for the row counted from the north,
        /// 2 for the column counted from the west; a sheet spans 10' of longitude and 6' of
        /// latitude, the north edge of row r lies at 56° - r * 6', the west edge of column c at
        /// 5°40' + c * 10') or of its quadrant (1 = NW, 2 = NE, 3 = SW, 4 = SE; each further
        /// digit divides the quadrant the same way). False if the sheet or quadrant is no such value.
        /// </summary>
        public static bool TK25Centre(string TK25, string Quadrant, out double Longitude, out double Latitude)
        {
            Longitude = 0;
            Latitude = 0;
            int Row, Column;
            TK25 = (TK25 ?? "").Trim();
            if (TK25.Length != 4
                || !int.TryParse(TK25.Substring(0, 2), NumberStyles.None, CultureInfo.InvariantCulture, out Row)
                || !int.TryParse(TK25.Substring(2, 2), NumberStyles.None, CultureInfo.InvariantCulture, out Column)
                || Row < 1 || Column < 1)
            {
                return false;
            }
            double West = 5.0 + 40.0 / 60.0 + Column / 6.0;
            double North = 56.0 - Row / 10.0;
            double Width = 1.0 / 6.0;
            double Height = 0.1;
            foreach (char Digit in (Quadrant ?? "").Trim())
            {
                if (Digit < '1' || Digit > '4')
                {
                    return false;
                }
                Width /= 2;
                Height /= 2;
                if (Digit == '2' || Digit == '4')
                {
                    West += Width;
                }
                if (Digit == '3' || Digit == '4')
                {
                    North -= Height;
                }
            }
            Longitude = West + Width / 2;
            Latitude = North - Height / 2;
            return true;
        }

        #endregion

        #region Placement

        /// <summary>
        /// The point of a row under the map mode: X is its longitude, Y its latitude. False if
        /// the row has nothing the mode places it by.
        /// </summary>
        public static bool Place(MapMode Mode, object Longitude, object Latitude, object TK25, object Quadrant, out double X, out double Y)
        {
            X = 0;
            Y = 0;
            if (Mode != MapMode.TK25
                && MapPoints.TryNumber(Longitude, out X)
                && MapPoints.TryNumber(Latitude, out Y))
            {
                return true;
            }
            if (Mode == MapMode.WGS84)
            {
                return false;
            }
            return MapPoints.TK25Centre(MapPoints.Text(TK25), MapPoints.Text(Quadrant), out X, out Y);
        }

        private static bool TryNumber(object Value, out double Number)
        {
            return double.TryParse(MapPoints.Text(Value), NumberStyles.Float, CultureInfo.InvariantCulture, out Number);
        }

        private static string Text(object Value)
        {
            return Convert.ToString(Value, CultureInfo.InvariantCulture);
        }

        #endregion

        #region Symbols

        /// <summary>
        /// One colour for each distinct value, in the order the values first appear; an empty
        /// value (null, DBNull) counts as "".
        /// </summary>
        public static Dictionary<string, Color> Colours(IEnumerable<object> Values)
        {
            Dictionary<string, Color> Colours = new Dictionary<string, Color>();
            foreach (object Value in Values)
            {
                string Key = MapPoints.Text(Value);
                if (!Colours.ContainsKey(Key))
                {
                    Colours.Add(Key, MapPoints.ColourOfHue(Colours.Count * 137.5 % 360));
                }
            }
            return Colours;
        }

        /// <summary>
        /// A strong colour of the hue (0 - 360), hues a golden angle apart for the values in turn.
        /// </summary>
        private static Color ColourOfHue(double Hue)
        {
            double Fraction = Hue / 60 - Math.Floor(Hue / 60);
            int Max = 230;
            int Min = 46;
            int Falling = (int)(Max - (Max - Min) * Fraction);
            int Rising = (int)(Min + (Max - Min) * Fraction);
            switch ((int)(Hue / 60) % 6)
            {
                case 0: return Color.FromArgb(Max, Rising, Min);
                case 1: return Color.FromArgb(Falling, Max, Min);
                case 2: return Color.FromArgb(Min, Max, Rising);
                case 3: return Color.FromArgb(Min, Falling, Max);
                case 4: return Color.FromArgb(Rising, Min, Max);
                default: return Color.FromArgb(Max, Min, Falling);
            }
        }

        #endregion
    }
}
