/*
 * Reads every static property of the two resource classes by reflection, skipping ResourceManager
 * and Culture. Each must give a non-null value of its declared type; they are counted against 277,
 * and a few texts are checked.
 */
using System;
using System.Reflection;
using Xunit;

namespace DiversityWorkbench.Tests
{
    public class ResourceTests
    {
        [Fact]
        public void EveryResourceAccessorReturnsAValueOfItsType()
        {
            int Count = 0;
            foreach (Type ResourceClass in new[] { typeof(Properties.Resources), typeof(ResourceWorkbench) })
            {
                // NonPublic is included so that internal accessors are read and counted too.
                foreach (PropertyInfo Property in ResourceClass.GetProperties(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
                {
                    if (Property.Name == "ResourceManager" || Property.Name == "Culture")
                    {
                        continue;
                    }
                    object Value = Property.GetValue(null);
                    Assert.True(Value != null && Property.PropertyType.IsInstanceOfType(Value), Property.Name);
                    Count++;
                }
            }
            // Adding or removing a resource changes this count, so the number must change with it.
            Assert.Equal(277, Count);
            Assert.Equal("Druckvorschau und optional Kartenausdruck ", Properties.Resources.ttButtonPrint);
            Assert.Equal("Bilddaten (*.jpg, *. gif, *.bmp, *.png, *.tiff)|*.jpg;*.gif;*.bmp;*.tif;*.tiff;*.png|Alle Dateien|*.*", Properties.Resources.StrOpenFileDialog);
            Assert.Equal("Füllfarbe:", Properties.Resources.ctrlFill);
            Assert.Equal("", Properties.Resources.ttRadioButtonEdit);
        }
    }
}
