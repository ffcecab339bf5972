// Stands in for the Windows Media Player ActiveX control (AxWMPLib), which needs COM. It fetches
// the media, reads its length and keeps its position with real time, but outputs no sound.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using NLayer;
using WMPLib;

namespace AxWMPLib {
    public class AxWindowsMediaPlayer : Control, ISupportInitialize, IWMPSettings, IWMPControls, IWMPMedia {
        readonly object sync = new object();
        readonly Stopwatch playingTime = new Stopwatch();
        string url = "";
        WMPPlayState state = WMPPlayState.wmppsUndefined;
        double duration;
        double heldPosition;
        // Counts URL loads, so a fetch that ends after the URL changed is dropped.
        int loads;
        int fetchedLoad = -1;

        public AxHost.State OcxState { get; set; }
        public IWMPSettings settings { get { return this; } }
        public IWMPControls Ctlcontrols { get { return this; } }
        public IWMPMedia currentMedia { get { return this; } }
        public bool autoStart { get; set; } = true;

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// Loads the media at position 0; it plays at once only when autoStart is set.
        /// </summary>
        public string URL {
            get { return url; }
            set {
                lock (sync) {
                    url = value ?? "";
                    loads++;
                    duration = 0;
                    heldPosition = 0;
                    playingTime.Reset();
                    state = url == "" ? WMPPlayState.wmppsUndefined : WMPPlayState.wmppsReady;
                }
                if (autoStart && url != "") {
                    Ctlcontrols.play();
                }
            }
        }

        /// <summary>
        /// Playing turns to stopped once the position reaches the end of the media.
        /// </summary>
        public WMPPlayState playState {
            get {
                lock (sync) {
                    if (state == WMPPlayState.wmppsPlaying && Position >= duration) {
                        state = WMPPlayState.wmppsStopped;
                        heldPosition = 0;
                        playingTime.Reset();
                    }
                    return state;
                }
            }
        }

        double Position {
            get { return Math.Min(heldPosition + playingTime.Elapsed.TotalSeconds, duration); }
        }

        double IWMPControls.currentPosition {
            get { lock (sync) { return Position; } }
        }

        double IWMPMedia.duration {
            get { lock (sync) { return duration; } }
        }

        void IWMPControls.play() {
            string source;
            int load;
            lock (sync) {
                if (url == "" || state == WMPPlayState.wmppsPlaying) {
                    return;
                }
                if (duration > 0) {
                    state = WMPPlayState.wmppsPlaying;
                    playingTime.Start();
                    return;
                }
                state = WMPPlayState.wmppsBuffering;
                if (fetchedLoad == loads) {
                    return;
                }
                fetchedLoad = load = loads;
                source = url;
            }
            Thread fetchThread = new Thread(() => fetch(source, load));
            fetchThread.IsBackground = true;
            fetchThread.Start();
        }

        void IWMPControls.pause() {
            lock (sync) {
                if (state == WMPPlayState.wmppsPlaying || state == WMPPlayState.wmppsBuffering) {
                    heldPosition = Position;
                    playingTime.Reset();
                    state = WMPPlayState.wmppsPaused;
                }
            }
        }

        /// <summary>
        /// Buffers the whole media through WebRequest, so a proxy setting applies, and reads its
        /// length from the MP3 frames.
        /// </summary>
        void fetch(string source, int load) {
            double length = 0;
            try {
                MemoryStream media = new MemoryStream();
                using (WebResponse response = WebRequest.Create(source).GetResponse()) {
                    response.GetResponseStream().CopyTo(media);
                }
                media.Position = 0;
                using (MpegFile mpeg = new MpegFile(media)) {
                    length = mpeg.Duration.TotalSeconds;
                }
            } catch (Exception) {
                // Media that cannot be fetched or read stays unloaded.
            }
            lock (sync) {
                if (load != loads) {
                    return;
                }
                if (length <= 0) {
                    // A later play() tries the fetch again.
                    fetchedLoad = -1;
                    state = WMPPlayState.wmppsReady;
                    return;
                }
                duration = length;
                if (state == WMPPlayState.wmppsBuffering) {
                    state = WMPPlayState.wmppsPlaying;
                    playingTime.Start();
                }
            }
        }
    }
}
