/*
 * Contract for a solver that runs a structure model in a chosen mode, returns its results and
 * checks section geometry compatibility.
 */
using System;
using TP_Models.Results.Sections;
using TP_Models.Structural;

namespace Solver
{
    public interface ISolverService
    {
        void Run(Structure model, TP_Common.Enums.AppTypes.SolveMode mode);
        TP_Models.Results.SolveResults GetResults();
        SectionCompatibility CheckGeomCompatibility(Structure model);
        event SolveStepEventHandler SolveStepChanged;
    }

    /// <summary>
    /// Signature for SolveStepChanged handlers, which receive a step description text.
    /// </summary>
    public delegate void SolveStepEventHandler(object sender, String stepInfo);
}
