/*
 * Enumerations giving integer codes for player and play-button states, visual sizes, disabled
 * reasons, player buttons and modifier keys, artwork formats, playlist, track, video, rating and
 * window kinds, repeat modes, print kinds and search fields. No type refers to another; each is a
 * plain int-backed enum whose members count up from 0 unless given a value, so a member's position
 * fixes its number and reordering or inserting members changes the integers that callers pass or
 * store.
 */
namespace iTunesLib
{
    public enum __MIDL___MIDL_itf_iTunesCOMInterface_0001_0071_0001
    {
        /// <summary>
        /// Implicit values: Stopped 0, Playing 1, FastForward 2, Rewind 3.
        /// </summary>
        ITPlayerStateStopped,
        ITPlayerStatePlaying,
        ITPlayerStateFastForward,
        ITPlayerStateRewind
    };

    public enum __MIDL___MIDL_itf_iTunesCOMInterface_0001_0071_0002
    {
        ITVisualSizeSmall,
        ITVisualSizeMedium,
        ITVisualSizeLarge
    };

    public enum __MIDL___MIDL_itf_iTunesCOMInterface_0001_0071_0003
    {
        /// <summary>
        /// Each later member is the previous one plus 1, giving Other 0, Dialog 1, Quitting 2, the
        /// same as implicit numbering.
        /// </summary>
        ITCOMDisabledReasonOther = 0,
        ITCOMDisabledReasonDialog = ( ITCOMDisabledReasonOther + 1 ) ,
        ITCOMDisabledReasonQuitting = ( ITCOMDisabledReasonDialog + 1 ) 
    };

    public enum __MIDL___MIDL_itf_iTunesCOMInterface_0001_0071_0004
    {
        /// <summary>
        /// Counts up by one: PlayDisabled 0, PlayEnabled 1, PauseEnabled 2, PauseDisabled 3,
        /// StopEnabled 4, StopDisabled 5.
        /// </summary>
        ITPlayButtonStatePlayDisabled = 0,
        ITPlayButtonStatePlayEnabled = ( ITPlayButtonStatePlayDisabled + 1 ) ,
        ITPlayButtonStatePauseEnabled = ( ITPlayButtonStatePlayEnabled + 1 ) ,
        ITPlayButtonStatePauseDisabled = ( ITPlayButtonStatePauseEnabled + 1 ) ,
        ITPlayButtonStateStopEnabled = ( ITPlayButtonStatePauseDisabled + 1 ) ,
        ITPlayButtonStateStopDisabled = ( ITPlayButtonStateStopEnabled + 1 ) 
    };

    public enum __MIDL___MIDL_itf_iTunesCOMInterface_0001_0071_0005
    {
        ITPlayerButtonPrevious = 0,
        ITPlayerButtonPlay = ( ITPlayerButtonPrevious + 1 ) ,
        ITPlayerButtonNext = ( ITPlayerButtonPlay + 1 ) 
    };

    public enum __MIDL___MIDL_itf_iTunesCOMInterface_0001_0071_0006
    {
        /// <summary>
        /// Each key is a distinct bit, so keys combine with bitwise OR, for example Shift with Alt
        /// is 0x5. None is 0, so test one key with a mask such as (value &amp; 0x1) != 0 rather
        /// than by equality. Without a Flags attribute, ToString on a combined value prints the
        /// number.
        /// </summary>
        ITPlayerButtonModifierKeyNone = 0,
        ITPlayerButtonModifierKeyShift = 0x1,
        ITPlayerButtonModifierKeyControl = 0x2,
        ITPlayerButtonModifierKeyAlt = 0x4,
        ITPlayerButtonModifierKeyCapsLock = 0x8
    };

    public enum __MIDL___MIDL_itf_iTunesCOMInterface_0001_0078_0001
    {
        /// <summary>
        /// Unknown is 0, the default of an unset field of this type, then JPEG 1, PNG 2, BMP 3.
        /// </summary>
        ITArtworkFormatUnknown = 0,
        ITArtworkFormatJPEG = ( ITArtworkFormatUnknown + 1 ) ,
        ITArtworkFormatPNG = ( ITArtworkFormatJPEG + 1 ) ,
        ITArtworkFormatBMP = ( ITArtworkFormatPNG + 1 ) 
    };

