/// <summary>
/// Defines public string constants, each equal to its own identifier, grouped by blank lines into
/// related sets. The class holds no state and no methods, so it works only as a named home for
/// these literals.
/// </summary>
public class WebSettings {
    /// <summary>
    /// Because these are const, each value is compiled into every assembly that references it.
    /// Changing a value therefore takes effect only after those callers are rebuilt.
    /// </summary>
    public const string bug_report_link                 = "bug_report_link";
    public const string signup_button_text              = "signup_button_text";

    public const string kickstarter_url         = "kickstarter_url";
    public const string greenlight_url          = "greenlight_url";

    public const string community_url           = "community_url";
    /// <summary>
    /// The suffixed variants are separate keys with their own values. Nothing here ties them to
    /// community_url or picks between them.
    /// </summary>
    public const string community_url_gog       = "community_url_gog";
    public const string community_url_steam     = "community_url_steam";
    public const string discord_url             = "discord_url";


    public const string demo_box_title          = "demo_box_title";
    public const string demo_box_message        = "demo_box_message";

    public const string social_box_title        = "social_box_title";
    public const string social_box_message      = "social_box_message";

    public const string rating_box_title        = "rating_box_title";
    public const string rating_box_message      = "rating_box_message";

    public const string greenlight_box_title    = "greenlight_box_title";
    public const string greenlight_box_message  = "greenlight_box_message";

    public const string ks_box_title            = "ks_box_title";
    public const string ks_box_message          = "ks_box_message";

    public const string buy_url                 = "buy_url";
    public const string buy_box_title           = "buy_box_title";
    public const string buy_box_message         = "buy_box_message";
    public const string buy_button_message      = "buy_button_message";

    public const string version_latest          = "version_latest";
    public const string version_header          = "version_header";
    public const string version_message         = "version_message";

    public const string motd_header             = "motd_header";
    public const string motd_message            = "motd_message";
    public const string motd_enabled            = "motd_enabled";

    public const string fow_start_explored      = "fow_start_explored";
	
    public const string convention_box_title    = "convention_box_title";
    public const string convention_box_message  = "convention_box_message";

    /// <summary>
    /// Keep each value identical to its identifier, like the others. Callers using the name then
    /// see the same text as the literal.
    /// </summary>
    public const string itch_offer_url = "itch_offer_url";
}
