/*
 * Checks three parts of MapPoints: the centre of a TK25 sheet or quadrant, how a row is placed
 * under each MapMode, and the colour given to each distinct value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DiversityWorkbench.Spreadsheet;
using Xunit;

namespace DiversityWorkbench.Tests
{
    public class MapTests
    {
        [Fact]
        public void TK25QuadrantCentreOfBerlinSheet()
        {
            double Longitude, Latitude;
            Assert.True(MapPoints.TK25Centre("3446", "4", out Longitude, out Latitude));
            Assert.Equal(13.0 + 27.5 / 60, Longitude, 6);
            Assert.Equal(52.0 + 31.5 / 60, Latitude, 6);

            // A three-digit sheet with no quadrant and a quadrant of 5 both make TK25Centre give
            // false.
            Assert.False(MapPoints.TK25Centre("344", "", out Longitude, out Latitude));
            Assert.False(MapPoints.TK25Centre("3446", "5", out Longitude, out Latitude));
        }

        [Fact]
        public void RowIsPlacedByTheMapMode()
        {
            double X, Y;
            // In TK25 mode the sheet wins over the given coordinates. The centre of sheet 3446
            // without a quadrant has latitude 52.55, while its quadrant 4 has 52.525.
            Assert.True(MapPoints.Place(MapMode.TK25, 10.5, 50.25, "3446", DBNull.Value, out X, out Y));
            Assert.Equal(52.55, Y, 6);
            Assert.True(MapPoints.Place(MapMode.WGS84, 10.5, "50.25", "3446", DBNull.Value, out X, out Y));
            Assert.Equal(new[] { 10.5, 50.25 }, new[] { X, Y });
            Assert.False(MapPoints.Place(MapMode.WGS84, DBNull.Value, 50.25, "3446", DBNull.Value, out X, out Y));
            // Map mode takes the coordinates when both are there and otherwise falls back to sheet
            // and quadrant. It gives false when both the longitude and the sheet are missing.
            Assert.True(MapPoints.Place(MapMode.Map, 10.5, 50.25, "3446", DBNull.Value, out X, out Y));
            Assert.Equal(10.5, X);
            Assert.True(MapPoints.Place(MapMode.Map, DBNull.Value, null, "3446", "4", out X, out Y));
            Assert.Equal(52.525, Y, 6);
            Assert.False(MapPoints.Place(MapMode.Map, DBNull.Value, 50.25, DBNull.Value, DBNull.Value, out X, out Y));
        }

        [Fact]
        public void EachDistinctValueGetsItsOwnColour()
        {
            Dictionary<string, Color> Colours = MapPoints.Colours(new object[] { "Moss", 3, "Lichen", "Moss", DBNull.Value, null, 3 });

            // Keys keep the order in which values first appear, and 3 becomes "3". DBNull and null
            // share the key "".
            Assert.Equal(new[] { "Moss", "3", "Lichen", "" }, new List<string>(Colours.Keys).ToArray());
            Assert.Equal(4, new HashSet<Color>(Colours.Values).Count);
        }
    }
}
