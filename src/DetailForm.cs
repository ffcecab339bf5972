/*
 * Runs the detail panel of a small music player: it fetches a song list as JSON over HTTP, keeps
 * only the mp3 entries and plays them in order through the hidden Windows Media Player control.
 * Load starts background threads for the list and for a server key used by periodic online-count
 * requests. Clicking the album picture starts or pauses playback, and checkGetSongTimer waits for
 * the list before checkWmpStateTimer takes over to track buffering, progress and the end of each
 * song. songArray and currentSongIndex are shared by the UI thread and the worker threads that
 * load artwork and report plays. Reaching the end of the list refetches it and restarts at the
 * first entry, while a failed refetch resets the panel to its idle texts.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;

namespace CalraNia
{
    public partial class DetailForm : Form
    {
        private const string kDomain = "http://altevio.example/";
        private const string kMusicListAPI = "api?act=musiclist";
        /// <summary>
        /// The {0} placeholder is filled with the current song's hash field by playCount.
        /// </summary>
        private const string kPlayCountAPI = "api?act=play&key={0}";
        private const string kOnlineCountStep1API = "api?act=online&type=2";
        /// <summary>
        /// Second online-count step; {0} receives the key returned by the first step.
        /// </summary>
        private const string kOnlineCountStep2API = "api?act=online&type=2&key={0}";
        /// <summary>
        /// Milliseconds; used both as the HTTP timeout of every request and as the waiting budget
        /// in checkGetSongTimer_Tick.
        /// </summary>
        private const int kTimeOut = 30000;
        /// <summary>
        /// JSON field names read from each song entry and from the online-count reply.
        /// </summary>
        private const string kURLKey = "url";
        private const string kNameKey = "name";
        private const string kPicKey = "pic";
        private const string kAlbumKey = "album";
        private const string kArtistKey = "artist";
        private const string kTypeKey = "type";
        private const string kHashKey = "hash";
        private const string kKeyKey = "key";
        private const string kTimeKey = "time";
        /// <summary>
        /// Drives fadeInOutTimer_Tick. Load sets opening, and because the field is public, code
        /// outside this class can set closing to fade the form out.
        /// </summary>
        public enum FormState   //详情窗体状态
        {
            opening,
            showing,
            closing,
            hiding
        }
        private enum M4AHandleMode
        {
            jumpForward,
            jumpBackward
        }
        private enum ClientType
        {
            Web = 1,
            Windows = 2,
            Mac = 3,
            iOS = 4,
            Android = 5
        }
        /// <summary>
        /// Whether play was last requested; the album click uses it to choose between pausing and
        /// playing.
        /// </summary>
        private Boolean playing = false;
        private Boolean gotSongArray = false;
        private Boolean refreshSuccessful = false;
        /// <summary>
        /// Milliseconds spent waiting for the song list after a play click; any value above
        /// kTimeOut means the wait is over.
        /// </summary>
        private Int32 waitForSongArray = 0;
        /// <summary>
        /// Position in songArray of the song loaded into the player; worker threads read it when
        /// they run, so they pick whatever song is current at that moment.
        /// </summary>
        private Int32 currentSongIndex = 0;
        private String onlineCountKey = "";
        /// <summary>
        /// Milliseconds between online-count requests, taken from the server's time field; 0 when
        /// no key was obtained.
        /// </summary>
        private Int32 onlineCountInterval = 0;
        public FormState detailFormState;
        /// <summary>
        /// Holds only the mp3 entries; null until the first successful fetch, and null again after
        /// a failed refetch at the end of the list.
        /// </summary>
        private JArray songArray = null;
        /// <summary>
        /// Kept so that a still-running artwork download can be aborted when the song changes.
        /// </summary>
        private Thread getAlbumPicThread = null;
        private Thread getSongArrayThread = null;
        private Thread refreshSongArrayThread = null;

        public DetailForm()
        {
            InitializeComponent();
        }

        private void DetailForm_Load(object sender, EventArgs e)    //详情窗体初始化
        {
            // The form starts invisible; fadeInOutTimer, already enabled by the designer, raises
            // Opacity from here.
            this.Opacity = 0.0;
            detailFormState = FormState.opening;
            // With autoStart off, assigning wmp.URL only loads a song; every path that changes
            // songs calls play itself.
            wmp.settings.autoStart = false;
            // The list fetch starts at load, so it may already be finished by the first click on
            // the album picture.
            getSongArrayThread = new Thread(new ThreadStart(getSongArray));
            getSongArrayThread.IsBackground = true;
            getSongArrayThread.Start();
            Thread getOnlineCountKeyThread = new Thread(new ThreadStart(getOnlineCountKey));    //获取在线人数统计所需key
            getOnlineCountKeyThread.IsBackground = true;
            getOnlineCountKeyThread.Start();
        }

        private void fadeInOutTimer_Tick(object sender, EventArgs e)    //详情窗体淡入/淡出动画
        {
            // Each 30 ms tick moves Opacity by 0.20, so opening goes 0.2, 0.4, 0.6, 0.8, 1.0 in
            // five ticks before switching to showing; showing and hiding are resting states the
            // tick ignores.
            switch (detailFormState)
            {
                case FormState.opening:
                    if (Opacity < 1.0)
                    {
                        Opacity += 0.20;
                    }
                    else
                    {
                        detailFormState = FormState.showing;
                    }
                    break;
                case FormState.closing:
                    if (Opacity > 0.0)
                    {
                        Opacity -= 0.20;
                    }
                    else
                    {
                        detailFormState = FormState.hiding;
                        // The form is hidden only after the fade reaches 0, so it disappears
                        // without a jump.
                        this.Hide();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The buttons are created disabled and have no Click handlers, so hover and presses are
        /// found by testing the form's mouse position against each button's Bounds. Both are in the
        /// form's client coordinates, and a button shows its hover image only while the pointer is
        /// inside it.
        /// </summary>
        private void DetailForm_MouseMove(object sender, MouseEventArgs e)  //按钮Hover
        {
            //Next按钮
            if (nextButton.Bounds.Contains(e.Location))
            {
                nextButton.BackgroundImage = Properties.Resources.nextButtonHover;
            }
            else
            {
                nextButton.BackgroundImage = Properties.Resources.nextButton;
            }

            //Previous按钮
            if (prevButton.Bounds.Contains(e.Location))
            {
                prevButton.BackgroundImage = Properties.Resources.prevButtonHover;
            }
            else
            {
                prevButton.BackgroundImage = Properties.Resources.prevButton;
            }

            //Refresh按钮
            if (refreshButton.Bounds.Contains(e.Location))
            {
                refreshButton.BackgroundImage = Properties.Resources.refreshButtonHover;
            }
            else
            {
                refreshButton.BackgroundImage = Properties.Resources.refreshButton;
            }
        }

        /// <summary>
        /// Presses are taken on release; a release inside a button's bounds counts as a click even
        /// if the press began elsewhere.
        /// </summary>
        private void DetailForm_MouseUp(object sender, MouseEventArgs e)    //按下按钮
        {
            //Next按钮
            if (nextButton.Bounds.Contains(e.Location))
            {
                nextButton_Click();
            }

            //Previous按钮
            if (prevButton.Bounds.Contains(e.Location))
            {
                prevButton_Click();
            }

            //Refresh按钮
            if (refreshButton.Bounds.Contains(e.Location))
            {
                refreshButton_Click();
            }
        }

        /// <summary>
        /// Refresh runs on a background thread, so the network wait and the result message do not
        /// block the form.
        /// </summary>
        public void refreshButton_Click()    //按下“Refresh”按钮动作
        {
            Thread refreshSongArrayThread = new Thread(new ThreadStart(refreshSongArray));
            refreshSongArrayThread.IsBackground = true;
            refreshSongArrayThread.Start();
        }

        public void nextButton_Click()    //按下“Next”按钮动作
        {
            // An empty URL means nothing has been loaded yet, or the panel was reset after a
            // failed refetch; songArray may then be null, so the method returns before indexing
            // it.
            if (wmp.URL == "")  //若播放器没有待播放音频
            {
                return;
            }

            // On the last entry the list is fetched again on this same thread, and the result is
            // read from refreshSuccessful right after the call returns.
            if (currentSongIndex == songArray.Count - 1)   //若已到达播放列表底
            {
                getSongArray();
                if (refreshSuccessful)
                {
                    // Example: with 12 songs, index 11 plus a successful fetch goes back to index
                    // 0 of the new list.
                    currentSongIndex = 0;
                    setCurrentSongInfo();
                    wmp.Ctlcontrols.play();
                    playing = true;
                }
                else
                {
                    // A failed refetch returns the panel to its state before the first play (no
                    // list, empty URL, logo image, default texts), and the state timer stops so no
                    // further end-of-song handling runs.
                    playing = false;
                    gotSongArray = false;
                    songArray = null;
                    currentSongIndex = 0;
                    albumPicBox.Image = Properties.Resources.logo1;
                    ((FloatForm)Owner).setNotifyIconText("Altevio 音乐汇聚");
                    progressBar.Value = 0;
                    wmp.URL = "";
                    stateLabel.Text = "无法连接";
                    songNameLabel.Text = "点击图标播放";
                    artistLabel.Text = "从这里 听世界";
                    albumLabel.Text = "";
                    MessageBox.Show("无法连接，请检查您的网络连接。", "连接失败");
                    checkWmpStateTimer.Enabled = false;
                }
            }
            else  //若还未播到播放列表底
            {
                currentSongIndex += 1;
                setCurrentSongInfo();
                wmp.Ctlcontrols.play();
                playing = true;
            }
        }

        public void prevButton_Click()    //按下“Prev”按钮动作
        {
            if (wmp.URL == "")  //若播放器没有待播放音频
            {
                return;
            }

            // Going backwards does not wrap around; at index 0 only a message is shown.
            if (currentSongIndex == 0)  //若已到达播放列表顶
            {
                MessageBox.Show("已经是第一首歌了。");
            }
            else   //若还未播到播放列表顶
            {
                currentSongIndex -= 1;
                setCurrentSongInfo();
                stateLabel.Text = "正在缓冲";
                wmp.Ctlcontrols.play();
                playing = true;
            }
        }

        public void albumPicBox_Click(Object sender, EventArgs e)   //按下图片区域动作
        {
            // The click toggles playback: it pauses when playing, resumes a loaded song, or, when
            // nothing is loaded, fetches the list if needed and lets checkGetSongTimer start
            // playback once the list arrives.
            if (playing)   //若音频未暂停
            {
                stateLabel.Text = "播放暂停";
                wmp.Ctlcontrols.pause();
                playing = false;
            }
            else    //若音频暂停
            {
                if (wmp.URL == "")  //若播放器没有待播放音频
                {
                    stateLabel.Text = "正在连接";
                    // A new fetch starts only when the earlier thread has finished without
                    // producing a list, so this click does not start a second fetch while one is
                    // still running.
                    if (!getSongArrayThread.IsAlive && (songArray == null))
                    {
                        getSongArrayThread = new Thread(new ThreadStart(getSongArray));
                        getSongArrayThread.IsBackground = true;
                        getSongArrayThread.Start();
                    }
                    // Restarts the wait budget; each tick of checkGetSongTimer adds its 200 ms
                    // interval.
                    waitForSongArray = 0;
                    checkGetSongTimer.Enabled = true;
                }
                else   //若播放器有待播放音频
                {
                    stateLabel.Text = "正在缓冲";
                    wmp.Ctlcontrols.play();
                    playing = true;
                }
            }
        }

        private void checkGetSongTimer_Tick(object sender, EventArgs e)   //检查歌曲是否已获取
        {
            // Trace: ticks of 200 ms add up to exactly 30000 after 150 ticks. That tick reports
            // the timeout and moves the counter to 30001, and the next tick, now past kTimeOut,
            // turns the timer off, so the message is shown once.
            if (waitForSongArray <= kTimeOut)   //若无超时
            {
                if (songArray != null)   //若已获取歌曲数组
                {
                    // The list has arrived: the song at currentSongIndex is loaded and monitoring
                    // passes to checkWmpStateTimer.
                    setCurrentSongInfo();
                    wmp.Ctlcontrols.play();
                    playing = true;
                    stateLabel.Text = "正在缓冲";
                    checkWmpStateTimer.Enabled = true;
                    checkGetSongTimer.Enabled = false;
                }
                else    //若未获取歌曲数组
                {
                    // The fetch thread ended with no list, so its request failed; pushing the
                    // counter past kTimeOut ends the wait at the next tick. The != kTimeOut test
                    // leaves the exact-timeout case to the branch below, which shows the same
                    // message.
                    if ((!(getSongArrayThread.IsAlive)) && (waitForSongArray != kTimeOut))   //若请求数组线程已结束
                    {
                        waitForSongArray = (kTimeOut + 1);
                        stateLabel.Text = "无法连接";
                        MessageBox.Show("无法连接，请检查您的网络设置。", "连接失败");
                    }
                    else
                    {
                        if (waitForSongArray == kTimeOut)   //若等待时间已达到请求歌曲数组超时值，则触发超时
                        {
                            waitForSongArray++;
                            stateLabel.Text = "无法连接";
                            MessageBox.Show("无法连接，请检查您的网络设置。", "连接失败");
                        }
                        else    //若等待时间未达到请求歌曲数组超时值，则继续计时
                        {
                            waitForSongArray += checkGetSongTimer.Interval;
                        }
                    }
                }
            }
            else   //若超时
            {
                checkGetSongTimer.Enabled = false;
            }
        }

        private void getSongArray() //获取服务器歌曲数组
        {
            HttpWebResponse musicListResp = null;
            try
            {
                // Every step, from building the request to the cast to JArray, is inside the try,
                // so any failure leaves refreshSuccessful false.
                Uri url = new Uri(kDomain + kMusicListAPI);
                HttpWebRequest musicListReq = WebRequest.Create(url) as HttpWebRequest;
                musicListReq.KeepAlive = false;
                musicListReq.Timeout = kTimeOut;
                musicListReq.Method = "GET";

                musicListResp = musicListReq.GetResponse() as HttpWebResponse;
                Stream stream = musicListResp.GetResponseStream();
                StreamReader reader = new StreamReader(stream, Encoding.UTF8);
                String respString = reader.ReadToEnd();
                JArray songs = (JArray)JsonConvert.DeserializeObject(respString);

                JArray mp3Songs = new JArray();
                foreach (JToken song in songs)
                {
                    // Entries whose type field is not exactly "mp3" are dropped, so every index
                    // used elsewhere refers to the filtered list.
                    if ((String)song[kTypeKey] == "mp3")
                    {
                        mp3Songs.Add(song);
                    }
                }

                // The mp3 entries replace the previous list, and refreshSuccessful tells
                // synchronous callers whether this attempt succeeded. On failure, songArray and
                // gotSongArray keep their earlier values.
                songArray = mp3Songs;
                gotSongArray = true;
                refreshSuccessful = true;

                musicListReq.Abort();
                musicListReq = null;
                musicListResp.Close();
                musicListResp = null;
            }
            catch
            {
                // A reply that is no JSON array, or a read that fails midway, still releases the
                // response.
                if (musicListResp != null)
                {
                    musicListResp.Close();
                }
                refreshSuccessful = false;
            }
        }

        /// <summary>
        /// Runs on the refresh thread. The index goes back to the start of the new list while the
        /// loaded song keeps playing, and the next advance reads from the new list.
        /// </summary>
        private void refreshSongArray() //刷新服务器歌曲数组
        {
            getSongArray();
            if (refreshSuccessful)
            {
                currentSongIndex = 0;
                MessageBox.Show("刷新成功！下一首将开始播放新歌单。", "刷新成功");
            }
            else
            {
                MessageBox.Show("刷新失败！请检查您的网络设置。", "刷新失败");
            }
        }

        private void setCurrentSongInfo()    //加载当前歌曲信息
        {
            // Clears the progress bar; checkWmpStateTimer_Tick refills it as the new song plays.
            progressBar.Value = 0;
            // The entry's url field is appended to kDomain; with autoStart off this loads the song
            // without playing it.
            wmp.URL = kDomain + (String)songArray[currentSongIndex][kURLKey];
            songNameLabel.Text = (String)songArray[currentSongIndex][kNameKey];
            artistLabel.Text = (String)songArray[currentSongIndex][kArtistKey];
            albumLabel.Text = (String)songArray[currentSongIndex][kAlbumKey];
            setNotifyIcon();
            // Play counting and artwork loading each get a new background thread; both read
            // currentSongIndex when they run rather than a copied value.
            Thread playCountThread = new Thread(new ThreadStart(playCount));
            playCountThread.IsBackground = true;
            playCountThread.Start();
            // A still-running artwork download for an earlier song is aborted so its picture
            // cannot replace the new song's; the logo shows until the new picture arrives.
            if ((getAlbumPicThread != null) && (getAlbumPicThread.IsAlive))
            {
                getAlbumPicThread.Abort();
            }
            albumPicBox.Image = Properties.Resources.logo1;
            getAlbumPicThread = new Thread(new ThreadStart(setAlbumPic));
            getAlbumPicThread.IsBackground = true;
            getAlbumPicThread.Start();
        }

        private void setAlbumPic()  //加载当前歌曲专辑图片
        {
            try
            {
                // The pic field is appended to kDomain. Any failure, such as a timeout or data
                // that is not an image, is swallowed and leaves the logo in place.
                Uri url = new Uri(kDomain + songArray[currentSongIndex][kPicKey]);
                HttpWebRequest albumPicReq = WebRequest.Create(url) as HttpWebRequest;
                albumPicReq.KeepAlive = false;
                albumPicReq.Timeout = kTimeOut;
                albumPicReq.Method = "GET";

                HttpWebResponse albumPicResp = albumPicReq.GetResponse() as HttpWebResponse;
                Stream stream = albumPicResp.GetResponseStream();
                // The image keeps reading its stream, so it gets a copy that outlives the response.
                MemoryStream albumPicStream = new MemoryStream();
                stream.CopyTo(albumPicStream);
                albumPicStream.Position = 0;
                Image albumPic = Image.FromStream(albumPicStream);
                // The picture box is set on its own thread.
                albumPicBox.Invoke(new Action(() => albumPicBox.Image = albumPic));

                albumPicReq.Abort();
                albumPicReq = null;
                albumPicResp.Close();
                albumPicResp = null;
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// No interval is set in the designer, so the timer ticks at its default 100 ms;
        /// checkGetSongTimer_Tick enables it once the first song is loaded.
        /// </summary>
        private void checkWmpStateTimer_Tick(object sender, EventArgs e)   //检查播放器状态
        {
            if (wmp.playState == WMPLib.WMPPlayState.wmppsBuffering)   //播放器正在缓冲
            {
                stateLabel.Text = "正在缓冲";
            }
            if (wmp.playState == WMPLib.WMPPlayState.wmppsPlaying)     //播放器正在播放
            {
                stateLabel.Text = "正在播放";
                if (wmp.currentMedia.duration > 0)  //播放器已获取缓冲媒体时长
                {
                    // The position as a share of the duration, scaled to the bar's 0 to 1000
                    // range: 90 s into a 180 s song gives 500.
                    double progressTemp = wmp.Ctlcontrols.currentPosition / wmp.currentMedia.duration * 1000;
                    // Values above the bar's Maximum are skipped, for instance when the position
                    // runs slightly past the reported duration; ProgressBar throws for a Value
                    // above Maximum.
                    if ((int)progressTemp <= progressBar.Maximum)
                    {
                        progressBar.Value = (int)progressTemp;
                    }
                }
            }
            // A stopped state is taken to mean the song has ended, and playback advances the same
            // way nextButton_Click does, including the refetch at the last entry.
            if (wmp.playState == WMPLib.WMPPlayState.wmppsStopped)  //播放器播放已停止
            {
                if (currentSongIndex == songArray.Count - 1)   //若已到达播放列表底
                {
                    getSongArray();
                    if (refreshSuccessful)
                    {
                        currentSongIndex = 0;
                        setCurrentSongInfo();
                        wmp.Ctlcontrols.play();
                        playing = true;
                    }
                    else
                    {
                        playing = false;
                        gotSongArray = false;
                        songArray = null;
                        currentSongIndex = 0;
                        albumPicBox.Image = Properties.Resources.logo1;
                        ((FloatForm)Owner).setNotifyIconText("Altevio 音乐汇聚");
                        progressBar.Value = 0;
                        wmp.URL = "";
                        stateLabel.Text = "无法连接";
                        songNameLabel.Text = "点击图标播放";
                        artistLabel.Text = "从这里 听世界";
                        albumLabel.Text = "";
                        MessageBox.Show("无法连接，请检查您的网络连接。", "连接失败");
                        checkWmpStateTimer.Enabled = false;
                    }
                }
                else  //若还未播到播放列表底
                {
                    currentSongIndex += 1;
                    setCurrentSongInfo();
                    wmp.Ctlcontrols.play();
                    playing = true;
                }
            }
        }

        private void setNotifyIcon()    //设置图标提示信息
        {
            String notifyString;

            // The fixed prefix is 5 characters long.
            notifyString = "当前歌曲：" + (String)songArray[currentSongIndex][kNameKey];
            // An empty artist adds nothing; otherwise the artist follows as " - artist".
            String artistString = (String)songArray[currentSongIndex][kArtistKey] == "" ? "" : (" - " + (String)songArray[currentSongIndex][kArtistKey]);
            // Each step keeps the final text under 64 characters: first the name is cut at its
            // first opening bracket of any of the four kinds, then the artist suffix is dropped,
            // and as a last resort the text is cut to 60 characters plus "..." for 63. Example: a
            // 70-character name with no bracket makes 75 characters, loses the artist and ends as
            // 60 + 3.
            if (notifyString.Length >= 64)  //"当前歌曲："+歌曲名超过64个字符时
            {
                char[] charArray = { '(', '（', '[', '【' }; //对歌曲名进行裁切
                String[] cutStringArray = notifyString.Split(charArray);
                notifyString = cutStringArray[0];
            }
            if ((notifyString + artistString).Length >= 64)   //"当前歌曲："+歌曲名+艺人名超过64个字符时
            {
                artistString = "";  //裁切艺人字段
                if ((notifyString + artistString).Length >= 64)    //"当前歌曲："+歌曲名超过64个字符时
                {
                    notifyString = notifyString.Substring(0, 60);   //直接裁切歌曲名
                    notifyString = notifyString.Insert(60, "...");
                }
            }
            ((FloatForm)Owner).setNotifyIconText(notifyString + artistString);
        }

        /// <summary>
        /// A GET carrying the current song's hash; the response body is not read and failures are
        /// ignored.
        /// </summary>
        private void playCount() //当前歌曲播放数统计
        {
            try
            {
                Uri url = new Uri(kDomain + String.Format(kPlayCountAPI, songArray[currentSongIndex][kHashKey]));
                HttpWebRequest playCountReq = WebRequest.Create(url) as HttpWebRequest;
                playCountReq.KeepAlive = false;
                playCountReq.Timeout = kTimeOut;
                playCountReq.Method = "GET";
                playCountReq.GetResponse();
                playCountReq.Abort();
                playCountReq = null;
            }
            catch
            {
                
            }
        }

        private void getOnlineCountKey() //获取在线人数统计所需key
        {
            try
            {
                Uri url = new Uri(kDomain + kOnlineCountStep1API);
                HttpWebRequest onlineCountReq = WebRequest.Create(url) as HttpWebRequest;
                onlineCountReq.KeepAlive = false;
                onlineCountReq.Timeout = kTimeOut;
                onlineCountReq.Method = "GET";

                HttpWebResponse onlineCountResp = onlineCountReq.GetResponse() as HttpWebResponse;
                Stream stream = onlineCountResp.GetResponseStream();
                StreamReader reader = new StreamReader(stream, Encoding.UTF8);
                String respString = reader.ReadToEnd();
                // The reply is a JSON object whose time field is in seconds and whose key field is
                // sent back later: a time of 60 becomes a 60000 ms interval.
                JObject onlineCountDic = (JObject)JsonConvert.DeserializeObject(respString);
                onlineCountInterval = ((int)onlineCountDic[kTimeKey]) * 1000;
                onlineCountKey = (String)onlineCountDic[kKeyKey];

                onlineCountReq.Abort();
                onlineCountReq = null;
                onlineCountResp.Close();
                onlineCountResp = null;
            }
            catch
            {
                // An empty key on failure makes onlineCountTimer_Tick skip its request.
                onlineCountKey = "";
                onlineCountInterval = 0;
            }
        }

        private void onlineCount()    //使用key统计在线人数 
        {
            try
            {
                Uri url = new Uri(kDomain + String.Format(kOnlineCountStep2API, onlineCountKey));
                HttpWebRequest onlineCountReq = WebRequest.Create(url) as HttpWebRequest;
                onlineCountReq.KeepAlive = false;
                onlineCountReq.Timeout = kTimeOut;
                onlineCountReq.Method = "GET";
                onlineCountReq.GetResponse();
                onlineCountReq.Abort();
                onlineCountReq = null;
            }
            catch
            {
                
            }
        }

        private void onlineCountTimer_Tick(object sender, EventArgs e)    //检查onlineCountKey是否有效
        {
            // The timer starts at 5000 ms while the key may still be loading. The first tick that
            // finds a key switches to the server's interval, and each tick then sends one request
            // inside the tick on the UI thread.
            if (onlineCountKey != "")
            {
                onlineCountTimer.Interval = onlineCountInterval;
                onlineCount();
            }
        }
    }
}
