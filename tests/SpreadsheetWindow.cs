using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DiversityWorkbench.Spreadsheet;

namespace DiversityWorkbench.Tests
{
    /// <summary>
    /// Drives the spreadsheet window in the tests: opens it, reaches its controls and handlers by name and answers its dialogs.
    /// </summary>
    internal static class SpreadsheetWindow
    {
        #region Window

        /// <summary>
        /// The window over the sheet, shown on the screen's top left; the buttons given are clicked in turn.
        /// </summary>
        public static FormSpreadsheet Open(Sheet Sheet, params string[] Buttons)
        {
            FormSpreadsheet Form = new FormSpreadsheet(Sheet);
            Form.StartPosition = FormStartPosition.Manual;
            Form.Bounds = new Rectangle(0, 0, 620, 440);
            Form.Show();
            Application.DoEvents();
            foreach (string Button in Buttons)
            {
                Click(Form, Button);
            }
            return Form;
        }

        public static T Get<T>(Form Form, string Name)
        {
            return (T)typeof(FormSpreadsheet).GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public static void Raise(Form Form, string Handler, EventArgs e = null)
        {
            typeof(FormSpreadsheet).GetMethod(Handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { Form, e ?? EventArgs.Empty });
            Application.DoEvents();
        }

        public static void Click(Form Form, string Button)
        {
            Get<Button>(Form, Button).PerformClick();
            Application.DoEvents();
        }

        #endregion

        #region Dialogs

        /// <summary>
        /// Answers each dialog that opens while Act runs: types Text into its text field, presses its first
        /// button that is not Cancel and notes the dialog's title.
        /// </summary>
        public static List<string> Answer(string Text, Action Act)
        {
            List<string> Titles = new List<string>();
            List<Form> Answered = Application.OpenForms.Cast<Form>().ToList();
            Func<Control, IEnumerable<Control>> All = null;
            All = C => C.Controls.Cast<Control>().SelectMany(X => new Control[] { X }.Concat(All(X)));
            using (Timer Timer = new Timer())
            {
                Timer.Interval = 200;
                Timer.Tick += (s, e) =>
                {
                    foreach (Form Box in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!Box.Visible || Answered.Contains(Box))
                        {
                            continue;
                        }
                        Answered.Add(Box);
                        Titles.Add(Box.Text);
                        Button OK = null;
                        foreach (Control C in All(Box).ToList())
                        {
                            if (C is TextBox || (C is ComboBox && ((ComboBox)C).DropDownStyle != ComboBoxStyle.DropDownList))
                            {
                                C.Text = Text;
                            }
                            OK = OK ?? (C is Button && C.Text.Replace("&", "") != "Cancel" ? (Button)C : null);
                        }
                        OK.PerformClick();
                    }
                };
                Timer.Start();
                Act();
            }
            return Titles;
        }

        #endregion
    }
}
