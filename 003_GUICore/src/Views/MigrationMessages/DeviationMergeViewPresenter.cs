/*
 * Loads a DtoDeviationMerge into the merge view. On OK it replaces the merge's New with a fresh
 * DtoDeviation built from the four chosen values and closes the dialog with OK; Cancel closes with
 * Cancel and leaves New as it was. The merge is the same object that was passed in, so the caller
 * reads the choice from it.
 */
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.StudentCard;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;

namespace GUI.Core.Views.MigrationMessages
{
    /// <summary>
    /// Presenter of the deviation merge: shows the pupil's current deviations beside the ones the
    /// message brought, and on OK puts the chosen ones in the merge's New, which is then accepted.
    /// </summary>
    public class DeviationMergeViewPresenter : Document
    {
        private readonly IDeviationMergeView view;
        private DtoDeviationMerge merge;

        public IDictionaryService DictionaryService { private get; set; }

        public DeviationMergeViewPresenter(IDeviationMergeView view)
        {
            this.view = view;
            view.OkPressed += OkPressed;
            view.CancelPressed += () => view.DialogResult = DialogResult.Cancel;
        }

        private void OkPressed()
        {
            // Built anew from the combos; a development choice of "none" comes through as null.
            merge.New = new DtoDeviation(view.NewInvalidType, view.NewHealthDeviationType, view.NewDevelopmentDeviationType, view.NewBehaviorDeviationType);
            view.DialogResult = DialogResult.OK;
        }

        protected override void ReallyLoadDocument(object obj)
        {
            merge = obj as DtoDeviationMerge;
            // A load object of any other type becomes null through the as-cast, and this check
            // comes before merge is used.
            KAssert.IsNotNull(merge);
            // The lists come first: the values are chosen among them.
            view.BehaviorDeviationTypeList = DictionaryService.GetStrings<BehaviorDeviationType>();
            // Development uses GetEnum with its extended item type, which the view's key lookup
            // expects; the other three are plain lists.
            view.DevelopmentDeviationTypeList = DictionaryService.GetEnum<DevelopmentDeviationType, DevelopmentDeviationTypeEx>();
            view.HealthDeviationTypeList = DictionaryService.GetStrings<HealthDeviationType>();
            view.InvalidTypeList = DictionaryService.GetStrings<InvalidType>();
            view.OldBehaviorDeviationType = merge.Current.BehaviorDeviationType;
            view.OldDevelopmentDeviationType = merge.Current.DevelopmentDeviationType;
            view.OldHealthDeviationType = merge.Current.HealthDeviationType;
            view.OldInvalidType = merge.Current.InvalidType;
            view.NewBehaviorDeviationType = merge.New.BehaviorDeviationType;
            view.NewDevelopmentDeviationType = merge.New.DevelopmentDeviationType;
            view.NewHealthDeviationType = merge.New.HealthDeviationType;
            view.NewInvalidType = merge.New.InvalidType;
        }

        public override string Title { get { return "Особенности развития ученика"; } }
    }
}
