/*
 * Holds the application's fixed defaults as static read-only properties: file type names, colour
 * and font strings, geometry and load defaults with their limits, design labels, standard and
 * grade labels, and image file names. Each getter returns a literal or another property of this
 * class, so nothing here is stored or changed at run time.
 */
namespace TP_Common.Enums
{
    public class Defaults
    {
        public static string APP_EXTENSION { get { return "wtrp"; } }
        public static string WORD_TYPE { get { return "word"; } }
        public static string PDF_TYPE { get { return "pdf"; } }

        /// <summary>
        /// Colours are stored as text. Most are '#' hex codes of six or three digits, and
        /// COL_ORANGE is a colour name. Colors.GetColorFromString accepts both forms and expands
        /// '#FFF' to opaque white.
        /// </summary>
        public static string COL_CANVAS_BACK { get { return "#FFF"; } }
        public static string COL_CHORDS { get { return "#323232"; } }
        public static string COL_BRACINGS { get { return "#00fbfb"; } }
        public static string COL_DIS_LOAD { get { return "#ffbfbf"; } }
        public static string COL_DIS_LOAD_ARROW { get { return "#cd8484"; } }
        public static string COL_CON_LOAD { get { return "#ff0000"; } }
        public static string COL_SELECTION { get { return "#34EC13"; } }
        public static string COL_ORANGE { get { return "orange"; } }
        public static string COL_NODES { get { return "#ADD8E6"; } }
        public static string COL_LATERAL { get { return "#ff0000"; } }

        public static string FONT_LOAD { get { return "12px Arial"; } }
        public static string FONT_SECTION { get { return "9px Arial"; } }

        public static int DEF_VERSION { get { return 2; } }
        public static int DEF_BAY { get { return 5; } }
        /// <summary>
        /// The default template is V_TRUSS, the first Templates member, with value 0.
        /// </summary>
        public static AppTypes.Templates DEF_TEMPLATE { get { return AppTypes.Templates.V_TRUSS; } }

        /// <summary>
        /// Panel, length and height defaults come with separate upper limits under the NORM and ADV
        /// names, for example 40 against 60 panels and 100 against 200 for length. The minimums are
        /// shared.
        /// </summary>
        public static int DEF_PANELS { get { return 4; } }
        public static int DEF_MIN_PANELS { get { return 2; } }
        public static int DEF_MAX_NORM_PANELS { get { return 40; } }
        public static int DEF_MAX_ADV_PANELS { get { return 60; } }
        public static double DEF_LENGTH { get { return 10; } }
        public static double DEF_MIN_LENGTH { get { return 5; } }
        public static double DEF_PANEL_LENGTH { get { return 2.5; } }
        public static double DEF_MIN_PANELS_LENGTH { get { return 1e-3; } }
        /// <summary>
        /// The two length maximums are int while the other length values are double, so comparing
        /// them with a double widens the int.
        /// </summary>
        public static int DEF_MAX_NORM_LENGTH { get { return 100; } }
        public static int DEF_MAX_ADV_LENGTH { get { return 200; } }
        public static double DEF_HEIGHT { get { return 1; } }
        public static double DEF_MAX_NORM_HEIGHT { get { return 10; } }
        public static double DEF_MAX_ADV_HEIGHT { get { return 20; } }
        public static double DEF_MIN_HEIGHT { get { return 0.2; } }
        public static double DEF_D { get { return 0; } }
        public static bool DEF_INVERTED { get { return false; } }
        public static bool DEF_RESTRAIN_MIDSPAN { get { return false; } }
        public static double DEF_DIS_LOAD { get { return 0; } }
        public static double DEF_CON_LOAD { get { return 5; } }
        public static int DEF_DETECTION_DIS { get { return 25; } }
        public static double DEF_MAX_DIS_LOAD { get { return 30; } }
        public static double DEF_MAX_CON_LOAD { get { return 500; } }
        public static int DEF_SCALE { get { return 10; } }

        public static double DEF_PERMANENT { get { return 0.25; } }
        public static double DEF_IMPOSED { get { return 0.4; } }
        public static double DEF_SNOW { get { return 1.0; } }
        public static double DEF_WIND { get { return 0.8; } }

        public static int DEF_LAST_TEMPLATE { get { return 6; } }
        public static int DEF_N1 { get { return 250; } }
        public static int DEF_N2 { get { return 200; } }

        public static string DEF_NAME { get { return "truss";} }

        public static double DEF_MAX_FACTOR { get { return 2; } }
        public static double DEF_MAX_RATIO { get { return 1.01; } }
        /// <summary>
        /// DEF_CURVE returns ST_EN_10025_4, so its value is the text EN 10025-4. Changing
        /// ST_EN_10025_4 changes this default too.
        /// </summary>
        public static string DEF_CURVE { get { return ST_EN_10025_4; } }
        public static string DEF_LABEL { get { return "M/ML"; } }
        public static string DEF_GRADE { get { return "S355"; } }
        public static int DEF_S { get { return 4; } }
        public static string DEF_FAMILY { get { return "HD"; } }
        /// <summary>
        /// Combination keys come in lower-case and upper-case forms, sls and uls against SLS and
        /// ULS. An ordinal comparison of text against one set will not match the other.
        /// </summary>
        public static string ST_COMB_SLS { get { return "sls"; } }
        public static string ST_COMB_ULS { get { return "uls"; } }
        public static string ST_UP_COMB_SLS { get { return "SLS"; } }
        public static string ST_UP_COMB_ULS { get { return "ULS"; } }

        public static string ST_EC3 { get { return "EC3"; } }
        public static string ST_EN_10025_2 { get { return "EN 10025-2"; } }
        public static string ST_EN_10025_4 { get { return "EN 10025-4"; } }
        public static string ST_HISTAR { get { return "ETA-10/0156"; } }
        public static string ST_S1 { get { return "S1"; } }
        public static string ST_S2 { get { return "S2"; } }
        public static string ST_S3 { get { return "S3"; } }
        public static string ST_S4 { get { return "S4"; } }

        /// <summary>
        /// These integer ids take the distinct values 0 to 3, and ST_EN_1993_1_1 takes 1, between
        /// the EN 10025-2 and EN 10025-4 ids.
        /// </summary>
        public static int ST_EN_1993_1_1 { get { return 1; } }
        public static int ST_ID_EN_10025_2 { get { return 0; } }
        public static int ST_ID_EN_10025_4 { get { return 2; } }
        public static int ST_ID_HISTAR { get { return 3; } }
        public static string ST_HISTAR_NAME { get { return "HISTAR"; } }
        public static string ST_S420_NAME { get { return "S420"; } }

        public static string IMG_STRUCTURE_NAME { get { return "tpstructure.png"; } }
        public static string IMG_AXIAL_MAX_NAME { get { return "tpaxialmax.png"; } }
        public static string IMG_AXIAL_MIN_NAME { get { return "tpaxialmin.png"; } }

        /// <summary>
        /// Builds a new array on each read, so a caller that changes the returned array affects
        /// only its own copy.
        /// </summary>
        public static string[] EXLUDED_GRADES { get { return new string[] { "S235", "S275" }; } }
    }
}
