/*
 * Shows a small borderless 60x60 floating icon and a tray icon that share one context menu, and
 * keeps a companion detail window placed just below the icon. A left drag moves the icon and pulls
 * the detail window along, while a left click without movement toggles the detail window. Menu
 * items pass playback commands to the detail window, switch topmost state for both windows, and
 * add or remove a per-user Run registry value for startup. Another item starts a background update
 * check that queries a JSON endpoint and can open a download page. The two showing flags, menu
 * texts and check marks are kept in step only by the paired show/hide and set/unset methods.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AxWMPLib;
using Microsoft.Win32;

namespace CalraNia {
    /// <summary>
    /// Main form of the application, so closing it through exitApplication ends the message loop
    /// started in Program.
    /// </summary>
    public class FloatForm : Form {
        /// <summary>
        /// Created with the form, before the constructor body runs; Load later makes this form its
        /// owner, which keeps the detail window above it.
        /// </summary>
        DetailForm detailForm = new DetailForm();

        /// <summary>
        /// 代表当前悬浮窗是否显示
        /// </summary>
        bool floatFormShowing = true;
        /// <summary>
        /// 代表当前详细窗口是否显示
        /// </summary>
        bool detailFormShowing = true;
        /// <summary>
        /// 代表鼠标左键是否按下
        /// </summary>
        bool mousePressingLeft = false;
        /// <summary>
        /// 代表当前软件版本
        /// </summary>
        const int currentVersion = 5;
        /// <summary>
        /// 代表当前悬浮窗是否被移动
        /// </summary>
        bool floatFormMoved = false;
        /// <summary>
        /// 关于界面的显示字符串
        /// </summary>
        const string aboutString = "Altevio for Windows v1.0\n\n一旦您使用了我们的客户端程序即代表您同意我们的服务条款和隐私政策。\n请登录我们的官网www.musichub.example查看服务条款和隐私政策。";
        /// <summary>
        /// 鼠标左键或右键按下之后会先触发MouseDown，如果移动了则触发MouseMove，如果没有移动则会先触发一次移动，之后是MouseUp，最后是Click
        /// </summary>
        Point mouseLocation;
        public FloatForm() {
            InitializeComponent();
            // Process-wide setting that raises the number of concurrent HTTP connections allowed
            // per host for requests made through HttpWebRequest.
            ServicePointManager.DefaultConnectionLimit = 50;
        }

        /// <summary>
        /// Puts the icon 40 px from the top and 180 px in from the primary screen's right edge; on
        /// a 1920 px wide screen Left becomes 1740.
        /// </summary>
        private void FloatForm_Load(object sender, EventArgs e) {
            this.Top = 40;
            this.Left = Screen.PrimaryScreen.Bounds.Width - 180;
            this.Width = 60;
            this.Height = 60;

            // 设置菜单和开机启动
            if (hasSetStartup()) {
                // The startup check mark is read from the registry at each launch.
                menuStartup.Checked = true;
            }

            // 绑定详细窗口所有者，详细窗口一般存在于悬浮窗口旁边
            detailForm.Owner = this;
            // 设置详细窗口位置
            setDetailFormLoca();
            // Opens the detail window at launch, matching the initial true value of
            // detailFormShowing.
            showDetailForm();
        }

        /// <summary>
        /// Places the detail window 5 px below the icon and 72 px to its left, so an icon at (1740,
        /// 40) that is 60 px tall puts it at Left 1668, Top 105. Load and every drag move call
        /// this, so the two windows move together.
        /// </summary>
        private void setDetailFormLoca() {
            detailForm.Top = this.Top + this.Height + 5;
            detailForm.Left = this.Left - 72;
        }

        public void setNotifyIconText(string text) {
            notifyIcon.Text = text;
        }

        /// <summary>
        /// Base URL shared by the update query and by the download link built from the server's
        /// path value.
        /// </summary>
        private const string kDomain = @"http://musichub.example/";

        private const string kRegeditKey = @"CalraNia";
        /// <summary>
        /// Per-user Run key; a value named kRegeditKey that holds the exe path makes Windows start
        /// the program at logon.
        /// </summary>
        private const string kRegeditPath = @"Software\Microsoft\Windows\CurrentVersion\Run";

        /// <summary>
        /// {0} takes currentVersion, so the request asks with version=5.
        /// </summary>
        private const string kCheckUpdateAPI = @"api?act=update&type=win&version={0}";
        /// <summary>
        /// Keys read from the update reply: version_number is cast to int, and the other three are
        /// cast to string.
        /// </summary>
        private const string kVersionNumberKey = @"version_number";
        private const string kVersionStringKey = @"version_string";
        private const string kInfoKey = @"info";
        private const string kPathKey = @"path";
        /// <summary>
        /// Looks through every value name under the Run key for an exact, case-sensitive match with
        /// kRegeditKey. The value's data is not read, so an entry that points to another path still
        /// counts as set.
        /// </summary>
        private bool hasSetStartup() {
            bool isSet = false;
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(kRegeditPath, true);
            string[] valueNames = rk.GetValueNames();
            rk.Close();

            foreach (string valueName in valueNames) {
                if (valueName == kRegeditKey) {
                    isSet = true;
                    break;
                }
            }

            return isSet; 
        }
        /// <summary>
        /// Writes the current exe path under the Run key. Returns true without writing if the value
        /// already exists, and returns false after an error box if SetValue throws.
        /// </summary>
        private bool setStartup() {
            if (!hasSetStartup()) {
                // 获取程序路径
                string currentExePath = Application.ExecutablePath;
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(kRegeditPath, true);
                try {
                    rk.SetValue(kRegeditKey, currentExePath);
                    rk.Close();
                    return true;
                } catch {
                    MessageBox.Show("设置开机启动失败", "失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    rk.Close();
                    return false;
                }
            }

            return true;
        }
        // 返回是否成功
        private bool unsetStartup() {
            // Deletes the Run value only when it exists; a value that is already absent counts as
            // success, so the menu check still clears.
            if (hasSetStartup()) {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(kRegeditPath, true);
                try {
                    rk.DeleteValue(kRegeditKey);
                    rk.Close();
                    return true;
                } catch {
                    MessageBox.Show("取消开机启动失败", "失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    rk.Close();
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Marks the detail window as closing before hiding this form, then switches the menu item
        /// to its show label.
        /// </summary>
        private void hideFloatForm() {
            hideDetailForm();

            this.Hide();
            floatFormShowing = false;
            menuHideShow.Text = "显示悬浮窗";
        }

        /// <summary>
        /// Changes only DetailForm's state field and the local flag, with no Hide call here; the
        /// actual closing is left to how DetailForm handles FormState.closing.
        /// </summary>
        private void hideDetailForm() {
            detailForm.detailFormState = DetailForm.FormState.closing;
            detailFormShowing = false;
        }

        /// <summary>
        /// Always reopens the detail window too, so one that was toggled off before hiding comes
        /// back when the icon is shown.
        /// </summary>
        private void showFloatForm() {
            this.Show();
            this.Activate();
            floatFormShowing = true;
            
            showDetailForm();

            menuHideShow.Text = "隐藏悬浮窗";
        }

        /// <summary>
        /// Calls Show first, then sets the opening state and the flag.
        /// </summary>
        private void showDetailForm() {
            detailForm.Show();
            detailForm.detailFormState = DetailForm.FormState.opening;
            detailFormShowing = true;
        }

        /// <summary>
        /// Cancel is the default button, so pressing Enter does not exit. On OK the tray icon is
        /// hidden first, then both forms are closed and disposed before Application.Exit.
        /// </summary>
        private void exitApplication() {
            DialogResult result = MessageBox.Show("您确定要退出音乐汇聚吗？", "退出", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (result == DialogResult.OK) {
                notifyIcon.Visible = false;
                detailForm.Close();
                detailForm.Dispose();
                this.Close();
                this.Dispose();
                Application.Exit();
            }
        }
        /// <summary>
        /// Sets both windows together and updates the check mark, which menuTopMost_Click reads to
        /// choose the direction.
        /// </summary>
        private void setTopMost() {
            this.TopMost = true;
            detailForm.TopMost = true;
            this.menuTopMost.Checked = true;
        }
        private void unsetTopMost() {
            this.TopMost = false;
            detailForm.TopMost = false;
            this.menuTopMost.Checked = false;
        }

        /// <summary>
        /// mouseLocation holds the negated client point where the button went down, so adding it to
        /// the cursor's screen position keeps that point under the cursor. For example, pressed at
        /// (10, 20) with the cursor now at screen (500, 300), the form moves to (490, 280).
        /// </summary>
        private void handleMouseDrag() {
            // 相对于屏幕的当前位置
            Point currentScreenPosition = Control.MousePosition;
            currentScreenPosition.Offset(mouseLocation.X, mouseLocation.Y);
            this.Location = currentScreenPosition;
        }

        // MouseDown用来记录鼠标参数
        private void FloatForm_MouseDown(object sender, MouseEventArgs e) {
            // Only the left button starts a drag or a click, so after a right press
            // mousePressingLeft stays false and MouseUp does not toggle the detail window.
            if (e.Button == MouseButtons.Left) {
                mousePressingLeft = true;
                this.mouseLocation = new Point(-e.X, -e.Y);
            }
        }

        private void FloatForm_MouseMove(object sender, MouseEventArgs e) {
            // 拖动窗口
            if (mousePressingLeft) {
                // A move event that comes after the press with the cursor still on the pressed
                // point is no drag.
                if (e.X != -mouseLocation.X || e.Y != -mouseLocation.Y) {
                    floatFormMoved = true;
                }
                // The form is repositioned on every move while the left button is held, even when
                // the move does not count as a drag.
                handleMouseDrag();
                setDetailFormLoca();
            } else {
                // With no left button held, hovering activates the icon window.
                this.Activate();
            }
        }

        /// <summary>
        /// A press that moved counts as a drag and only clears floatFormMoved, while a left press
        /// without movement toggles the detail window. Both flags end up cleared, so each press is
        /// judged on its own.
        /// </summary>
        private void FloatForm_MouseUp(object sender, MouseEventArgs e) {
            if (floatFormMoved) {
                floatFormMoved = false;
            } else if (mousePressingLeft) {
                if (detailFormShowing) {
                    hideDetailForm();
                } else {
                    showDetailForm();
                }
            }
            // 取消鼠标按下的状态
            mousePressingLeft = false;
        }

        private void menuAbout_Click(object sender, EventArgs e) {
            MessageBox.Show(aboutString, "关于");
        }
        /// <summary>
        /// The check mark changes only when the registry call reports success, so a failed write or
        /// delete leaves it as it was.
        /// </summary>
        private void menuStartup_Click(object sender, EventArgs e) {
            if (menuStartup.Checked) {
                if (unsetStartup()) {
                    menuStartup.Checked = false;
                }
            } else {
                if (setStartup()) {
                    menuStartup.Checked = true;
                }
            }
        }
        private void menuHideShow_Click(object sender, EventArgs e) {
            if (floatFormShowing) {
                hideFloatForm();
            } else {
                showFloatForm();
            }
        }

        private void menuTopMost_Click(object sender, EventArgs e) {
            if (menuTopMost.Checked) {
                unsetTopMost();
            } else {
                setTopMost();
            }
        }

        private void menuWebsite_Click(object sender, EventArgs e) {
            Process.Start("www.musichub.example");
        }

        private void menuExit_Click(object sender, EventArgs e) {
            exitApplication();
        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e) {
            showFloatForm();
        }

        private void menuPlayPause_Click(object sender, EventArgs e) {
            // Passes the menu item and its event args on to DetailForm's own click handler.
            detailForm.albumPicBox_Click(sender, e);
        }

        private void menuPrevious_Click(object sender, EventArgs e) {
            detailForm.prevButton_Click();
        }

        private void menuNext_Click(object sender, EventArgs e) {
            detailForm.nextButton_Click();
        }

        private void menuRefresh_Click(object sender, EventArgs e) {
            detailForm.refreshButton_Click();
        }

        private void menuCheckUpdate_Click(object sender, EventArgs e) {
            // Runs the request, with its 10 s timeout, off the UI thread; as a background thread
            // it does not keep the process alive after exit.
            Thread t = new Thread(checkUpdate);
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// Sends a GET, reads the whole reply as UTF-8 and parses it as a JSON object. An empty
        /// reply shows the up-to-date message. If version_number is greater than currentVersion (6
        /// against 5, for example), a dialog shows the new version string and info, and OK opens
        /// kDomain joined with the path value. A number of 5 or lower ends with no dialog. Any
        /// exception, whether from the network, the timeout, parsing or a cast, lands in the catch.
        /// </summary>
        private void checkUpdate() {
            try {
                Uri uri = new Uri(kDomain + string.Format(kCheckUpdateAPI, currentVersion));
                HttpWebRequest request = WebRequest.Create(uri) as HttpWebRequest;
                // not reuse.
                request.KeepAlive = false;
                request.Timeout = 10000;
                request.Method = "GET";

                HttpWebResponse response = request.GetResponse() as HttpWebResponse;

                Stream s = response.GetResponseStream();
                StreamReader sr = new StreamReader(s, Encoding.UTF8);

                string jsonString = sr.ReadToEnd();
                if (jsonString != "") {
                    JObject versionDic = (JObject)JsonConvert.DeserializeObject(jsonString);
                    // The cast throws if the key is missing or not numeric, and the outer catch
                    // then shows the failure message.
                    int newVersionNumber = (int)versionDic[kVersionNumberKey];
                    // 有新版本
                    if (newVersionNumber > currentVersion) {
                        string newVersionNumberString = (string)versionDic[kVersionStringKey];
                        string newInfo = (string)versionDic[kInfoKey];
                        string newMessage = @"检查到新版本：" + newVersionNumberString + "\n\n新特性：\n" + newInfo + "\n\n点击“确定”前往下载，点击“取消”关闭此对话框。";

                        DialogResult result = MessageBox.Show(newMessage, "更新", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (result == DialogResult.OK) {
                            Process.Start(kDomain + (string)versionDic[kPathKey]);
                        }
                    }
                } else {
                    MessageBox.Show("当前版本已经是最新版本。", "检查更新");
                }

                // release resource.
                request.Abort();
                request = null;

                response.Close();
                response = null;

            } catch {
                MessageBox.Show("检查更新失败，请检查您的网络设置。");
            }
        }

        /// <summary>
        /// Standard designer pattern: the container that holds the menu and tray icon is disposed
        /// only for an explicit Dispose, then the base Form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The context menu is attached to both the tray icon and the form. The form starts
        /// borderless, topmost and hidden from the taskbar, and black pixels are drawn see-through
        /// by TransparencyKey. The menu shows items in the order of the AddRange lists, not the
        /// order they are created.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FloatForm));
            this.rightClickMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCheckUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuWebsite = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHideShow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPlayControls = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPlayPause = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrevious = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNext = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTopMost = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStartup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.rightClickMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // rightClickMenu
            // 
            this.rightClickMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAbout,
            this.menuWebsite,
            this.menuCheckUpdate,
            this.menuHideShow,
            this.menuPlayControls,
            this.menuOptions,
            this.toolStripSeparator1,
            this.menuExit});
            this.rightClickMenu.Name = "rightClickMenu";
            this.rightClickMenu.Size = new System.Drawing.Size(153, 186);
            // 
            // menuAbout
            // 
            this.menuAbout.Name = "menuAbout";
            this.menuAbout.Size = new System.Drawing.Size(152, 22);
            this.menuAbout.Text = "关于";
            this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
            // 
            // menuCheckUpdate
            // 
            this.menuCheckUpdate.Name = "menuCheckUpdate";
            this.menuCheckUpdate.Size = new System.Drawing.Size(152, 22);
            this.menuCheckUpdate.Text = "检查更新";
            this.menuCheckUpdate.Click += new System.EventHandler(this.menuCheckUpdate_Click);
            // 
            // menuWebsite
            // 
            this.menuWebsite.Name = "menuWebsite";
            this.menuWebsite.Size = new System.Drawing.Size(152, 22);
            this.menuWebsite.Text = "云端";
            this.menuWebsite.Click += new System.EventHandler(this.menuWebsite_Click);
            // 
            // menuHideShow
            // 
            this.menuHideShow.Name = "menuHideShow";
            this.menuHideShow.Size = new System.Drawing.Size(152, 22);
            this.menuHideShow.Text = "隐藏悬浮窗";
            this.menuHideShow.Click += new System.EventHandler(this.menuHideShow_Click);
            // 
            // menuPlayControls
            // 
            this.menuPlayControls.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPlayPause,
            this.menuPrevious,
            this.menuNext,
            this.menuRefresh});
            this.menuPlayControls.Name = "menuPlayControls";
            this.menuPlayControls.Size = new System.Drawing.Size(152, 22);
            this.menuPlayControls.Text = "播放控制";
            // 
            // menuPlayPause
            // 
            this.menuPlayPause.Name = "menuPlayPause";
            this.menuPlayPause.Size = new System.Drawing.Size(131, 22);
            this.menuPlayPause.Text = "播放/暂停";
            this.menuPlayPause.Click += new System.EventHandler(this.menuPlayPause_Click);
            // 
            // menuPrevious
            // 
            this.menuPrevious.Name = "menuPrevious";
            this.menuPrevious.Size = new System.Drawing.Size(131, 22);
            this.menuPrevious.Text = "上一首";
            this.menuPrevious.Click += new System.EventHandler(this.menuPrevious_Click);
            // 
            // menuNext
            // 
            this.menuNext.Name = "menuNext";
            this.menuNext.Size = new System.Drawing.Size(131, 22);
            this.menuNext.Text = "下一首";
            this.menuNext.Click += new System.EventHandler(this.menuNext_Click);
            // 
            // menuRefresh
            // 
            this.menuRefresh.Name = "menuRefresh";
            this.menuRefresh.Size = new System.Drawing.Size(131, 22);
            this.menuRefresh.Text = "刷新歌单";
            this.menuRefresh.Click += new System.EventHandler(this.menuRefresh_Click);
            // 
            // menuOptions
            // 
            this.menuOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTopMost,
            this.menuStartup});
            this.menuOptions.Name = "menuOptions";
            this.menuOptions.Size = new System.Drawing.Size(152, 22);
            this.menuOptions.Text = "选项";
            // 
            // menuTopMost
            // 
            this.menuTopMost.Checked = true;
            this.menuTopMost.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuTopMost.Name = "menuTopMost";
            this.menuTopMost.Size = new System.Drawing.Size(126, 22);
            this.menuTopMost.Text = "保持最前";
            this.menuTopMost.Click += new System.EventHandler(this.menuTopMost_Click);
            // 
            // menuStartup
            // 
            this.menuStartup.Name = "menuStartup";
            this.menuStartup.Size = new System.Drawing.Size(126, 22);
            this.menuStartup.Text = "开机启动";
            this.menuStartup.Click += new System.EventHandler(this.menuStartup_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.Size = new System.Drawing.Size(152, 22);
            this.menuExit.Text = "退出";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.rightClickMenu;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "Altevio 音乐汇聚";
            this.notifyIcon.Visible = true;
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            // 
            // FloatForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::CalraNia.Properties.Resources.logo_final_;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ClientSize = new System.Drawing.Size(60, 60);
            this.ContextMenuStrip = this.rightClickMenu;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FloatForm";
            this.ShowInTaskbar = false;
            this.Text = "Form1";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.Black;
            this.Load += new System.EventHandler(this.FloatForm_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FloatForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FloatForm_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FloatForm_MouseUp);
            this.rightClickMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// components owns the context menu and tray icon and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip rightClickMenu;
        private System.Windows.Forms.ToolStripMenuItem menuAbout;
        private System.Windows.Forms.ToolStripMenuItem menuHideShow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuExit;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ToolStripMenuItem menuWebsite;
        private System.Windows.Forms.ToolStripMenuItem menuOptions;
        private System.Windows.Forms.ToolStripMenuItem menuTopMost;
        private System.Windows.Forms.ToolStripMenuItem menuStartup;
        private System.Windows.Forms.ToolStripMenuItem menuPlayControls;
        private System.Windows.Forms.ToolStripMenuItem menuPlayPause;
        private System.Windows.Forms.ToolStripMenuItem menuPrevious;
        private System.Windows.Forms.ToolStripMenuItem menuNext;
        private System.Windows.Forms.ToolStripMenuItem menuRefresh;
        private System.Windows.Forms.ToolStripMenuItem menuCheckUpdate;
    }
}
