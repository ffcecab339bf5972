/*
 * Checks the floating button and the panel below it: their start-up placement, click against drag,
 * hiding and showing through the tray, keep-on-top, the start-with-Windows registry value, and the
 * about, update and exit menu items. The tests move the real pointer and write the current user's
 * Run key, so the assembly attribute below turns off parallel runs for every test class in the
 * assembly, DetailFormTests included. Results are read from the forms' bounds, visibility and
 * panel state, from menu item checks and texts, and from the texts of the messages shown.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalraNia.Tests {
    public class FloatFormTests {
        [Fact]
        public void StartPlacesTheButtonAndOpensThePanelBelowIt() {
            Ui.Run((floatForm, detailForm) => {
                // On a screen 1920 wide, the button sits at (1740, 40) and is 60 square.
                Assert.Equal(new Rectangle(Screen.PrimaryScreen.Bounds.Width - 180, 40, 60, 60), floatForm.Bounds);
                Ui.WaitFor(() => detailForm.detailFormState == DetailForm.FormState.showing);
                Assert.True(detailForm.Visible);
                Assert.Equal(1.0, detailForm.Opacity, 2);
                // The panel opens 72 left of the button and 5 below its bottom, so a button at
                // (1740, 40) puts the panel at (1668, 105).
                Assert.Equal(new Point(floatForm.Left - 72, floatForm.Bottom + 5), detailForm.Location);
            });
        }

        [Fact]
        public void AClickTogglesThePanelAndADragMovesBothWithoutToggling() {
            Ui.Run((floatForm, detailForm) => {
                // A move event can come once after the press with the cursor still on the
                // pressed point.
                Cursor.Position = floatForm.Location + new Size(20, 15);
                // Waits until MousePosition reports the new pointer, since Cursor.Position moves
                // the real pointer.
                Ui.WaitFor(() => Control.MousePosition == floatForm.Location + new Size(20, 15));
                Ui.Mouse(floatForm, "MouseDown", 20, 15);
                // A move that stays on the pressed point must not count as a drag, so the release
                // still toggles the panel.
                Ui.Mouse(floatForm, "MouseMove", 20, 15);
                Ui.Mouse(floatForm, "MouseUp", 20, 15);
                Ui.WaitFor(() => !detailForm.Visible);
                Assert.Equal(DetailForm.FormState.hiding, detailForm.detailFormState);

                // A second click brings the panel back to showing.
                Ui.Mouse(floatForm, "MouseDown", 20, 15);
                Ui.Mouse(floatForm, "MouseUp", 20, 15);
                Ui.WaitFor(() => detailForm.Visible && detailForm.detailFormState == DetailForm.FormState.showing);

                Ui.Mouse(floatForm, "MouseDown", 20, 15);
                Cursor.Position = new Point(500, 300);
                Ui.WaitFor(() => Control.MousePosition == new Point(500, 300));
                // MouseMove takes client coordinates, so the new pointer at (500, 300) is given
                // relative to the form.
                Ui.Mouse(floatForm, "MouseMove", 500 - floatForm.Left, 300 - floatForm.Top);
                Ui.Mouse(floatForm, "MouseUp", 20, 15);
                // The press was at (20, 15) inside the form and the pointer moved to (500, 300),
                // so the form goes to (480, 285) to keep that point under the pointer; the panel
                // follows to (480 - 72, 285 + 60 + 5) = (408, 350).
                Assert.Equal(new Point(480, 285), floatForm.Location);
                Assert.Equal(new Point(408, 350), detailForm.Location);
                // A release after a drag leaves the panel as it was.
                Assert.True(detailForm.Visible);
                Assert.Equal(DetailForm.FormState.showing, detailForm.detailFormState);
            });
        }

        [Fact]
        public void HideFloatingWindowHidesBothAndTheTrayDoubleClickShowsThem() {
            Ui.Run((floatForm, detailForm) => {
                ToolStripMenuItem item = Ui.Get<ToolStripMenuItem>(floatForm, "menuHideShow");
                // Hides both forms, and the item's text turns to its show wording.
                item.PerformClick();
                Ui.WaitFor(() => !detailForm.Visible);
                Assert.False(floatForm.Visible);
                Assert.Equal("显示悬浮窗", item.Text);

                // Double-clicking the tray icon brings both forms back, and the item reads hide
                // again.
                Ui.Call(Ui.Get<NotifyIcon>(floatForm, "notifyIcon"), "OnDoubleClick", System.EventArgs.Empty);
                Ui.WaitFor(() => detailForm.detailFormState == DetailForm.FormState.showing);
                Assert.True(floatForm.Visible && detailForm.Visible);
                Assert.Equal("隐藏悬浮窗", item.Text);
            });
        }

        [Fact]
        public void KeepOnTopFlipsBothFormsAndTheCheck() {
            Ui.Run((floatForm, detailForm) => {
                ToolStripMenuItem item = Ui.Get<ToolStripMenuItem>(floatForm, "menuTopMost");
                // Keep-on-top starts on, so the first click turns it off on both forms and clears
                // the check.
                item.PerformClick();
                Assert.False(floatForm.TopMost || detailForm.TopMost || item.Checked);
                item.PerformClick();
                Assert.True(floatForm.TopMost && detailForm.TopMost && item.Checked);
            });
        }

        [Fact]
        public void StartWithWindowsSetsAndRemovesTheRunValueAndShowsAnExistingOne() {
            // Clears any value left from earlier runs so that the item starts unchecked; the
            // finally block clears it again.
            setRunValue(null);
            try {
                Ui.Run((floatForm, detailForm) => {
                    ToolStripMenuItem item = Ui.Get<ToolStripMenuItem>(floatForm, "menuStartup");
                    Assert.False(item.Checked);
                    item.PerformClick();
                    Assert.True(item.Checked);
                    Assert.Equal(Application.ExecutablePath, runValue());
                    item.PerformClick();
                    Assert.False(item.Checked);
                    Assert.Null(runValue());
                });

                // Any value under the name checks the item at start, even one that is not this
                // executable's path.
                setRunValue("elsewhere");
                Ui.Run((floatForm, detailForm) => Assert.True(Ui.Get<ToolStripMenuItem>(floatForm, "menuStartup").Checked));
            } finally {
                setRunValue(null);
            }
        }

        // Mono's registry drops a key's handle once another handle to it closes, so each use opens
        // its own.
        static object runValue() {
            // OpenSubKey gives null when the key does not exist, and the call below then throws
            // NullReferenceException.
            using (RegistryKey run = Registry.CurrentUser.OpenSubKey(Ui.RunKey)) {
                // GetValue gives null when the value is absent.
                return run.GetValue("CalraNia");
            }
        }

        static void setRunValue(string value) {
            // Opened writable; on a read-only key, SetValue and DeleteValue throw
            // UnauthorizedAccessException.
            using (RegistryKey run = Registry.CurrentUser.OpenSubKey(Ui.RunKey, true)) {
                if (value == null) {
                    // Passing false keeps a missing value from throwing.
                    run.DeleteValue("CalraNia", false);
                } else {
                    run.SetValue("CalraNia", value);
                }
            }
        }

        [Fact]
        public void AboutShowsTheAboutText() {
            Ui.Run((floatForm, detailForm) => {
                string text = Ui.Answer(DialogResult.OK, () => Ui.Click(floatForm, "menuAbout"));
                // Only the start is fixed: the version line and a blank line, with \n line breaks.
                Assert.StartsWith("Altevio for Windows v1.0\n\n", text);
            });
        }

        [Fact]
        public void CheckForUpdatesTellsUpToDateANewVersionOrAFailure() {
            Ui.Run((floatForm, detailForm) => {
                // The stub server gives an empty answer when the version sent is at or above the
                // latest, so "up to date" at 5 and "new version" at 6 both hold only for a program
                // that sends version 5.
                using (new Service(latestVersion: 5)) {
                    Assert.Equal("当前版本已经是最新版本。", Ui.Answer(DialogResult.OK, () => Ui.Click(floatForm, "menuCheckUpdate")));
                }
                using (new Service(latestVersion: 6)) {
                    string text = Ui.Answer(DialogResult.Cancel, () => Ui.Click(floatForm, "menuCheckUpdate"));
                    Assert.StartsWith("检查到新版本：1.1\n\n新特性：\n新的播放列表与更快的缓冲。\n\n", text);
                }
                // With both services disposed, nothing answers here, so the check fails.
                Assert.Equal("检查更新失败，请检查您的网络设置。", Ui.Answer(DialogResult.OK, () => Ui.Click(floatForm, "menuCheckUpdate")));
            });
        }

        [Fact]
        public void ExitAsksAndClosesOnlyOnOk() {
            Ui.Run((floatForm, detailForm) => {
                NotifyIcon notifyIcon = Ui.Get<NotifyIcon>(floatForm, "notifyIcon");
                // Cancel keeps the tray icon and both forms shown.
                Assert.Equal("您确定要退出音乐汇聚吗？", Ui.Answer(DialogResult.Cancel, () => Ui.Click(floatForm, "menuExit")));
                Assert.True(notifyIcon.Visible && floatForm.Visible && detailForm.Visible);

                Ui.Answer(DialogResult.OK, () => Ui.Click(floatForm, "menuExit"));
                Assert.False(notifyIcon.Visible);
                Assert.True(floatForm.IsDisposed && detailForm.IsDisposed);
            });
        }
    }
}
