using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Lottery_C_Sharp.Tests
{
    // Test-only: answers the dialogs that a call opens while it runs.
    static class Dialogs
    {
        // Runs call; each InputBox gets the next of answers and each MessageBox is closed. Returns the messages shown.
        public static List<string> Run(Action call, params string[] answers)
        {
            Queue<string> queue = new Queue<string>(answers);
            List<string> shown = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        shown.Add((string)text.GetValue(form));
                        form.Close();
                    }
                    else if (form.AcceptButton != null)
                    {
                        form.Controls.OfType<TextBox>().First().Text = queue.Dequeue();
                        form.AcceptButton.PerformClick();
                    }
                }
            };
            timer.Start();
            try
            {
                call();
            }
            finally
            {
                timer.Dispose();
            }
            return shown;
        }
    }
}
