/*
 * Binds education document rows to a generic grid view driven by its presenter.
 */
using System.Windows.Forms;
using Contracts.DTO.WorkerCard;

namespace GUI.Core.Views.Worker.Education
{
	internal class EducationDocumentsView : BaseGridView<DtoEducationDocument, EducationDocumentsViewPresenter>
	{
			
	}
}
