/*
 * Declares how solved results become UI list rows. Categories come first, each category yields
 * views, and a chosen view drives which deflection, reaction, axial or ULS rows are built from
 * SolveResults.
 */
using System.Collections.Generic;
using TP_Models.Loads;
using TP_Models.Results;
using TP_Models.Results.UI;
using TP_Models.Structural;

namespace TP_Services.UI
{
	public interface IResultsPresenter
	{
		/// <summary>
		/// The stored by-load flag is separate from the ByLoad argument that GetCategoryViews takes
		/// on each call.
		/// </summary>
		void SetByLoad(bool isByLoad);
		bool GetByLoad();
		double CalculateWeigth(Structure model);
		List<UIResultListItem> GetResultCategories();
		List<UIResultListItem> GetCategoryViews(UIResultListItem category, bool ByLoad, List<Combination> combs);
		List<UIDeflectionResItem> GetDeflectionResults(SolveResults res, UIResultListItem view);
		List<UIReactionResItem> GetReactionResults(SolveResults res, UIResultListItem view);
		List<UIAxialResItem> GetAxialsResults(List<Beam> beams, SolveResults res, UIResultListItem view);
		/// <summary>
		/// SLS rows take no view but a model length and two values, N1 and N2.
		/// </summary>
		List<UISLSResItem> GetSLSResults(SolveResults res, double ModelLength, double N1, double N2);
		List<UIULSResItem> GetULSResults(List<Beam> beams, SolveResults res, UIResultListItem view);
	}
}