    public enum __MIDL___MIDL_itf_iTunesCOMInterface_0001_0084_0001
    {
        /// <summary>
        /// Unknown 0 is the default; RadioTuner ends the count at 5.
        /// </summary>
        ITPlaylistKindUnknown = 0,
        ITPlaylistKindLibrary = ( ITPlaylistKindUnknown + 1 ) ,
        ITPlaylistKindUser = ( ITPlaylistKindLibrary + 1 ) ,
        ITPlaylistKindCD = ( ITPlaylistKindUser + 1 ) ,
        ITPlaylistKindDevice = ( ITPlaylistKindCD + 1 ) ,
        ITPlaylistKindRadioTuner = ( ITPlaylistKindDevice + 1 ) 
    };

    public enum __MIDL___MIDL_itf_iTunesCOMInterface_0001_0084_0002
    {
        ITPlaylistRepeatModeOff,
        ITPlaylistRepeatModeOne,
        ITPlaylistRepeatModeAll
    };

    public enum __MIDL___MIDL_itf_iTunesCOMInterface_0001_0084_0003
    {
        ITPlaylistPrintKindPlaylist,
        ITPlaylistPrintKindAlbumlist,
        ITPlaylistPrintKindInsert
    };

    public enum ITPlaylistSearchField
    {
        /// <summary>
        /// Implicit values run from All 0 to SongNames 5, so default(ITPlaylistSearchField) is All.
        /// </summary>
        ITPlaylistSearchFieldAll,
        ITPlaylistSearchFieldVisible,
        ITPlaylistSearchFieldArtists,
        ITPlaylistSearchFieldAlbums,
        ITPlaylistSearchFieldComposers,
        ITPlaylistSearchFieldSongNames
    };

    public enum __MIDL___MIDL_itf_iTunesCOMInterface_0001_0092_0001
    {
        /// <summary>
        /// Unknown 0 through SharedLibrary 5, each one more than the last.
        /// </summary>
        ITTrackKindUnknown = 0,
        ITTrackKindFile = ( ITTrackKindUnknown + 1 ) ,
        ITTrackKindCD = ( ITTrackKindFile + 1 ) ,
        ITTrackKindURL = ( ITTrackKindCD + 1 ) ,
        ITTrackKindDevice = ( ITTrackKindURL + 1 ) ,
        ITTrackKindSharedLibrary = ( ITTrackKindDevice + 1 ) 
    };

    public enum __MIDL___MIDL_itf_iTunesCOMInterface_0001_0092_0002
    {
        /// <summary>
        /// None is 0, so a default value of this type means no video kind.
        /// </summary>
        ITVideoKindNone = 0,
        ITVideoKindMovie = ( ITVideoKindNone + 1 ) ,
        ITVideoKindMusicVideo = ( ITVideoKindMovie + 1 ) ,
        ITVideoKindTVShow = ( ITVideoKindMusicVideo + 1 ) 
    };

    public enum __MIDL___MIDL_itf_iTunesCOMInterface_0001_0092_0003
    {
        ITRatingKindUser = 0,
        ITRatingKindComputed = ( ITRatingKindUser + 1 ) 
    };

    public enum __MIDL___MIDL_itf_iTunesCOMInterface_0001_0098_0001
    {
        /// <summary>
        /// Unknown 0 through NowPlaying 5.
        /// </summary>
        ITWindowKindUnknown = 0,
        ITWindowKindBrowser = ( ITWindowKindUnknown + 1 ) ,
        ITWindowKindPlaylist = ( ITWindowKindBrowser + 1 ) ,
        ITWindowKindEQ = ( ITWindowKindPlaylist + 1 ) ,
        ITWindowKindArtwork = ( ITWindowKindEQ + 1 ) ,
        ITWindowKindNowPlaying = ( ITWindowKindArtwork + 1 ) 
    };
}
