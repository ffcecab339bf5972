/*
 * Drives DetailForm together with FloatForm against a local music service, covering play and pause
 * from the album picture, next and previous through the catalog with the wrap to the start,
 * refresh, the online key and its reports, failures when nothing answers, the shortening of the
 * tray text and the hover images of the panel buttons. Most tests open a Service, often with a
 * catalog that catalog() builds from the shipped data/catalog.json, so entries keep their real
 * fields while their order and names change. Results are read from label texts, the tray icon's
 * text, message texts and the service's log, which the stub server writes as method, target and
 * status, or as play and online counts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AxWMPLib;
using Newtonsoft.Json.Linq;
using WMPLib;
using Xunit;

namespace CalraNia.Tests {
    public class DetailFormTests {
        /// <summary>
        /// Hash of the 晨光 entry; the stub server logs that song's play count as "plays of
        /// &lt;hash&gt;: &lt;n&gt;".
        /// </summary>
        const string dawnHash = "98323af42b2fd287e2ca888ecd1545af";

        static string text(DetailForm detailForm, string label) {
            return Ui.Get<Label>(detailForm, label).Text;
        }

        static string trayText(FloatForm floatForm) {
            return Ui.Get<NotifyIcon>(floatForm, "notifyIcon").Text;
        }

        static void clickAlbumPicture(DetailForm detailForm) {
            Ui.Call(Ui.Get<PictureBox>(detailForm, "albumPicBox"), "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// Releases the left button over one of the panel's buttons, which the form hit-tests.
        /// </summary>
        static void clickPanelButton(DetailForm detailForm, string button) {
            // Aims at the button's centre, so a button with Bounds (200, 10, 30, 20) gets a
            // release at (215, 20); Bounds is relative to the parent, so this matches form
            // coordinates only while the button sits directly on the form.
            Rectangle bounds = Ui.Get<Button>(detailForm, button).Bounds;
            Ui.Mouse(detailForm, "MouseUp", bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
        }

        static void playFirstSong(DetailForm detailForm) {
            clickAlbumPicture(detailForm);
            // 正在播放 is the playing state; waiting for it keeps later clicks from racing the first
            // load.
            Ui.WaitFor(() => text(detailForm, "stateLabel") == "正在播放");
        }

        /// <summary>
        /// The shipped catalog's entries of those names, in that order.
        /// </summary>
        static string catalog(params string[] names) {
            // Every name must be in the shipped file, or First throws InvalidOperationException.
            JArray shipped = JArray.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "catalog.json")));
            // The result follows the order of the names, so catalog("河流", "晨光") lists 河流 first
            // whatever the order in the file.
            return new JArray(names.Select(name => shipped.First(song => (string)song["name"] == name))).ToString();
        }

        static int count(string log, string part) {
            // Escaping makes part literal, so a '?' or '.' in a logged URL matches only itself;
            // matches do not overlap.
            return Regex.Matches(log, Regex.Escape(part)).Count;
        }

        [Fact]
        public void AClickOnTheAlbumPicturePlaysTheFirstSongAndTheNextClickPausesIt() {
            using (Service service = new Service()) {
                using (Bitmap cover = new Bitmap(3, 3)) {
                    // A cover 3 pixels wide lets the wait below tell the song's own picture from
                    // any default image.
                    cover.Save(Path.Combine(service.Folder, "media", "dawn.png"), ImageFormat.Png);
                }
                Ui.Run((floatForm, detailForm) => {
                    // Collects each new label text once, so the assertion checks the whole
                    // sequence of states (connecting, buffering, playing) and not just the last
                    // one.
                    List<string> states = new List<string>();
                    clickAlbumPicture(detailForm);
                    Ui.WaitFor(() => {
                        string state = text(detailForm, "stateLabel");
                        if (states.LastOrDefault() != state) {
                            states.Add(state);
                        }
                        // A progress value above 0 shows that the position is moving, not only
                        // that the label reads playing.
                        return state == "正在播放" && Ui.Get<ProgressBar>(detailForm, "progressBar").Value > 0;
                    });
                    Assert.Equal(new[] { "正在连接", "正在缓冲", "正在播放" }, states);
                    Assert.Equal("晨光", text(detailForm, "songNameLabel"));
                    Assert.Equal("示例乐队", text(detailForm, "artistLabel"));
                    Assert.Equal("样例专辑", text(detailForm, "albumLabel"));
                    Assert.Equal("当前歌曲：晨光 - 示例乐队", trayText(floatForm));
                    Ui.WaitFor(() => Ui.Get<PictureBox>(detailForm, "albumPicBox").Image.Width == 3);
                    // The play count may be logged after the label changes, so the test waits for
                    // it.
                    Ui.WaitFor(() => service.Log.Contains("plays of " + dawnHash + ": 1"));

                    // A second click while playing pauses, and both the label and the player's own
                    // state must say so.
                    clickAlbumPicture(detailForm);
                    Assert.Equal("播放暂停", text(detailForm, "stateLabel"));
                    Assert.Equal(WMPPlayState.wmppsPaused, Ui.Get<AxWindowsMediaPlayer>(detailForm, "wmp").playState);
                });
            }
        }

        [Fact]
        public void NextAndPreviousWalkTheMp3EntriesAndNextWrapsAfterFetchingTheListAgain() {
            // The shipped catalog's second entry is not an mp3.
            using (Service service = new Service()) {
                Ui.Run((floatForm, detailForm) => {
                    // At the first song, previous does not move; it shows a message, answered with
                    // OK, and 晨光 stays.
                    playFirstSong(detailForm);
                    Assert.Equal("已经是第一首歌了。", Ui.Answer(DialogResult.OK, () => clickPanelButton(detailForm, "prevButton")));
                    Assert.Equal("晨光", text(detailForm, "songNameLabel"));

                    // The walk runs 晨光, 河流, 港湾, back to 河流, then 港湾 again, with the panel buttons
                    // and the tray items taking the same steps.
                    clickPanelButton(detailForm, "nextButton");
                    Assert.Equal("河流", text(detailForm, "songNameLabel"));
                    Ui.Click(floatForm, "menuNext");
                    Assert.Equal("港湾", text(detailForm, "songNameLabel"));
                    Ui.Click(floatForm, "menuPrevious");
                    Assert.Equal("河流", text(detailForm, "songNameLabel"));
                    Ui.Click(floatForm, "menuNext");

                    // Counting list requests just before stepping past the last entry shows that
                    // the wrap to 晨光 fetches the list exactly once more.
                    int lists = count(service.Log, "act=musiclist");
                    Ui.Click(floatForm, "menuNext");
                    Assert.Equal("晨光", text(detailForm, "songNameLabel"));
                    Assert.Equal(lists + 1, count(service.Log, "act=musiclist"));
                    Ui.WaitFor(() => text(detailForm, "stateLabel") == "正在播放");
                });
            }
        }

        [Fact]
        public void TheEndOfASongStartsTheNextAndTheLastWrapsToTheFirst() {
            // With only two songs, the end of 河流 is the end of the list, so the waits cover both
            // the move to the next song and the wrap.
            using (Service service = new Service(catalog: catalog("晨光", "河流"))) {
                Ui.Run((floatForm, detailForm) => {
                    playFirstSong(detailForm);
                    Ui.WaitFor(() => text(detailForm, "songNameLabel") == "河流");
                    Ui.WaitFor(() => text(detailForm, "songNameLabel") == "晨光");
                    // Two successful list requests: one for the first song and one for the wrap.
                    Assert.Equal(2, count(service.Log, "act=musiclist 200"));
                    // A count of 2 shows that 晨光 was reported again when it restarted.
                    Ui.WaitFor(() => service.Log.Contains("plays of " + dawnHash + ": 2"));
                });
            }
        }

        [Fact]
        public void RefreshSaysSoAndTheNextSongComesFromTheNewListOrSaysItFailed() {
            using (Service service = new Service()) {
                Ui.Run((floatForm, detailForm) => {
                    playFirstSong(detailForm);
                    // Replaces the served catalog mid-play with the two songs reversed, 河流 then
                    // 晨光.
                    File.WriteAllText(Path.Combine(service.Folder, "catalog.json"), catalog("河流", "晨光"));
                    Assert.Equal("刷新成功！下一首将开始播放新歌单。", Ui.Answer(DialogResult.OK, () => clickPanelButton(detailForm, "refreshButton")));
                    Ui.Click(floatForm, "menuNext");
                    // 晨光 is the new list's second entry, the place after the song that was first
                    // in the old list, rather than the new list's first entry.
                    Assert.Equal("晨光", text(detailForm, "songNameLabel"));

                    // From here requests get no answer, so the refresh through the tray menu must
                    // report failure.
                    Service.NothingAnswers();
                    Assert.Equal("刷新失败！请检查您的网络设置。", Ui.Answer(DialogResult.OK, () => Ui.Click(floatForm, "menuRefresh")));
                });
            }
        }

        [Fact]
        public void TheOnlineKeyIsFetchedAtLoadAndReportedAfterFiveSecondsThenEachPeriod() {
            // A period of 1 second keeps both reports within the waits below.
            using (Service service = new Service(period: 1)) {
                Ui.Run((floatForm, detailForm) => {
                    // The key request carries act=online and type=2 with no key, and it must
                    // succeed soon after load.
                    Ui.WaitFor(() => service.Log.Contains("act=online&type=2 200"), 2);
                    // No online count is logged yet, because the first report is due only after
                    // five seconds.
                    Assert.DoesNotContain("online: ", service.Log);
                    // Two lines of "online: 1" mean the first report and one more a period later;
                    // the stub counts a client as online while its last report is under two
                    // periods old, so with one client each report logs 1.
                    Ui.WaitFor(() => count(service.Log, "online: 1") == 2, 8);
                    // The stub answers a report with an unknown key with Not Found, so the absence
                    // of any 404 means each report used the key it handed out.
                    Assert.DoesNotContain("404", service.Log);
                });
            }
        }

        [Fact]
        public void WithNothingAnsweringAClickOnTheAlbumPictureCannotConnect() {
            // Set before the forms run, so the very first connection attempt fails.
            Service.NothingAnswers();
            Ui.Run((floatForm, detailForm) => {
                Assert.Equal("无法连接，请检查您的网络设置。", Ui.Answer(DialogResult.OK, () => clickAlbumPicture(detailForm)));
                // The state and song labels fall back to the failure state and the click-to-play
                // prompt.
                Assert.Equal("无法连接", text(detailForm, "stateLabel"));
                Assert.Equal("点击图标播放", text(detailForm, "songNameLabel"));
            });
        }

        [Fact]
        public void AFailedFetchAtTheLastSongReturnsToClickToPlay() {
            using (new Service(catalog: catalog("晨光", "河流"))) {
                Ui.Run((floatForm, detailForm) => {
                    playFirstSong(detailForm);
                    // Moves to 河流, the last song, so the next click has to fetch the list again
                    // and meets the silent service.
                    clickPanelButton(detailForm, "nextButton");
                    Service.NothingAnswers();
                    // This message ends in 网络连接, unlike the 网络设置 of the album-picture failure.
                    Assert.Equal("无法连接，请检查您的网络连接。", Ui.Answer(DialogResult.OK, () => clickPanelButton(detailForm, "nextButton")));
                    // Everything returns to the start: default labels and tray text, an empty
                    // player URL and the state timer stopped.
                    Assert.Equal("无法连接", text(detailForm, "stateLabel"));
                    Assert.Equal("点击图标播放", text(detailForm, "songNameLabel"));
                    Assert.Equal("从这里 听世界", text(detailForm, "artistLabel"));
                    Assert.Equal("", text(detailForm, "albumLabel"));
                    Assert.Equal("Altevio 音乐汇聚", trayText(floatForm));
                    Assert.Equal("", Ui.Get<AxWindowsMediaPlayer>(detailForm, "wmp").URL);
                    Assert.False(Ui.Get<Timer>(detailForm, "checkWmpStateTimer").Enabled);

                    // Once the service answers again, play starts from the first song.
                    using (new Service(catalog: catalog("晨光", "河流"))) {
                        playFirstSong(detailForm);
                        Assert.Equal("晨光", text(detailForm, "songNameLabel"));
                    }
                });
            }
        }

        [Fact]
        public void TheTrayTextCutsAtTheFirstBracketThenDropsTheArtistThenCutsTo60() {
            // Each pair is a name and an artist, and the tray text starts with 当前歌曲： (5
            // characters). An empty artist adds no " - ". The 长 name is cut at the full-width
            // bracket to 30 characters and keeps its artist. For 河, 5 + 50 + 3 + 10 = 68 is over
            // 60, so the artist is dropped and the text stays at 55. For 港, 5 + 70 = 75 is still
            // over, so the name is cut to 55 and "..." follows, 63 characters in all.
            string[][] songs = {
                new[] { "晨光", "" },
                new[] { new string('长', 30) + "（现场版）" + new string('长', 30), "示例乐队" },
                new[] { new string('河', 50), new string('人', 10) },
                new[] { new string('港', 70), "示例乐队" }
            };
            // Each entry is a copy of the 晨光 entry with only its name and artist changed, so every
            // song stays playable.
            JObject dawn = JArray.Parse(catalog("晨光")).Value<JObject>(0);
            string list = new JArray(songs.Select(song => {
                JObject entry = (JObject)dawn.DeepClone();
                entry["name"] = song[0];
                entry["artist"] = song[1];
                return entry;
            })).ToString();
            using (new Service(catalog: list)) {
                Ui.Run((floatForm, detailForm) => {
                    playFirstSong(detailForm);
                    Assert.Equal("当前歌曲：晨光", trayText(floatForm));
                    Ui.Click(floatForm, "menuNext");
                    Assert.Equal("当前歌曲：" + new string('长', 30) + " - 示例乐队", trayText(floatForm));
                    Ui.Click(floatForm, "menuNext");
                    Assert.Equal("当前歌曲：" + new string('河', 50), trayText(floatForm));
                    Ui.Click(floatForm, "menuNext");
                    Assert.Equal("当前歌曲：" + new string('港', 55) + "...", trayText(floatForm));
                });
            }
        }

        [Fact]
        public void OverAPanelButtonItsHoverImageShowsAndOffItThePlainOne() {
            Ui.Run((floatForm, detailForm) => {
                foreach (string name in new[] { "nextButton", "prevButton", "refreshButton" }) {
                    Button button = Ui.Get<Button>(detailForm, name);
                    Ui.Mouse(detailForm, "MouseMove", button.Left + 1, button.Top + 1);
                    // Comparing one pixel holds only if each button's hover image and plain image
                    // differ at (0, 0).
                    Assert.Equal(pixel(Properties.Resources.ResourceManager.GetObject(name + "Hover")), pixel(button.BackgroundImage));
                    // (0, 0) has to be off every button for the plain image to come back.
                    Ui.Mouse(detailForm, "MouseMove", 0, 0);
                    Assert.Equal(pixel(Properties.Resources.ResourceManager.GetObject(name)), pixel(button.BackgroundImage));
                }
            });
        }

        static Color pixel(object image) {
            // Throws InvalidCastException if a resource is not a Bitmap.
            return ((Bitmap)image).GetPixel(0, 0);
        }
    }
}
