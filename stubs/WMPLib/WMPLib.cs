// Stands in for the Windows Media Player type library (WMPLib): the play states and the
// interfaces that DetailForm reaches through AxWindowsMediaPlayer.
namespace WMPLib {
    /// <summary>
    /// The type library's values.
    /// </summary>
    public enum WMPPlayState {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPaused = 2,
        wmppsPlaying = 3,
        wmppsBuffering = 6,
        wmppsReady = 10
    }

    public interface IWMPSettings {
        bool autoStart { get; set; }
    }

    public interface IWMPControls {
        void play();
        void pause();
        double currentPosition { get; }
    }

    public interface IWMPMedia {
        /// <summary>
        /// Length in seconds, 0 until the media's bytes are in.
        /// </summary>
        double duration { get; }
    }
}
