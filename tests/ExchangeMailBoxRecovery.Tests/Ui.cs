/*
 * Test helper that runs the program's main window on the test's own thread: Start clears and
 * optionally seeds the product's registry key, resets the dialog state and shows the form, then
 * Pump runs its message loop by hand. Dialogs and OnDialog are shared by all callers, and the
 * watcher timer that fills them is created on the first Pump. Reflection helpers reach the form's
 * non-public methods, fields, properties and nested controls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ExchangeMailBoxRecovery.Tests
{
    /// <summary>
    /// Drives the program's windows on the test's thread: starts the main form as Main does, pumps
    /// its messages, answers modal dialogs and reaches the form's private members.
    /// </summary>
    internal static class Ui
    {
        public const string ProductKey = @"Software\ExchangeMailBoxRecovery";

        /// <summary>Forms that opened as dialogs while pumping, in order.</summary>
        public static readonly List<Form> Dialogs = new List<Form>();

        /// <summary>What to do with a dialog when it opens; by default it is closed.</summary>
        public static Action<Form> OnDialog = dialog => dialog.Close();

        /// <summary>
        /// Never stopped once created; its ticks run only while messages are dispatched on this
        /// thread, inside Pump or inside a dialog's own modal loop.
        /// </summary>
        private static Timer watcher;

        /// <summary>Starts the main window the way Main does, with no licence stored.</summary>
        public static Form Start(string productData = null)
        {
            // Passing false means a missing key is not an error.
            Registry.CurrentUser.DeleteSubKeyTree(ProductKey, false);
            if (productData != null)
            {
                Registry.CurrentUser.CreateSubKey(ProductKey).SetValue("pd_data", productData);
            }
            Dialogs.Clear();
            // Restores the default so a handler set by an earlier test does not carry over.
            OnDialog = dialog => dialog.Close();
            Form form = new ExchangeMailBoxRecovery();
            form.Show();
            // Waits up to 20 seconds for a dialog or for the title to stop starting with
            // "ExchangeMBR"; the result is ignored, so the form is returned even on timeout.
            Pump(() => Dialogs.Count > 0 || !form.Text.StartsWith("ExchangeMBR"), 20000);
            return form;
        }

        /// <summary>Pumps messages until the condition holds or the time runs out.</summary>
        public static bool Pump(Func<bool> until, int milliseconds = 10000)
        {
            if (watcher == null)
            {
                watcher = new Timer { Interval = 50 };
                watcher.Tick += (sender, e) => Watch();
                watcher.Start();
            }
            Stopwatch clock = Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                if (until())
                {
                    return true;
                }
                System.Threading.Thread.Sleep(10);
            }
            // One last check after the deadline, so a condition met during the final sleep still
            // counts.
            return until();
        }

        private static void Watch()
        {
            // Copied to a list because OnDialog may close a form and change OpenForms while it is
            // being enumerated.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                // The Contains check handles each dialog once, even if it stays open across
                // several ticks.
                if (form.Modal && form.Visible && !Dialogs.Contains(form))
                {
                    Dialogs.Add(form);
                    OnDialog(form);
                }
            }
        }

        public static object Call(object target, string name, params object[] args)
        {
            // Matches by name and argument count only, so with overloads of equal arity the first
            // one found is used; First throws if none matches.
            MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length);
            return method.Invoke(target, args);
        }

        public static T Get<T>(object target, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
            Type type = target.GetType();
            // A field wins over a property of the same name.
            FieldInfo field = type.GetField(name, flags);
            return (T)(field != null ? field.GetValue(target) : type.GetProperty(name, flags).GetValue(target));
        }

        public static void Set(object target, string name, object value)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
            Type type = target.GetType();
            FieldInfo field = type.GetField(name, flags);
            if (field != null)
            {
                field.SetValue(target, value);
            }
            else
            {
                type.GetProperty(name, flags).SetValue(target, value);
            }
        }

        /// <summary>
        /// Searches all nested controls; First throws if none has that name.
        /// </summary>
        public static Control Find(Control parent, string name) => parent.Controls.Find(name, true).First();
    }
}
