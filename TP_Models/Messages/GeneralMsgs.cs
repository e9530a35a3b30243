/*
 * Message classes passed between parts of the application, each a small data holder with little
 * logic beyond its constructor. Messages that take a list (SetCustomFactorsMsg,
 * FactorsEditCompleteMsg, SetCLoadsMsg) build a new list from it, so the sender can keep editing
 * its own list after sending. RedrawMsg keeps its three mode properties consistent through
 * SetMode. CLoadControlModel is a bindable item whose Value setter goes through ModelBase's Set
 * before it raises a change notification.
 */
using System.Collections.Generic;
using TP_Common.Enums;
using TP_Models.Structural;

namespace TP_Models.Messages
{
    public class SetCustomFactorsMsg
    {
        public List<SafetyFactor> Factors { get; private set; }

        public bool IsDefault { get; private set; }

        public SetCustomFactorsMsg(List<SafetyFactor> factors, bool isDefault)
        {
            // A new list is built from factors, so later adds or removes on the caller's list do
            // not show up in Factors. A null argument makes the List constructor throw
            // ArgumentNullException.
            Factors = new List<SafetyFactor>(factors);
            IsDefault = isDefault;
        }
    }

    public class FactorsEditCompleteMsg
    {
        public List<SafetyFactor> Factors { get; private set; }

        public bool IsDefault { get; private set; }

        public bool Close { get; private set; }

        public FactorsEditCompleteMsg(List<SafetyFactor> factors, bool isDefault)
        {
            // Same list copy as in SetCustomFactorsMsg, for the same reason.
            Factors = new List<SafetyFactor>(factors);
            IsDefault = isDefault;
        }
    }


    public class UpdateCombinationFactorMsg
    {
        public SafetyFactor Updated;
        public UpdateCombinationFactorMsg(SafetyFactor updated)
        {
            Updated = updated;
        }
    }


    /// <summary>
    /// These empty messages carry no payload: the message type alone is the signal.
    /// </summary>
    public class UpdateRecentMsg { }

    public class ResetLanguageMsg { }

    public class UnitsChangedMsg
    {
        public bool Changed { get; set; }
    }

    public class AppModeChangeMsg
    {
        public bool Advanced { get; set; }
    }

    public class RedrawMsg
    {
        public bool Reset { get; set; }

        public AppTypes.RenderType RenderMode { get; set; }

        public AppTypes.LoadTypes LoadsMode { get; set; }

        public AppTypes.ResultTypes ResultsMode { get; set; }

        public int ResultType { get; set; }

        public int ResCombinationId { get; set; }

        public bool ResByLoad { get; set; }

        public bool DrawNodes { get; set; }

        public bool DrawColorRes { get; set; }

        public bool DrawSections { get; set; }

        public bool DrawBeams { get; set; }

        /// <summary>
        /// Rendering, loads and results all start at None. The int and bool properties keep their
        /// defaults of 0 and false until a sender sets them.
        /// </summary>
        public RedrawMsg(bool reset = false)
        {
            Reset = reset;
            RenderMode = AppTypes.RenderType.None;
            LoadsMode = AppTypes.LoadTypes.None;
            ResultsMode = AppTypes.ResultTypes.None;
        }

        /// <summary>
        /// Keeps the load and result modes consistent with the render mode. None clears both, LOADS
        /// keeps loadsMode and clears the result mode, and RESULTS keeps both. For example,
        /// SetMode(LOADS, x, y) stores x but forces ResultsMode to None. A renderMode that matches
        /// no case leaves all three properties as they were.
        /// </summary>
        public void SetMode(AppTypes.RenderType renderMode, AppTypes.LoadTypes loadsMode = AppTypes.LoadTypes.None, AppTypes.ResultTypes resMode = AppTypes.ResultTypes.None)
        {
            switch (renderMode)
            {
                case AppTypes.RenderType.None:
                    RenderMode = renderMode;
                    LoadsMode = AppTypes.LoadTypes.None;
                    ResultsMode = AppTypes.ResultTypes.None;
                    break;
                case AppTypes.RenderType.LOADS:
                    RenderMode = renderMode;
                    LoadsMode = loadsMode;
                    ResultsMode = AppTypes.ResultTypes.None;
                    break;
                case AppTypes.RenderType.RESULTS:
                    RenderMode = renderMode;
                    LoadsMode = loadsMode;
                    ResultsMode = resMode;
                    break;
            }
        }
    }

    public class CanvasModeMsg
    {
        public AppTypes.CanvasActionModes Mode { get; set; }

        public AppTypes.LoadTypes LoadType { get; set; }

        /// <summary>
        /// load defaults to None, for modes that need no load type.
        /// </summary>
        public CanvasModeMsg(AppTypes.CanvasActionModes mode, AppTypes.LoadTypes load = AppTypes.LoadTypes.None)
        {
            Mode = mode;
            LoadType = load;
        }
    }

    public class SolveProcessMsg
    {
        public string Step { get; set; }
    }

    public class ListMsg
    {
        public int MsgType { get; set; }
        public string Message { get; set; }

        public ListMsg(int msgType, string message)
        {
            MsgType = msgType;
            Message = message;
        }
    }

    public class CreateReport
    {
        public AppTypes.ReportType Type { get; set; }

        public CreateReport(AppTypes.ReportType type)
        {
            Type = type;
        }
    }


    public class CLoadControlModel : ModelBase
    {
        public int Node { get; set; }

        public string Chord { get; set; }

        private double m_Value;
        public double Value
        {
            get { return m_Value; }
            set
            {
                // RaisePropertyChanged runs only when Set returns true, so a call that Set rejects
                // raises no notification.
                if (Set("Value", ref m_Value, value))
                    RaisePropertyChanged(() => this.Value);
            }
        }

        public CLoadControlModel(int node, double value, string chord = "")
        {
            this.Node = node;
            // Writes the backing field directly, so constructing the item does not go through Set
            // or raise a change notification.
            this.m_Value = value;
            this.Chord = chord;
        }

    }

    public class SetCLoadsMsg
    {
        public List<CLoadControlModel> Loads { get; private set; }

        public AppTypes.LoadTypes Type { get; private set; }

        public SetCLoadsMsg(List<CLoadControlModel> loads, AppTypes.LoadTypes type)
        {
            // Same list copy as the factor messages: later edits to the caller's list are not seen
            // through Loads.
            Loads = new List<CLoadControlModel>(loads);
            Type = type;
        }
    }

    public class CLoadUpdatedMsg
    {
        public CLoadControlModel Load { get; private set; }

        public AppTypes.LoadTypes Type { get; private set; }

        public CLoadUpdatedMsg(CLoadControlModel load, AppTypes.LoadTypes type)
        {
            Load = load;
            Type = type;
        }
    }

    public class CLoadUpdateAllMsg
    {
        public double Value { get; private set; }

        public AppTypes.LoadTypes Type { get; private set; }

        public CLoadUpdateAllMsg(double value, AppTypes.LoadTypes type)
        {
            Value = value;
            Type = type;
        }
    }

    public class SetActiveLoadSMsg
    {
        public int Type { get; private set; }

        public bool CanSelect { get; private set; }

        public SetActiveLoadSMsg(int type, bool canSelect)
        {
            Type = type;
            CanSelect = canSelect;
        }
    }

    public class DatabaseUpdatedMsg { }

    public class FamilySectionChangedMsg
    {
        public int MemberType { get; set; }

        public Sections.SectionFamily FamilyData { get; set; }

        public FamilySectionChangedMsg(int memberType, Sections.SectionFamily familyData)
        {
            MemberType = memberType;
            FamilyData = familyData;
        }
    }
}
