/*
 * Saves and loads truss structures through a file service, asking for a path through a window
 * service when none is held, and runs the file work on a background task. SaveModel and LoadModel
 * share m_FullPath: a load sets it, so a later save without forceSaveAs writes back to the same
 * file with no dialog, and Clear resets it. After a load, InitModel rebuilds section data for each
 * member from the sections service, using the model's three section families. It marks the model
 * dirty and unsolved when a section is gone or differs, then sets LoadState from a database
 * version check. CheckLoadedModel separately reports which rule a loaded model breaks for the
 * chosen mode.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using TP_Common.Enums;
using TP_Common.Section;
using TP_Models.CustomExceptions;
using TP_Models.Loads;
using TP_Models.Sections;
using TP_Models.Structural;
using TP_Services.Files;
using TP_Services.Sections;
using TP_Services.UI;

namespace TrussesPlus.ViewModel.SaveLoad
{
	public class SaveLoadManager {

		/// <summary>
		/// Negative values are failures, zero means the user cancelled, and positive values mean
		/// the operation finished; OLD_SOLVER and OLD_DATABASE come only from CheckModelVersion.
		/// </summary>
		public enum State
		{
			FAILED_VERSION = -2,
			FAILED = -1,
			ABORTED = 0,
			OLD_SOLVER = 1,
			OLD_DATABASE = 2,
			COMPLETED = 3
		}

		// Services
		private ISettingsService _settSvc;
		private ISaveLoadService _saveSvc;
		private IWindowService _winSvc;
		private IResourcesService _resSvc;
		private ISectionsService _secSvc;

		// Private
		private string m_FullPath;
		/// <summary>
		/// Outcome of the last LoadModel call; it is written inside the background task, so read it
		/// only after awaiting, and use it to tell a cancel from a failure when the result is null.
		/// </summary>
		public State LoadState;

		public SaveLoadManager(
			IWindowService winSvc,
			IResourcesService resSvc,
			ISettingsService settSvc,
			ISaveLoadService saveSvc,
			ISectionsService secSvc)
		{
			_winSvc = winSvc;
			_resSvc = resSvc;
			_settSvc = settSvc;
			_saveSvc = saveSvc;
			_secSvc = secSvc;

			m_FullPath = string.Empty;
		}

		/// <summary>
		/// Forgets the held file, so the next SaveModel opens a dialog as if forceSaveAs were set.
		/// </summary>
		public void Clear()
		{
			m_FullPath = string.Empty;
		}

		#region Saving

		/// <summary>
		/// A model with no name returns FAILED before any dialog, and the name is passed as the
		/// dialog's file name.
		/// </summary>
		public async Task<State> SaveModel(Structure Model, bool forceSaveAs = false)
		{
			if (string.IsNullOrEmpty(Model.Name))
			{
				return State.FAILED;
			}
			string filter = string.Format("(*.{0}) | *.{0}", Defaults.APP_EXTENSION);

			// The chosen path replaces the held one even on a forced Save As, so later plain saves
			// go to the new file.
			if(string.IsNullOrEmpty(m_FullPath) | forceSaveAs)
			{
				m_FullPath = _winSvc.SaveFileDialog(title: string.Empty, filter: filter,
						filename: Model.Name, selectedFilePath: _settSvc.GetWorkingDirectory());
			}

			if (string.IsNullOrEmpty(m_FullPath))
			{
				return State.ABORTED;
			}

			// The service's bool result decides between COMPLETED and FAILED.
			return await Task.Run<State>(() => {
				return _saveSvc.Save(Model, m_FullPath) ? State.COMPLETED : State.FAILED;

	});
		}

		#endregion

		#region Loading

		public async Task<Structure> LoadModel(string FullPath = "")
		{
			// Set to ABORTED first so a cancelled dialog leaves that state; every other path
			// overwrites it.
			LoadState = State.ABORTED;
			// A given path skips the dialog and becomes the held path for later saves.
			m_FullPath = FullPath;
			string filter = string.Format("(*.{0}) | *.{0}", Defaults.APP_EXTENSION);

			if (string.IsNullOrEmpty(m_FullPath))
			{
				m_FullPath = _winSvc.OpenFileDialog(title: string.Empty, filter: filter, selectedFilePath: _settSvc.GetWorkingDirectory());
			}

			if (string.IsNullOrEmpty(m_FullPath))
			{
				return null;
			}

			return await Task<Structure>.Run(() =>
			{
				try
				{
					return InitModel(_saveSvc.Load(m_FullPath));
				}
				catch (Exception e)
				{
					// GetBaseException walks to the innermost exception, so a version error
					// wrapped by the load service still gives FAILED_VERSION.
					if (e.GetBaseException() is FileVersionException)
					{
						this.LoadState = State.FAILED_VERSION;
					}
					else
					{
						this.LoadState = State.FAILED;
					}
					return null;
				}
			});
		}

		/// <summary>
		/// Generates the sections for all the members inside the model and sets them the correct box <see cref="LoadModel()"/>
		/// </summary>
		/// <param name="model">Model that has been just loaded</param>
		/// <returns>A modified model</returns>
		private Structure InitModel(Structure model)
		{
			try
			{

				// A null result from the load service counts as a failure.
				if (model is null)
				{
					LoadState = State.FAILED;
					return null;
				}

				// Grouping common steps
				model.UpperSec.Sections = new System.Collections.Generic.List<Section>(_secSvc.FilterSections(model.UpperSec.Name, model.UpperSec.iStandard, model.UpperSec.Grade, model.UpperSec.Curve, model.UpperSec.Label, model.UpperSec.Type));
				model.BracingSec.Sections = new System.Collections.Generic.List<Section>(_secSvc.FilterSections(model.BracingSec.Name, model.BracingSec.iStandard, model.BracingSec.Grade, model.BracingSec.Curve, model.BracingSec.Label, model.BracingSec.Type));
				model.LowerSec.Sections = new System.Collections.Generic.List<Section>(_secSvc.FilterSections(model.LowerSec.Name, model.LowerSec.iStandard, model.LowerSec.Grade, model.LowerSec.Curve, model.LowerSec.Label, model.LowerSec.Type));



				Section s = new Section();
				foreach (var b in model.Beams)
				{
					// A null section or a negative Id means the member has no valid section; it
					// gets a fresh empty Section, and the model must be solved again.
					if (b.Section is null || b.Section.Id < 0)
					{
						// Section was deleted before saving
						// Reset section
						b.Section = new Section();
						model.State.Dirty = true;
						model.State.Solved = false;
					}
					else
					{
						switch (b.Type)
						{
							case AppTypes.MemberType.BRACING:
								s = _secSvc.FetchProperSec(
									FamilyName: model.BracingSec.Name,
									secid: b.Section.Id,
									sec_name: b.Section.Name,
									secType: model.BracingSec.Type);
								break;
							case AppTypes.MemberType.UPPER_CHORD:
								s = _secSvc.FetchProperSec(
									FamilyName: model.UpperSec.Name,
									secid: b.Section.Id,
									sec_name: b.Section.Name,
									secType: model.UpperSec.Type);
								break;
							case AppTypes.MemberType.LOWER_CHORD:
								s = _secSvc.FetchProperSec(
									FamilyName: model.LowerSec.Name,
									secid: b.Section.Id,
									sec_name: b.Section.Name,
									secType: model.LowerSec.Type);
								break;
						}


						// We need to check it sections are the same in the new database
						if (s.Id != b.Section.Id || !s.Name.Equals(b.Section.Name))
						{
							model.State.Dirty = true;
							model.State.Solved = false;
						}

						// New collections are built from the fetched data, so each member holds
						// its own copies rather than sharing the service's.
						b.Section.Data = new System.Collections.Generic.Dictionary<string, double>(s.Data);
						b.Section.SData = new System.Collections.Generic.List<int>(s.SData);
						b.Section.DData = new System.Collections.Generic.List<int>(s.DData);
					}
				}

				// Reached only when nothing threw; the version check result becomes the load
				// state.
				LoadState = CheckModelVersion(model);
			}
			catch (Exception e)
			{
				// Section service errors, direct or wrapped one level, show their own message; any
				// other error shows the localized Err_Section_Set text, with the exception message
				// as detail.
				if (e is SectionSvcException || e.InnerException is SectionSvcException)
				{
					_winSvc.ShowErrorWindow(e.Message);
				}
				else
				{
					_winSvc.ShowErrorWindow(_resSvc.GetUIString("Err_Section_Set"), ExMsg: e.Message);
				}
				model = null;
				LoadState = State.FAILED;
			}

			return model;
		}

		public State CheckModelVersion(Structure model)
		{
			//if solver version is 8.0 or lower we need to check if it has some conflict with sections

			if (model.Results.ErrorCode == AppTypes.SolverError.RESULTS_VERSION || string.IsNullOrEmpty(model.ISecDbVersion))
			{
				return State.OLD_SOLVER;
			}

			var iDbVersion = DBVersion.GetDbVerion(_secSvc.GetIDbVersion());
			var secDbVersion = DBVersion.GetDbVerion(model.ISecDbVersion);

			// CompareTo above zero means the installed database is newer than the one stored in
			// the model.
			if (iDbVersion.CompareTo(secDbVersion) > 0)
			{
				return State.OLD_DATABASE;
			}
			var steDbVersion = DBVersion.GetDbVerion(_secSvc.GetSteelDbVersion());
			var secSteDbVersion = DBVersion.GetDbVerion(model.SteelDbVersion);

			if (steDbVersion.CompareTo(secSteDbVersion) > 0)
			{
				return State.OLD_DATABASE;
			}

			// The L-section comparison runs only for models that stored an L-section version.
			if (!string.IsNullOrEmpty(model.LSecDbVersion))
			{   // LSec Custom
				iDbVersion = DBVersion.GetDbVerion(_secSvc.GetLDbVersion());
				secDbVersion = DBVersion.GetDbVerion(model.LSecDbVersion);

				if (iDbVersion.CompareTo(secDbVersion) > 0)
				{
					return State.OLD_DATABASE;
				}
			}
			return State.COMPLETED;
		}

		/// <summary>
		/// Checks if the normal mode is still allowed to be used for a loaded model
		/// </summary>
		/// <param name="model">Model loaded to be verified</param>
		/// <param name="AdvancedMode">Flag indicating we are loading the model in advaced mode</param>
		/// <returns></returns>
		public AppTypes.NormalModeError CheckLoadedModel(Structure model, bool AdvancedMode)
		{
			// In advanced mode only the advanced dimension check counts. In normal mode that
			// result is overwritten, and the checks run in order: dimensions, distributed loads,
			// concentrated loads, then grades. Each runs only while nothing has failed, so the
			// first failure is returned.
			AppTypes.NormalModeError errCode = AppTypes.NormalModeError.NONE;

			// We need to retain the advanced dimensions of the model anyway, because we didn't selected the model in normal mode.
			if (!model.ValidateAdvanceDimensions(true))
			{
				errCode = AppTypes.NormalModeError.DIMENSIONS;
				// When this happens nothing is saved
			}

			if (!AdvancedMode)
			{
				errCode = model.ValidateNormalDimensions(false) ? AppTypes.NormalModeError.NONE : AppTypes.NormalModeError.DIMENSIONS;
				// Load limits compare absolute values, so a negative load fails just as its
				// positive counterpart would.
				if (errCode == AppTypes.NormalModeError.NONE)
				{
					// Check load magnitudes
					if (!model.DLoads.All(l => Math.Abs(l.Load) <= Defaults.DEF_MAX_DIS_LOAD))
					{
						errCode = AppTypes.NormalModeError.LOADS;
					}
				}

				if (errCode == AppTypes.NormalModeError.NONE)
				{
					// Check load magnitudes
					if (!model.CLoads.All(l => Math.Abs(l.Load) <= Defaults.DEF_MAX_CON_LOAD))
					{
						errCode = AppTypes.NormalModeError.LOADS;
					}
				}


				if(errCode == AppTypes.NormalModeError.NONE)
				{
					// An excluded grade on any of the three families gives GRADES.
					if(Defaults.EXLUDED_GRADES.Any(i=> i.Equals(model.UpperSec.Grade) || i.Equals(model.BracingSec.Grade) || i.Equals(model.LowerSec.Grade) ))
					{
						errCode = AppTypes.NormalModeError.GRADES;
					}
				}

			}
			return errCode;
		}
		#endregion
	}
}
