using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace CalraNia.Tests {
    /// <summary>
    /// Runs the program's own forms on a thread of their own, as Program.Main does, reaches their
    /// members and answers their message boxes.
    /// </summary>
    static class Ui {
        public const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
        const BindingFlags members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly HashSet<Form> answered = new HashSet<Form>();

        static Ui() {
            // Every Windows has the Run key; Mono's registry has it only once it is created.
            Registry.CurrentUser.CreateSubKey(RunKey).Close();
        }

        public static void Run(Action<FloatForm, DetailForm> scenario) {
            ExceptionDispatchInfo failure = null;
            Thread thread = new Thread(() => {
                // Gives this thread its message queue before the panel's timers start, as the
                // first form does in Program.Main.
                Application.DoEvents();
                FloatForm floatForm = new FloatForm();
                DetailForm detailForm = Get<DetailForm>(floatForm, "detailForm");
                // The scenario runs from the message loop once the button is loaded and shown.
                floatForm.Load += (sender, e) => floatForm.BeginInvoke(new Action(() => {
                    try {
                        scenario(floatForm, detailForm);
                    } catch (Exception error) {
                        failure = ExceptionDispatchInfo.Capture(error);
                    } finally {
                        detailForm.Dispose();
                        floatForm.Dispose();
                    }
                }));
                Application.Run(floatForm);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null) {
                failure.Throw();
            }
        }

        public static void WaitFor(Func<bool> condition, int seconds = 15) {
            Stopwatch waited = Stopwatch.StartNew();
            while (!condition()) {
                if (waited.Elapsed.TotalSeconds > seconds) {
                    throw new TimeoutException("waited " + seconds + " s");
                }
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Does the action, then answers the message box that it shows, on whichever thread, and
        /// returns its text.
        /// </summary>
        public static string Answer(DialogResult reply, Action action) {
            string text = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += (sender, e) => {
                Form box;
                try {
                    box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.GetType().Name == "MessageBoxForm" && !answered.Contains(form));
                } catch (InvalidOperationException) {
                    return;
                }
                if (box == null || text != null) {
                    return;
                }
                answered.Add(box);
                text = Get<string>(box, "msgbox_text");
                string click = reply == DialogResult.OK ? "OkClick" : "CancelClick";
                box.BeginInvoke(new Action(() => Call(box, click, null, EventArgs.Empty)));
            };
            timer.Start();
            action();
            WaitFor(() => text != null);
            timer.Dispose();
            return text;
        }

        public static T Get<T>(object target, string field) {
            return (T)target.GetType().GetField(field, members).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args) {
            return target.GetType().GetMethod(method, members).Invoke(target, args);
        }

        public static void Click(object target, string item) {
            Get<ToolStripMenuItem>(target, item).PerformClick();
        }

        /// <summary>
        /// Raises a mouse event on a form, as a left button at that point of it does.
        /// </summary>
        public static void Mouse(Form form, string mouseEvent, int x, int y) {
            Call(form, "On" + mouseEvent, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }
    }
}
