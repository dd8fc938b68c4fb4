/*
 * Usage-tracking events passed alongside a category to Track. No values are written, so each
 * member's value is its position from zero: Zip_Project_For_Collaboration is 0 and
 * Recording_Started is 32. Moving, removing or inserting a member shifts every later value, so any
 * change has to keep the same order on both sides. The types do not tie an event to a category, so
 * each caller chooses the pairing.
 */
namespace CamtasiaGeneration.Analytics
{
    /// <summary>
    /// Note: Any changes made to the <see cref="AnalyticsEventTypes"/> enum must also be intentionally copied over
    ///       into the unmanaged D&shy;3&shy;W&nbsp;interop's <code>tscRecStudioMetrics::FamilyId</code> enumeration.
    /// </summary>
    /// <remarks>
    ///       Additionally, any changes made to the <see cref="AnalyticsEventTypes"/> enum's valid values must also 
    ///         be intentionally copied over into the managed and unmanaged <code>EVENT_NAMES[]</code> string arrays.
    /// </remarks>
    public enum AnalyticsEventTypes
    {
        Zip_Project_For_Collaboration,
        Zip_Project,
        Export_Package,
        Export_Template,
        Export_Shortcuts,
        Export_Theme,
        Export_Asset,
        Export_Library,
        /// <summary>
        /// Shared_ members occupy values 8 through 30, ending with the catch-all
        /// Shared_Filetype_Other.
        /// </summary>
        Shared_Exported,
        Shared_Screencast,
        Shared_VideoReview,
        Shared_Knowmia,
        Shared_Panopto,
        Shared_GoogleDrive,
        Shared_YouTube,
        Shared_Local,
        Shared_WithSmartPlayer,
        Shared_SmartPlayerWithQuiz,
        Shared_SmartPlayerWithTOC,
        Shared_SmartPlayerWithSCORM,
        Shared_Duration,
        Shared_Dimension,
        Shared_FPS,
        Shared_Number_Media_on_Timeline,
        Shared_Filetype_MP4,
        Shared_Filetype_GIF,
        Shared_Filetype_AVI,
        Shared_Filetype_WMV,
        Shared_Filetype_MP3,
        Shared_Filetype_M4A,
        Shared_Filetype_Other,
        New_PPT_Recording,
        /// <summary>
        /// Recording_Started is separate from the fifteen source-mix events below, so one recording
        /// can be reported through both.
        /// </summary>
        Recording_Started,
        /// <summary>
        /// These fifteen members cover every non-empty mix of screen, camera, microphone and system
        /// audio: four singles, six pairs, four triples and one with all four. They are sequential
        /// values, not flags, and their order follows no subset pattern. A mix therefore cannot be
        /// built by OR-ing or by arithmetic. A caller must map the four SetCapture choices to one
        /// member by name; for example, screen plus microphone only maps to
        /// Recording_with_Screen_MicAudio, value 39.
        /// </summary>
        Recording_with_Screen_Only,
        Recording_with_Camera_Only,
        Recording_with_MicAudio_Only,
        Recording_with_SysAudio_Only,
        Recording_with_Screen_Camera_MicAudio,
        Recording_with_Screen_Camera,
        Recording_with_Screen_MicAudio,
        Recording_with_Screen_SysAudio,
        Recording_with_Screen_MicAudio_SysAudio,
        Recording_with_Screen_Camera_SysAudio,
        Recording_with_Screen_Camera_MicAudio_SysAudio,
        Recording_with_Camera_MicAudio,
        Recording_with_Camera_SysAudio,
        Recording_with_Camera_MicAudio_SysAudio,
        Recording_with_MicAudio_SysAudio,
        New_Project,
        Blank_New_Project,
        New_Project_From_Template,
        New_Theme,
        New_Preset,
        New_Template_Created,
        New_Library,
        Added_New_Library_Item,
        /// <summary>
        /// The Added_ block is broken by Performed_Split, Grouped_Media and
        /// Imported_From_Asset_Store, so a value range taken from the prefixes would misclassify
        /// those events.
        /// </summary>
        Added_Interaction,
        Added_Interactive_Hotspot,
        Added_Quiz,
        Added_Media_to_Timeline,
        Added_Image_to_Timeline,
        Added_Video_to_Timeline,
        Added_Audio_to_Timeline,
        Performed_Split,
        Added_Voice_Narration,
        Added_Audio_Effect,
        Added_Noise_Removal,
        Added_Pitch,
        Added_Audio_Compression,
        Added_Audio_Emphasize,
        Added_Fade_In,
        Added_Fade_Out,
        Added_Caption,
        Added_Audio_Clip_Speed,
        Added_Favorited_Item,
        Added_Library_Item_to_Timeline,
        Grouped_Media,
        Added_Transition,
        Imported_From_Asset_Store,
        Added_Annotation,
        Added_Callout,
        Added_Shape,
        Added_Spotlight_Annotation,
        Added_Line,
        Added_Sketch_Motion,
        Added_Blur,
        Added_Highlight,
        Added_Keyboard_Callout,
        Added_Behavior,
        Added_Effect,
        Added_Background_Removal,
        Added_Blur_Region,
        Added_Color_Adjustment,
        Added_Colorize,
        Added_Device_Frame,
        Added_Drop_Shadow,
        Added_Freeze_Region,
        Added_Glow,
        Added_Keystroke,
        Added_Mask,
        Added_Outline_Edges,
        Added_Cursor_Path,
        Added_Remove_Color,
        Added_Border,
        Added_Color_Tint,
        Added_Corner_Rounding,
        Added_Media_Matte,
        Added_Motion_Blur,
        Added_Color_LUT,
        Added_Blend_Mode,
        Added_Reflection,
        Added_Sepia,
        Added_Spotlight,
        Added_Window_Spotlight,
        Added_Clip_Speed,
        Added_Animation,
        Added_Custom,
        Added_Zoom_n_Pan,
        Added_No_Opacity,
        Added_Full_Opacity,
        Added_Tilt_Right,
        Added_Tilt_Left,
        Added_Scale_Up,
        Added_Scale_Down,
        Added_Scale_to_Fit,
        Added_Smart_Focus_At_Time,
        Added_Smart_Focus,
        Added_Cursor,
        Added_Left_Click,
        Added_Right_Click,
        Added_Pointer,
        Added_Cursor_Spotlight,
        Added_Cursor_Magnify,
        Added_Cursor_Highlight,
        Added_Cursor_Smoothing,
        Added_Placeholder,
        Added_Placeholder_Shortcut_Key,
        Imported_Template,
        Imported_Theme,
        Imported_Shortcuts,
        Imported_Library,
        Imported_Package,
        Imported_Media,
        Imported_PPT,
        Imported_TREC,
        Imported_Image,
        Imported_Video,
        Imported_Audio,
        /// <summary>
        /// These are one member per file extension, with separate members for spellings such as JPG
        /// and JPEG, MPG and MPEG, and HEIF and HEIC.
        /// </summary>
        Imported_Media_BMP,
        Imported_Media_GIF,
        Imported_Media_JPG,
        Imported_Media_JPEG,
        Imported_Media_PNG,
        Imported_Media_PDF,
        Imported_Media_WAV,
        Imported_Media_MP3,
        Imported_Media_WMA,
        Imported_Media_M4A,
        Imported_Media_TREC,
        Imported_Media_AVI,
        Imported_Media_MP4,
        Imported_Media_MPG,
        Imported_Media_MPEG,
        Imported_Media_MTS,
        Imported_Media_M2TS,
        Imported_Media_WMV,
        Imported_Media_MOV, 
        Imported_Media_HEIF,
        Imported_Media_HEIC,
        User_Logged_In,
        /// <summary>
        /// By name these fit the D3D11_Driver_Type and Preview_Renderer categories, but nothing in
        /// these types enforces that pairing.
        /// </summary>
        GPU_Driver_Hardware,
        GPU_Driver_Warp,
        Renderer_GDI,
        Renderer_OpenGL,
        User_Entered_Valid_Key,
        Home_Window_Session_Launched,
        Home_Window_Launched_At_Startup,
        Home_Window_Launched_From_Editor,
        Home_Window_Launched_From_Menu_Or_Shortcut,
        Home_Window_Switched_To_Learning_Tab,
        Home_Window_Switched_To_Help_Tab,
        Home_Window_Switched_To_Account_Tab,
        Home_Window_Home_Projects,
        Home_Window_New_Project_Via_Button,
        Home_Window_Open_Project_Via_Button,
        Home_Window_Open_Recent_Project,
        Home_Window_Open_Recent_Template,
        Home_Window_Flyout_Unfurled,
        Home_Window_New_Recording,
        Home_Window_Launched_Recorder,
        Home_Window_Launched_Audiate,
        Home_Window_Launched_Snagit,
        Home_Window_Account_Radiator_Hover,
        Editor_Launched_Recorder_From_Button,
        Editor_Launched_Recorder_From_MenuShortcut,
        /// <summary>
        /// Listed outside its Home_Window_ group; moving it up would change its value, 195, and the
        /// value of every member it passes.
        /// </summary>
        Home_Window_New_Project_From_Template,
        /// <summary>
        /// These match the RecorderFlyOut category by name only.
        /// </summary>
        Launched_Recorder_From_Recorder_Fly_Out,
        Launched_Audiate_From_Recorder_Fly_Out,
        Launched_Snagit_From_Recorder_Fly_Out,
        Recorder_Fly_Out_Expander_Unfurled,
        /// <summary>
        /// Must stay last; its value, 200, equals the number of real events above it.
        /// </summary>
        EVENT_NAMES_INTEGRITY_ANCHOR
    }
}
