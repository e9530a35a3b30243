/*
 * Groups the application's named option sets as enums nested in one class, so callers write them
 * as AppTypes.Name.Member. Most enums number their members from 0 in listed order. Those with
 * explicit values fix the integers that casts and comparisons receive. Several use -1, for a None
 * member or for NO and Error.
 */
namespace TP_Common.Enums
{
    public class AppTypes
    {
        public enum Axis
        {
            X,
            Y,
            Z,
            /// <summary>
            /// None is -1, which keeps it outside the 0 to 2 range that X, Y and Z take by default.
            /// </summary>
            None = -1
        }

        public enum Languages
        {
            EN,
            FR,
            DE,
            ES
        }

        public enum Templates
        {
            V_TRUSS,
            A_TRUSS,
            N_TRUSS,
            PRATT,
            PRATT_LATTICE,
            WARREN,
            WARREN_LATTICE,
            WARREN_PLUS
        }

        public enum Templates_Step
        {
            /// <summary>
            /// Regular is the only member, and its value is 2, so casting it to int gives 2 rather
            /// than 0.
            /// </summary>
            Regular = 2
        }

        public enum Plane
        {
            IN,
            OUT
        }

        public enum ByLoadView
        {
            LoadingCase,
            Combination
        }

        public enum SectionTypes
        {
            I,
            DOUBLE_L,
            RECTANGULAR,
            CIRCULAR,
            CHS,
            L2,
            L4,
        }

        public enum SecOrientation
        {
            STRONG = 0,
            /// <summary>
            /// Casting these members to int gives 0 and 90, not 0 and 1.
            /// </summary>
            WEAK = 90,
        }

        public enum MsgTypes
        {
            INFO,
            CONFIRM,
            ERROR,
        }

        public enum ConfirmRes
        {
            /// <summary>
            /// YES, NO and CANCEL map to 1, -1 and 0, so the sign of the integer tells the three
            /// answers apart.
            /// </summary>
            YES = 1,
            NO = -1,
            CANCEL = 0
        }

        public enum MsgType
        {
            /// <summary>
            /// Error, Info, Success and Solver take the explicit values -1 to 2, and Error is the
            /// only negative one.
            /// </summary>
            Error = -1,
            Info = 0,
            Success = 1,
            Solver = 2
        }

        public enum UpdateTxtNode
        {
            Software,
            Secs_I,
            Secs_L,
            Steel
        }

        public enum NormalModeError
        {
            NONE,
            DIMENSIONS,
            LOADS,
            GRADES
        }

        public enum SolveMode
        {
            VERIFY,
            OPTIMIZE_NORMAL,
            OPTIMIZE_ADVANCE
        }

        public enum SolverError
        {
            /// <summary>
            /// The explicit values skip 8 to 10, so OPTIMIZER_SECTIONS is 11. Casting an int such
            /// as 9 to this enum still succeeds, but the result matches no named member.
            /// </summary>
            NO_ERROR = 0,
            ANASIS_EXPORT = 1,
            ANASIS_ERROR = 2,
            COMBINATIONS_GENERATION = 3,
            MEMBER_DESIGN = 4,
            MEMBER_DESIGN_SECTION = 5,
            MEMBER_DESIGN_PH_MEMBERS = 6,
            UNKNOWN = 7,
            OPTIMIZER_SECTIONS = 11,
            OPTIMIZER_ANASIS = 12,
            OPTIMIZER_NO_MORE_SECTIONS = 13,
            RESULTS_VERSION = 14,
        }

        public enum RenderType
        {
            STRUCTURE,
            LOADS,
            RESULTS,
            None = -1
        }

        public enum ResultTypes
        {
            /// <summary>
            /// None is -1 and the later members count on from it, so Deflections is 0, Reactions is
            /// 1 and All is 5.
            /// </summary>
            None = -1,
            Deflections,
            Reactions,
            AxialForces,
            SLS,
            ULS,
            All
        }

        public enum DrawElement
        {
            NODE,
            BEAM,
            SECTION,
            COLOR_VALUES
        }

        public enum SummaryView
        {
            AbsoluteMax,
            Max,
            Min
        }

        public enum LateralMode
        {
            NO_ACTION,
            SELECT_NODE,
            SET_ALL,
            SET_NONE,
        }

        public enum CanvasActionModes
        {
            NONE,
            LATERAL,
            NODAL_LOAD
        }

        public enum PointTypes
        {
            NODE,
            CHORD_START,
            CHORD_END,
            CHORD_MIDDLE,
            LOAD_END,
            RESTRAIN_NODE,
            STRAIGHT,
            QUADWAY,
            SINGLEMEMBER,
            DIAGONALMEMBER,
            Lateral,
            Support
        }

        public enum Elements
        {
            MEMBER,
            CON_LOAD,
            DIS_LOAD,
            CON_MOMENT,
            DIS_MOMENT,
            NODAL_LOAD,
            POINT
        }

        public enum Widths
        {
            /// <summary>
            /// DIS_LOAD_LINES and CON_LOAD_LINES share the value 2. They compare equal, and
            /// converting 2 back to this enum cannot tell them apart.
            /// </summary>
            TRUSS_LINES = 3,
            DIS_LOAD_LINES = 2,
            CON_LOAD_LINES = 2,
            POINTS = 5,
        }

        public enum ReportType
        {
            Synthesis,
            Intermediate,
            Detailed
        }

        public enum ClassEn
        {
            Cls4 = 4
        }

        public enum MemberType
        {
            UPPER_CHORD,
            LOWER_CHORD,
            BRACING,
            NODE,
            SUPPORT,
            MEMBER,
            CHORD,
            /// <summary>
            /// None is set to -1; the other members number from 0, so UPPER_CHORD through CHORD
            /// take 0 to 6.
            /// </summary>
            None = -1
        }

        public enum Actions
        {
            NONE,
            ADD_LATERAL,
            ADD_PERMANENT,
            ADD_IMPOSED,
            ADD_WIND,
            ADD_SNOW
        }

        public enum LoadTypes
        {
            PERMANENT,
            IMPOSED,
            WIND,
            SNOW,
            DIS_START,
            DIS_MID,
            DIS_END,
            Concentrated,
            AxialBayDist,
            AxialBayDistAbs,
            None = -1
        }

        public enum Modes
        {
            NORMAL,
            EXPERT
        }

        public enum FamilyResetTypes
        {
            None,
            Grade,
            Full
        }

        public enum LoadDirection
        {
            /// <summary>
            /// LOCAL starts at 1, so GLOBAL takes 2, and no member has the value 0 that
            /// default(LoadDirection) yields.
            /// </summary>
            LOCAL = 1,
            GLOBAL,
        }
    }
}
