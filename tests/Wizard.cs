/*
 * Drives MainWindow in tests without Application.Run: it shows the window, pumps its messages and
 * reaches private members by name through reflection. A Windows Forms timer ticks on the UI thread
 * whenever messages are pumped, closes each other open form with the current answer, and counts
 * those forms in Boxes. Click sets that answer before pressing a button, so a dialog opened by
 * that click gets it. Parallel test runs are turned off because OpenForms and the window's message
 * loop are shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DOCXMigrator.Tests
{
    /// <summary>
    /// Opens the program's window as the start does, answers its message boxes from a timer and
    /// counts them, and reaches the window's private members by name.
    /// </summary>
    sealed class Wizard : IDisposable
    {
        public readonly MainWindow Window = new MainWindow();
        public int Boxes;
        private DialogResult answer = DialogResult.OK;
        /// <summary>
        /// Keeps a form from being answered and counted again on a later tick before it has closed.
        /// </summary>
        private readonly HashSet<Form> answered = new HashSet<Form>();
        private readonly Timer timer = new Timer { Interval = 50 };

        public Wizard()
        {
            timer.Tick += delegate
            {
                // The list is copied first because closing a form changes OpenForms while it is
                // being enumerated.
                foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (box != Window && answered.Add(box))
                    {
                        Boxes++;
                        // A form shown with ShowDialog closes once DialogResult is set, and
                        // ShowDialog returns that value.
                        box.DialogResult = answer;
                    }
                }
            };
            timer.Start();
            Window.Show();
            Application.DoEvents();
        }

        public T Get<T>(string name)
        {
            // An unknown name makes Member return null and this throws NullReferenceException; the
            // wrong T throws InvalidCastException.
            return (T)Member(name).GetValue(Window);
        }

        public void Set(string name, object value)
        {
            Member(name).SetValue(Window, value);
        }

        public void Call(string method, params object[] args)
        {
            // Only non-public instance methods are found here, and a name with overloads throws
            // AmbiguousMatchException.
            typeof(MainWindow).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Window, args);
        }

        public void Click(string button, DialogResult answer = DialogResult.OK)
        {
            this.answer = answer;
            Get<Button>(button).PerformClick();
        }

        /// <summary>Pumps the window's messages until the condition holds, a minute at most.</summary>
        public void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddMinutes(1);
            while (!condition())
            {
                // Fails the test after a minute instead of looping forever.
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        private static FieldInfo Member(string name)
        {
            // Public is included so that fields of either visibility are found.
            return typeof(MainWindow).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        }

        public void Dispose()
        {
            // The timer is stopped before the window goes, so no tick runs against a disposed
            // window.
            timer.Dispose();
            Window.Dispose();
        }
    }
}
