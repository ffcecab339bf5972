namespace CalraNia
{
    partial class DetailForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailForm));
            this.stateLabel = new System.Windows.Forms.Label();
            this.albumPicBox = new System.Windows.Forms.PictureBox();
            this.nextButton = new System.Windows.Forms.Button();
            this.prevButton = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.songNameLabel = new System.Windows.Forms.Label();
            this.refreshButton = new System.Windows.Forms.Button();
            this.fadeInOutTimer = new System.Windows.Forms.Timer(this.components);
            this.wmp = new AxWMPLib.AxWindowsMediaPlayer();
            this.checkWmpStateTimer = new System.Windows.Forms.Timer(this.components);
            this.artistLabel = new System.Windows.Forms.Label();
            this.albumLabel = new System.Windows.Forms.Label();
            this.checkGetSongTimer = new System.Windows.Forms.Timer(this.components);
            this.onlineCountTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.albumPicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wmp)).BeginInit();
            this.SuspendLayout();
            // 
            // stateLabel
            // 
            this.stateLabel.BackColor = System.Drawing.Color.Transparent;
            this.stateLabel.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.stateLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.stateLabel.Location = new System.Drawing.Point(38, 26);
            this.stateLabel.Name = "stateLabel";
            this.stateLabel.Size = new System.Drawing.Size(124, 21);
            this.stateLabel.TabIndex = 7;
            this.stateLabel.Text = "准备就绪";
            this.stateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // albumPicBox
            // 
            this.albumPicBox.BackColor = System.Drawing.Color.Transparent;
            this.albumPicBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.albumPicBox.Image = global::CalraNia.Properties.Resources.logo1;
            this.albumPicBox.Location = new System.Drawing.Point(50, 111);
            this.albumPicBox.Name = "albumPicBox";
            this.albumPicBox.Size = new System.Drawing.Size(100, 100);
            this.albumPicBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.albumPicBox.TabIndex = 6;
            this.albumPicBox.TabStop = false;
            this.albumPicBox.Click += new System.EventHandler(this.albumPicBox_Click);
            // 
            // nextButton
            // 
            this.nextButton.BackColor = System.Drawing.Color.Transparent;
            this.nextButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("nextButton.BackgroundImage")));
            this.nextButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.nextButton.Enabled = false;
            this.nextButton.FlatAppearance.BorderSize = 0;
            this.nextButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.nextButton.Location = new System.Drawing.Point(156, 145);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(32, 32);
            this.nextButton.TabIndex = 5;
            this.nextButton.UseVisualStyleBackColor = false;
            // 
            // prevButton
            // 
            this.prevButton.BackColor = System.Drawing.Color.Transparent;
            this.prevButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("prevButton.BackgroundImage")));
            this.prevButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.prevButton.Enabled = false;
            this.prevButton.FlatAppearance.BorderSize = 0;
            this.prevButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.prevButton.Location = new System.Drawing.Point(12, 145);
            this.prevButton.Name = "prevButton";
            this.prevButton.Size = new System.Drawing.Size(32, 32);
            this.prevButton.TabIndex = 4;
            this.prevButton.UseVisualStyleBackColor = false;
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.SystemColors.Control;
            this.progressBar.Location = new System.Drawing.Point(12, 55);
            this.progressBar.Maximum = 1000;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(176, 2);
            this.progressBar.Step = 1;
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 8;
            // 
            // songNameLabel
            // 
            this.songNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.songNameLabel.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.songNameLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.songNameLabel.Location = new System.Drawing.Point(12, 74);
            this.songNameLabel.Name = "songNameLabel";
            this.songNameLabel.Size = new System.Drawing.Size(176, 23);
            this.songNameLabel.TabIndex = 9;
            this.songNameLabel.Text = "点击图标播放";
            this.songNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // refreshButton
            // 
            this.refreshButton.BackColor = System.Drawing.Color.Transparent;
            this.refreshButton.BackgroundImage = global::CalraNia.Properties.Resources.refreshButton;
            this.refreshButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.refreshButton.Enabled = false;
            this.refreshButton.FlatAppearance.BorderSize = 0;
            this.refreshButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.refreshButton.Location = new System.Drawing.Point(168, 26);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(21, 21);
            this.refreshButton.TabIndex = 10;
            this.refreshButton.UseVisualStyleBackColor = false;
            // 
            // fadeInOutTimer
            // 
            this.fadeInOutTimer.Enabled = true;
            this.fadeInOutTimer.Interval = 30;
            this.fadeInOutTimer.Tick += new System.EventHandler(this.fadeInOutTimer_Tick);
            // 
            // wmp
            // 
            this.wmp.Enabled = true;
            this.wmp.Location = new System.Drawing.Point(169, 259);
            this.wmp.Name = "wmp";
            this.wmp.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("wmp.OcxState")));
            this.wmp.Size = new System.Drawing.Size(20, 20);
            this.wmp.TabIndex = 11;
            this.wmp.Visible = false;
            // 
            // checkWmpStateTimer
            // 
            this.checkWmpStateTimer.Tick += new System.EventHandler(this.checkWmpStateTimer_Tick);
            // 
            // artistLabel
            // 
            this.artistLabel.BackColor = System.Drawing.Color.Transparent;
            this.artistLabel.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.artistLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.artistLabel.Location = new System.Drawing.Point(12, 220);
            this.artistLabel.Name = "artistLabel";
            this.artistLabel.Size = new System.Drawing.Size(176, 22);
            this.artistLabel.TabIndex = 12;
            this.artistLabel.Text = "从这里 听世界";
            this.artistLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // albumLabel
            // 
            this.albumLabel.BackColor = System.Drawing.Color.Transparent;
            this.albumLabel.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.albumLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.albumLabel.Location = new System.Drawing.Point(12, 239);
            this.albumLabel.Name = "albumLabel";
            this.albumLabel.Size = new System.Drawing.Size(176, 22);
            this.albumLabel.TabIndex = 13;
            this.albumLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // checkGetSongTimer
            // 
            this.checkGetSongTimer.Interval = 200;
            this.checkGetSongTimer.Tick += new System.EventHandler(this.checkGetSongTimer_Tick);
            // 
            // onlineCountTimer
            // 
            this.onlineCountTimer.Enabled = true;
            this.onlineCountTimer.Interval = 5000;
            this.onlineCountTimer.Tick += new System.EventHandler(this.onlineCountTimer_Tick);
            // 
            // DetailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::CalraNia.Properties.Resources.playingBg_final_;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ClientSize = new System.Drawing.Size(200, 280);
            this.Controls.Add(this.albumLabel);
            this.Controls.Add(this.artistLabel);
            this.Controls.Add(this.wmp);
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.songNameLabel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.stateLabel);
            this.Controls.Add(this.albumPicBox);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.prevButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DetailForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.Black;
            this.Load += new System.EventHandler(this.DetailForm_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DetailForm_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DetailForm_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.albumPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wmp)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label stateLabel;
        private System.Windows.Forms.PictureBox albumPicBox;
        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.Button prevButton;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label songNameLabel;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.Timer fadeInOutTimer;
        private AxWMPLib.AxWindowsMediaPlayer wmp;
        private System.Windows.Forms.Timer checkWmpStateTimer;
        private System.Windows.Forms.Label artistLabel;
        private System.Windows.Forms.Label albumLabel;
        private System.Windows.Forms.Timer checkGetSongTimer;
        private System.Windows.Forms.Timer onlineCountTimer;
    }
}
