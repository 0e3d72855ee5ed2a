/*
 * Holds in-memory UI string tables for several languages and serves them through one shared
 * instance, so views can look up text by key and be told when the language changes. SetLanguage
 * selects a table, falling back to English for an unknown code, and raises change notifications
 * for the indexer and for the right-to-left flag. Every lookup goes through Get, which tries the
 * current table, then the English table, then returns the key itself. A missing translation
 * therefore shows English text, and a missing key shows its own name. The selected language code
 * is the only state that changes after startup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GamingLauncher.Services;

/// <summary>
/// Each instance keeps its own language code, so a separately constructed instance is not affected
/// by SetLanguage calls made on Instance, and its listeners are not notified by them. Implementing
/// INotifyPropertyChanged is what lets bindings to the indexer and to IsRtl refresh after a
/// language switch without rebuilding the views.
/// </summary>
public sealed class Localizer : INotifyPropertyChanged
{
    /// <summary>
    /// Created eagerly by a static initializer that runs before Strings is assigned, because static
    /// field initializers run in textual order. The constructor must therefore not touch Strings,
    /// or it would see null. Get and SetLanguage run only after type initialization has finished,
    /// so by then they always find the tables in place.
    /// </summary>
    public static Localizer Instance { get; } = new Localizer();

    /// <summary>
    /// Raised only by SetLanguage, twice per call: once with "Item[]" and once with "IsRtl". It is
    /// raised even when the new code equals the current one, so re-selecting the same language
    /// still makes listeners refresh.
    /// </summary>
    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// Current language code. It starts as "en" and afterwards only ever holds codes that are keys
    /// of Strings, which is what lets Get index Strings[_lang] directly without risking a
    /// missing-key exception.
    /// </summary>
    private string _lang = "en";

    /// <summary>
    /// Indexer form of Get, so a binding can name a key directly instead of calling a method. Bound
    /// values refresh on the "Item[]" notification, which binding engines such as WPF data binding
    /// treat as every indexer value having changed at once.
    /// </summary>
    public string this[string key] => Get(key);

    /// <summary>
    /// True for exactly two codes, "fa" and "ar", compared case-sensitively. Because _lang only
    /// holds Strings keys, any other table, including one added later, reports left-to-right unless
    /// its code is also listed in this pattern.
    /// </summary>
    public bool IsRtl => _lang is "fa" or "ar";

    /// <summary>
    /// Switches the active table and then notifies listeners. lang must not be null, since
    /// Dictionary.ContainsKey throws ArgumentNullException for a null key before any state is
    /// changed.
    /// </summary>
    public void SetLanguage(string lang)
    {
        // Codes must match a table key exactly. For example, "de" selects German, while "DE",
        // "de-DE" or "it" all fall back to "en", because the dictionary uses the default
        // case-sensitive string comparer and has no regional variants.
        _lang = Strings.ContainsKey(lang) ? lang : "en";
        // The "Item[]" name signals that every indexer value may have changed. All bound keys then
        // re-read in the new language from a single event, rather than needing one event per key.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item[]"));
        // Sent separately because IsRtl is an ordinary property that the "Item[]" event does not
        // cover. Switching from "fa" to "ar" still raises it, even though the value stays true.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsRtl)));
    }

    /// <summary>
    /// Returns the best available text for key and never throws for an unknown key. With "de"
    /// active, "range_week" gives "Letzte Woche", "choose_bat" (absent from the German table) gives
    /// the English "Choose .bat", and "foo" comes back as "foo". A null key throws, because
    /// TryGetValue rejects null. Values such as "duration" are returned as raw composite format
    /// templates: formatting hours 2 and minutes 5 with the English one yields "2h 05m", since
    /// {1:00} pads minutes to two digits.
    /// </summary>
    public string Get(string key)
    {
        // Strings[_lang] cannot fail here, since _lang is always a key of Strings. TryGetValue
        // then looks the key up once, instead of checking for it and indexing it in two separate
        // steps.
        if (Strings[_lang].TryGetValue(key, out var v)) return v;
        // Reached when the current table lacks the key, so a key present only in English still
        // shows English text. When "en" itself is active, this repeats the same lookup and finds
        // nothing new.
        if (Strings["en"].TryGetValue(key, out v)) return v;
        // Last resort: the key is shown as-is. An unknown or misspelled key therefore becomes
        // visible on screen, rather than raising an exception or rendering as blank text.
        return key;
    }

    /// <summary>
    /// Outer keys are the language codes SetLanguage accepts, and inner keys are the lookup keys
    /// passed to Get. Entries use indexer initializers, so a key repeated within one table silently
    /// keeps its last value instead of throwing as Add would. The "filter_" entries use the
    /// file-dialog "description|pattern" form, and only the description before each pipe is
    /// translated. The field is private and read only by Get and SetLanguage, so the tables do not
    /// change after type initialization.
    /// </summary>
    private static readonly Dictionary<string, Dictionary<string, string>> Strings = new()
    {
        ["en"] = new()
        {
            ["reopen_after_game"] = "Open the launcher again when a game closes",
            ["settings"] = "Settings",
            ["language"] = "Language",
            ["theme"] = "Theme",
            ["accent_color"] = "Accent color",
            ["custom"] = "Custom",
            ["reset_color"] = "Reset color",
            ["apply"] = "Apply",
            ["hex_hint"] = "Type a hex color such as #FF0000, then press Apply.",
            ["lang_note"] = "Persian and Arabic switch the layout to right-to-left.",
            ["theme_dark"] = "Dark",
            ["theme_midnight"] = "Midnight",
            ["theme_graphite"] = "Graphite",
            ["theme_light"] = "Light",
            ["tab_home"] = "Home",
            ["tab_stats"] = "Stats",
            ["tab_settings"] = "Settings",
            ["add_game"] = "+ Add game",
            ["play"] = "Play",
            ["stop"] = "Stop",
            ["choose_file"] = "Choose file",
            ["reset"] = "Reset",
            ["empty_library"] = "No game yet. Press “+ Add game”.",
            ["info_last"] = "Last played: ",
            ["info_total"] = "Total playtime: ",
            ["info_month"] = "Last 30 days: ",
            ["info_playing"] = "Playing: ",
            ["playing"] = "Playing",
            ["edit_game"] = "Edit game",
            ["never"] = "Never",
            ["duration"] = "{0}h {1:00}m",
            ["err_not_found"] = "The game file was not found:",
            ["err_start"] = "The game could not be started:",

            ["range_week"] = "Last week",
            ["range_month"] = "Last month",
            ["range_year"] = "This year",
            ["total_playtime"] = "Total playtime",
            ["no_playtime"] = "No playtime in this range",
            ["stats_bars"] = "Play time",
            ["stats_top3_title"] = "Top 3 games share",
            ["stats_top3"] = "Top 3 games",
            ["stats_share_title"] = "Top 3 vs all games",
            ["stats_others"] = "Other games",
            ["stats_new"] = "New games (last 30 days)",
            ["stats_all"] = "Most played (all time)",
            ["stats_no_new"] = "No new games in the last 30 days",

            ["add_game_title"] = "Add a game",
            ["choose_exe"] = "Choose game executable",
            ["choose_bat"] = "Choose .bat",
            ["filter_bat"] = "Batch files (*.bat)|*.bat",
            ["field_bat"] = "Batch file (.bat)",
            ["filter_exe"] = "Programs (*.exe)|*.exe",
            ["choose_image"] = "Choose image",
            ["filter_images"] = "Images (*.png;*.jpg;*.jpeg;*.webp;*.bmp)|*.png;*.jpg;*.jpeg;*.webp;*.bmp",
            ["field_cover"] = "Game cover",
            ["field_background"] = "Background",
            ["optional"] = "optional",
            ["field_name"] = "Game name",
            ["field_publisher"] = "Publisher",
            ["field_exe"] = "Game file (.exe / .bat)",
            ["field_logo"] = "Publisher logo",
            ["ph_name"] = "e.g. Red Dead Redemption 2",
            ["ph_publisher"] = "e.g. Rockstar Games",
            ["logo_label"] = "Logo",
            ["blur_background"] = "Blur background",
            ["hint_background"] = "If no background is chosen, the game cover is used behind the screen.",
            ["run_as_admin"] = "Run as administrator",
            ["hint_exe"] = "The launcher stores the full path to this file.",
            ["hint_logo"] = "Shown under the game name, next to the logo.",
            ["delete_game"] = "Delete game",
            ["close"] = "Close",
            ["save"] = "Save",
            ["yes"] = "Yes",
            ["no"] = "No",
            ["confirm_delete"] = "Are you sure you want to delete this game?",
        },

        ["fa"] = new()
        {
            ["reopen_after_game"] = "بعد از بسته شدن بازی، لانچر دوباره باز شود",
            ["settings"] = "تنظیمات",
            ["language"] = "زبان",
            ["theme"] = "تم",
            ["accent_color"] = "رنگ لانچر",
            ["custom"] = "سفارشی",
            ["reset_color"] = "بازنشانی رنگ",
            ["apply"] = "اعمال",
            ["hex_hint"] = "یک رنگ هگزادسیمال مانند #FF0000 وارد کنید و سپس «اعمال» را بزنید.",
            ["lang_note"] = "فارسی و عربی چیدمان را راست‌به‌چپ می‌کنند.",
            ["theme_dark"] = "تیره",
            ["theme_midnight"] = "نیمه‌شب",
            ["theme_graphite"] = "گرافیت",
            ["theme_light"] = "روشن",
            ["tab_home"] = "خانه",
            ["tab_stats"] = "آمار",
            ["tab_settings"] = "تنظیمات",
            ["add_game"] = "+ افزودن بازی",
            ["play"] = "بازی",
            ["stop"] = "توقف",
            ["choose_file"] = "انتخاب فایل",
            ["reset"] = "بازنشانی",
            ["empty_library"] = "هنوز بازی‌ای اضافه نشده. روی «+ افزودن بازی» بزنید.",
            ["info_last"] = "آخرین بازی: ",
            ["info_total"] = "کل زمان بازی: ",
            ["info_month"] = "30 روز اخیر: ",
            ["info_playing"] = "در حال بازی: ",
            ["playing"] = "در حال بازی",
            ["edit_game"] = "ویرایش بازی",
            ["never"] = "هرگز",
            ["duration"] = "{0} ساعت و {1:00} دقیقه",
            ["err_not_found"] = "فایل بازی پیدا نشد:",
            ["err_start"] = "بازی اجرا نشد:",

            ["range_week"] = "هفته اخیر",
            ["range_month"] = "ماه اخیر",
            ["range_year"] = "امسال",
            ["total_playtime"] = "کل زمان بازی",
            ["no_playtime"] = "در این بازه زمانی بازی ثبت نشده است",
            ["stats_bars"] = "ساعت بازی",
            ["stats_top3_title"] = "سهم ۳ بازی پرکار",
            ["stats_top3"] = "۳ بازی پرکار",
            ["stats_share_title"] = "۳ بازی پرکار از کل بازی‌ها",
            ["stats_others"] = "سایر بازی‌ها",
            ["stats_new"] = "بازی‌های جدید (۳۰ روز اخیر)",
            ["stats_all"] = "همیشه پرکارترین‌ها",
            ["stats_no_new"] = "در ۳۰ روز اخیر بازی جدیدی نصب نشده",

            ["add_game_title"] = "افزودن بازی",
            ["choose_exe"] = "انتخاب فایل اجرایی بازی",
            ["choose_bat"] = "انتخاب bat",
            ["filter_bat"] = "فایل‌های دسته‌ای (*.bat)|*.bat",
            ["field_bat"] = "فایل bat",
            ["filter_exe"] = "برنامه‌ها (*.exe)|*.exe",
            ["choose_image"] = "انتخاب تصویر",
            ["filter_images"] = "تصاویر (*.png;*.jpg;*.jpeg;*.webp;*.bmp)|*.png;*.jpg;*.jpeg;*.webp;*.bmp",
            ["field_cover"] = "کاور بازی",
            ["field_background"] = "پس‌زمینه",
            ["optional"] = "اختیاری",
            ["field_name"] = "نام بازی",
            ["field_publisher"] = "ناشر",
            ["field_exe"] = "فایل بازی (.exe / .bat)",
            ["field_logo"] = "لوگوی ناشر",
            ["ph_name"] = "مثلاً Red Dead Redemption 2",
            ["ph_publisher"] = "مثلاً Rockstar Games",
            ["logo_label"] = "لوگو",
            ["blur_background"] = "محو کردن پس‌زمینه",
            ["hint_background"] = "اگر پس‌زمینه‌ای انتخاب نشود، کاور بازی پشت صفحه نمایش داده می‌شود.",
            ["run_as_admin"] = "اجرا با دسترسی مدیر",
            ["hint_exe"] = "لانچر مسیر کامل این فایل را ذخیره می‌کند.",
            ["hint_logo"] = "زیر نام بازی و کنار لوگو نمایش داده می‌شود.",
            ["delete_game"] = "حذف بازی",
            ["close"] = "بستن",
            ["save"] = "ذخیره",
            ["yes"] = "بله",
            ["no"] = "خیر",
            ["confirm_delete"] = "آیا مطمئن هستید که می‌خواهید این بازی را حذف کنید؟",
        },

        ["ar"] = new()
        {
            ["reopen_after_game"] = "إعادة فتح المشغّل عند إغلاق اللعبة",
            ["settings"] = "الإعدادات",
            ["language"] = "اللغة",
            ["theme"] = "السمة",
            ["accent_color"] = "لون التمييز",
            ["custom"] = "مخصص",
            ["reset_color"] = "إعادة تعيين اللون",
            ["apply"] = "تطبيق",
            ["hex_hint"] = "اكتب لونًا سداسيًا مثل #FF0000 ثم اضغط تطبيق.",
            ["lang_note"] = "العربية والفارسية تُعرضان من اليمين إلى اليسار.",
            ["theme_dark"] = "داكن",
            ["theme_midnight"] = "منتصف الليل",
            ["theme_graphite"] = "جرافيت",
            ["theme_light"] = "فاتح",
            ["tab_home"] = "الرئيسية",
            ["tab_stats"] = "الإحصائيات",
            ["tab_settings"] = "الإعدادات",
            ["add_game"] = "+ إضافة لعبة",
            ["play"] = "تشغيل",
            ["stop"] = "إيقاف",
            ["choose_file"] = "اختيار ملف",
            ["reset"] = "إعادة تعيين",
            ["empty_library"] = "لا توجد ألعاب بعد. اضغط «+ إضافة لعبة».",
            ["info_last"] = "آخر لعب: ",
            ["info_total"] = "إجمالي وقت اللعب: ",
            ["info_month"] = "آخر 30 يومًا: ",
            ["info_playing"] = "قيد التشغيل: ",
            ["playing"] = "قيد التشغيل",
            ["edit_game"] = "تعديل اللعبة",
            ["never"] = "أبدًا",
            ["duration"] = "{0} س {1:00} د",
            ["err_not_found"] = "لم يتم العثور على ملف اللعبة:",
            ["err_start"] = "تعذّر تشغيل اللعبة:",

            ["range_week"] = "الأسبوع الماضي",
            ["range_month"] = "الشهر الماضي",
            ["range_year"] = "هذه السنة",
            ["total_playtime"] = "إجمالي وقت اللعب",
            ["no_playtime"] = "لا يوجد وقت لعب في هذه الفترة",

            ["add_game_title"] = "إضافة لعبة",
            ["choose_exe"] = "اختيار ملف تشغيل اللعبة",
            ["filter_exe"] = "البرامج (*.exe)|*.exe",
            ["choose_image"] = "اختيار صورة",
            ["filter_images"] = "الصور (*.png;*.jpg;*.jpeg;*.webp;*.bmp)|*.png;*.jpg;*.jpeg;*.webp;*.bmp",
            ["field_cover"] = "غلاف اللعبة",
            ["field_background"] = "الخلفية",
            ["optional"] = "اختياري",
            ["field_name"] = "اسم اللعبة",
            ["field_publisher"] = "الناشر",
            ["field_exe"] = "ملف اللعبة (.exe)",
            ["field_logo"] = "شعار الناشر",
            ["ph_name"] = "مثال: Red Dead Redemption 2",
            ["ph_publisher"] = "مثال: Rockstar Games",
            ["logo_label"] = "الشعار",
            ["blur_background"] = "تمويه الخلفية",
            ["hint_background"] = "إذا لم تُختر خلفية، يُستخدم غلاف اللعبة خلف الشاشة.",
            ["run_as_admin"] = "التشغيل كمسؤول",
            ["hint_exe"] = "يحفظ المشغّل المسار الكامل لهذا الملف.",
            ["hint_logo"] = "يظهر أسفل اسم اللعبة بجانب الشعار.",
            ["delete_game"] = "حذف اللعبة",
            ["close"] = "إغلاق",
            ["save"] = "حفظ",
            ["yes"] = "نعم",
            ["no"] = "لا",
            ["confirm_delete"] = "هل أنت متأكد من حذف هذه اللعبة؟",
        },

        ["fr"] = new()
        {
            ["reopen_after_game"] = "Rouvrir le lanceur à la fermeture d'un jeu",
            ["settings"] = "Paramètres",
            ["language"] = "Langue",
            ["theme"] = "Thème",
            ["accent_color"] = "Couleur d'accent",
            ["custom"] = "Personnalisé",
            ["reset_color"] = "Réinitialiser la couleur",
            ["apply"] = "Appliquer",
            ["hex_hint"] = "Saisissez une couleur hexa comme #FF0000, puis appuyez sur Appliquer.",
            ["lang_note"] = "Le persan et l'arabe passent en écriture de droite à gauche.",
            ["theme_dark"] = "Sombre",
            ["theme_midnight"] = "Minuit",
            ["theme_graphite"] = "Graphite",
            ["theme_light"] = "Clair",
            ["tab_home"] = "Accueil",
            ["tab_stats"] = "Statistiques",
            ["tab_settings"] = "Paramètres",
            ["add_game"] = "+ Ajouter un jeu",
            ["play"] = "Jouer",
            ["stop"] = "Arrêter",
            ["choose_file"] = "Choisir un fichier",
            ["reset"] = "Réinitialiser",
            ["empty_library"] = "Aucun jeu pour l'instant. Appuyez sur « + Ajouter un jeu ».",
            ["info_last"] = "Dernier jeu : ",
            ["info_total"] = "Temps de jeu total : ",
            ["info_month"] = "30 derniers jours : ",
            ["info_playing"] = "En cours : ",
            ["playing"] = "En cours",
            ["edit_game"] = "Modifier le jeu",
            ["never"] = "Jamais",
            ["duration"] = "{0} h {1:00} min",
            ["err_not_found"] = "Fichier du jeu introuvable :",
            ["err_start"] = "Impossible de lancer le jeu :",

            ["range_week"] = "Semaine passée",
            ["range_month"] = "Mois passé",
            ["range_year"] = "Cette année",
            ["total_playtime"] = "Temps de jeu total",
            ["no_playtime"] = "Aucun temps de jeu sur cette période",

            ["add_game_title"] = "Ajouter un jeu",
            ["choose_exe"] = "Choisir l'exécutable du jeu",
            ["filter_exe"] = "Programmes (*.exe)|*.exe",
            ["choose_image"] = "Choisir une image",
            ["filter_images"] = "Images (*.png;*.jpg;*.jpeg;*.webp;*.bmp)|*.png;*.jpg;*.jpeg;*.webp;*.bmp",
            ["field_cover"] = "Jaquette du jeu",
            ["field_background"] = "Arrière-plan",
            ["optional"] = "facultatif",
            ["field_name"] = "Nom du jeu",
            ["field_publisher"] = "Éditeur",
            ["field_exe"] = "Fichier du jeu (.exe)",
            ["field_logo"] = "Logo de l'éditeur",
            ["ph_name"] = "ex. Red Dead Redemption 2",
            ["ph_publisher"] = "ex. Rockstar Games",
            ["logo_label"] = "Logo",
            ["blur_background"] = "Flouter l'arrière-plan",
            ["hint_background"] = "Si aucun arrière-plan n'est choisi, la jaquette du jeu est utilisée derrière l'écran.",
            ["run_as_admin"] = "Exécuter en tant qu'administrateur",
            ["hint_exe"] = "Le lanceur enregistre le chemin complet de ce fichier.",
            ["hint_logo"] = "Affiché sous le nom du jeu, à côté du logo.",
            ["delete_game"] = "Supprimer le jeu",
            ["close"] = "Fermer",
            ["save"] = "Enregistrer",
            ["yes"] = "Oui",
            ["no"] = "Non",
            ["confirm_delete"] = "Voulez-vous vraiment supprimer ce jeu ?",
        },

        ["de"] = new()
        {
            ["reopen_after_game"] = "Launcher nach dem Schließen eines Spiels wieder öffnen",
            ["settings"] = "Einstellungen",
            ["language"] = "Sprache",
            ["theme"] = "Design",
            ["accent_color"] = "Akzentfarbe",
            ["custom"] = "Benutzerdefiniert",
            ["reset_color"] = "Farbe zurücksetzen",
            ["apply"] = "Übernehmen",
            ["hex_hint"] = "Hex-Farbe wie #FF0000 eingeben und Übernehmen drücken.",
            ["lang_note"] = "Persisch und Arabisch schalten das Layout auf Rechts-nach-Links um.",
            ["theme_dark"] = "Dunkel",
            ["theme_midnight"] = "Mitternacht",
            ["theme_graphite"] = "Graphit",
            ["theme_light"] = "Hell",
            ["tab_home"] = "Start",
            ["tab_stats"] = "Statistik",
            ["tab_settings"] = "Einstellungen",
            ["add_game"] = "+ Spiel hinzufügen",
            ["play"] = "Spielen",
            ["stop"] = "Stopp",
            ["choose_file"] = "Datei wählen",
            ["reset"] = "Zurücksetzen",
            ["empty_library"] = "Noch kein Spiel. Drücke „+ Spiel hinzufügen“.",
            ["info_last"] = "Zuletzt gespielt: ",
            ["info_total"] = "Gesamte Spielzeit: ",
            ["info_month"] = "Letzte 30 Tage: ",
            ["info_playing"] = "Läuft: ",
            ["playing"] = "Läuft",
            ["edit_game"] = "Spiel bearbeiten",
            ["never"] = "Nie",
            ["duration"] = "{0} h {1:00} min",
            ["err_not_found"] = "Die Spieldatei wurde nicht gefunden:",
            ["err_start"] = "Das Spiel konnte nicht gestartet werden:",

            ["range_week"] = "Letzte Woche",
            ["range_month"] = "Letzter Monat",
            ["range_year"] = "Dieses Jahr",
            ["total_playtime"] = "Gesamte Spielzeit",
            ["no_playtime"] = "Keine Spielzeit in diesem Zeitraum",

            ["add_game_title"] = "Spiel hinzufügen",
            ["choose_exe"] = "Spieldatei auswählen",
            ["filter_exe"] = "Programme (*.exe)|*.exe",
            ["choose_image"] = "Bild auswählen",
            ["filter_images"] = "Bilder (*.png;*.jpg;*.jpeg;*.webp;*.bmp)|*.png;*.jpg;*.jpeg;*.webp;*.bmp",
            ["field_cover"] = "Spiel-Cover",
            ["field_background"] = "Hintergrund",
            ["optional"] = "optional",
            ["field_name"] = "Spielname",
            ["field_publisher"] = "Herausgeber",
            ["field_exe"] = "Spieldatei (.exe)",
            ["field_logo"] = "Logo des Herausgebers",
            ["ph_name"] = "z. B. Red Dead Redemption 2",
            ["ph_publisher"] = "z. B. Rockstar Games",
            ["logo_label"] = "Logo",
            ["blur_background"] = "Hintergrund verwischen",
            ["hint_background"] = "Ist kein Hintergrund gewählt, wird das Spiel-Cover hinter dem Bildschirm verwendet.",
            ["run_as_admin"] = "Als Administrator ausführen",
            ["hint_exe"] = "Der Launcher speichert den vollständigen Pfad dieser Datei.",
            ["hint_logo"] = "Wird unter dem Spielnamen neben dem Logo angezeigt.",
            ["delete_game"] = "Spiel löschen",
            ["close"] = "Schließen",
            ["save"] = "Speichern",
            ["yes"] = "Ja",
            ["no"] = "Nein",
            ["confirm_delete"] = "Möchtest du dieses Spiel wirklich löschen?",
        },

        ["es"] = new()
        {
            ["reopen_after_game"] = "Volver a abrir el lanzador al cerrar un juego",
            ["settings"] = "Ajustes",
            ["language"] = "Idioma",
            ["theme"] = "Tema",
            ["accent_color"] = "Color de acento",
            ["custom"] = "Personalizado",
            ["reset_color"] = "Restablecer color",
            ["apply"] = "Aplicar",
            ["hex_hint"] = "Escribe un color hex como #FF0000 y pulsa Aplicar.",
            ["lang_note"] = "El persa y el árabe cambian el diseño de derecha a izquierda.",
            ["theme_dark"] = "Oscuro",
            ["theme_midnight"] = "Medianoche",
            ["theme_graphite"] = "Grafito",
            ["theme_light"] = "Claro",
            ["tab_home"] = "Inicio",
            ["tab_stats"] = "Estadísticas",
            ["tab_settings"] = "Ajustes",
            ["add_game"] = "+ Añadir juego",
            ["play"] = "Jugar",
            ["stop"] = "Detener",
            ["choose_file"] = "Elegir archivo",
            ["reset"] = "Restablecer",
            ["empty_library"] = "Aún no hay juegos. Pulsa «+ Añadir juego».",
            ["info_last"] = "Última vez: ",
            ["info_total"] = "Tiempo de juego total: ",
            ["info_month"] = "Últimos 30 días: ",
            ["info_playing"] = "Jugando: ",
            ["playing"] = "Jugando",
            ["edit_game"] = "Editar juego",
            ["never"] = "Nunca",
            ["duration"] = "{0} h {1:00} min",
            ["err_not_found"] = "No se encontró el archivo del juego:",
            ["err_start"] = "No se pudo iniciar el juego:",

            ["range_week"] = "Última semana",
            ["range_month"] = "Último mes",
            ["range_year"] = "Este año",
            ["total_playtime"] = "Tiempo de juego total",
            ["no_playtime"] = "Sin tiempo de juego en este periodo",

            ["add_game_title"] = "Añadir juego",
            ["choose_exe"] = "Elegir ejecutable del juego",
            ["filter_exe"] = "Programas (*.exe)|*.exe",
            ["choose_image"] = "Elegir imagen",
            ["filter_images"] = "Imágenes (*.png;*.jpg;*.jpeg;*.webp;*.bmp)|*.png;*.jpg;*.jpeg;*.webp;*.bmp",
            ["field_cover"] = "Portada del juego",
            ["field_background"] = "Fondo",
            ["optional"] = "opcional",
            ["field_name"] = "Nombre del juego",
            ["field_publisher"] = "Editor",
            ["field_exe"] = "Archivo del juego (.exe)",
            ["field_logo"] = "Logo del editor",
            ["ph_name"] = "p. ej. Red Dead Redemption 2",
            ["ph_publisher"] = "p. ej. Rockstar Games",
            ["logo_label"] = "Logo",
            ["blur_background"] = "Difuminar fondo",
            ["hint_background"] = "Si no se elige un fondo, se usa la portada del juego detrás de la pantalla.",
            ["run_as_admin"] = "Ejecutar como administrador",
            ["hint_exe"] = "El lanzador guarda la ruta completa de este archivo.",
            ["hint_logo"] = "Se muestra bajo el nombre del juego, junto al logo.",
            ["delete_game"] = "Eliminar juego",
            ["close"] = "Cerrar",
            ["save"] = "Guardar",
            ["yes"] = "Sí",
            ["no"] = "No",
            ["confirm_delete"] = "¿Seguro que quieres eliminar este juego?",
        },
    };
}
