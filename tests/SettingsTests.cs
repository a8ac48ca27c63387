/*
 * Saves a template and a filling option, overwrites both in memory, and checks that Reload brings
 * back the saved values.
 */
using System.Collections.Specialized;
using DiversityWorkbench.Forms;
using Xunit;

namespace DiversityWorkbench.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void TemplateEditorSettingsAreReadBackFromTheStoredFile()
        {
            FormTemplateEditorSettings Settings = FormTemplateEditorSettings.Default;
            Settings.Template = new StringCollection { "Country=Germany", "Locality=Berlin" };
            Settings.FillingOption = "All";
            Settings.Save();
            // Both changes are left unsaved, so only Reload can restore the values asserted below.
            Settings.Template = null;
            Settings.FillingOption = "OnlyEmpty";

            Settings.Reload();

            Assert.Equal(new[] { "Country=Germany", "Locality=Berlin" }, new[] { Settings.Template[0], Settings.Template[1] });
            Assert.Equal("All", Settings.FillingOption);
        }
    }
}
