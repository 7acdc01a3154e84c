/*
 * Edits the name and description of a DtoXmlDiagram. Loading copies the DTO's fields into the view
 * with validation suppressed. Saving validates, then writes the trimmed view values back into that
 * same DTO and returns it.
 */
using System;
using System.Windows.Forms;
using GUI.Core.Documents;
using Contracts.Services;
using Contracts.Utils;
using Spring.Validation;
using System.Linq;
using Contracts.QueryDesigner;
using System.IO;

namespace GUI.Core.QueryDesigner.Windows
{
	public class AskDiagramNameViewPresenter : EditableDocument
	{

		private readonly IAskDiagramNameView view;
		public IQueryDesignerService QueryDesignerService { private get; set; }
		private DtoXmlDiagram dto;
		private bool isSettingData;

		public AskDiagramNameViewPresenter(IAskDiagramNameView view)
			: base(view)
		{
			this.view = view;
		}

		/// <summary>
		/// Validation reads into a throwaway DTO, so the loaded one is left unchanged, and it is
		/// skipped while ReallyLoadDocument fills the view. Values are trimmed first, so "  "
		/// counts as empty. A name such as "a/b" reports "/" as a wrong symbol, and each invalid
		/// character is listed once.
		/// </summary>
		protected override bool DoValidation(ValidationErrors errors)
		{
			if (!isSettingData)
			{
				DtoXmlDiagram diagram = new DtoXmlDiagram();
				CollectInfo(diagram);
				if (string.IsNullOrEmpty(diagram.Name))
				{
					errors.AddError("Name", new ErrorMessage("EmptyField"));
				}
				if (string.IsNullOrEmpty(diagram.Description))
				{
					errors.AddError("Description", new ErrorMessage("EmptyField"));
				}
				var invalidChars = diagram.Name.Intersect(Path.GetInvalidFileNameChars());
				if (invalidChars.Count() > 0)
				{
					errors.AddError("Name", new ErrorMessage("WrongSymbols", new string(invalidChars.ToArray())));
				}
			}
			return errors.IsEmpty;
		}

		private void CollectInfo(DtoXmlDiagram dtoXmlDiagram)
		{
			dtoXmlDiagram.Name = view.Name.Trim();
			dtoXmlDiagram.Description = view.Description.Trim();
		}

		public override object ReallySaveDocument()
		{
			Validate(true);
			CollectInfo(dto);
			return dto;
		}

		protected override void ReallyLoadDocument(object obj)
		{
			KAssert.IsNotNull(obj);
			dto = (DtoXmlDiagram)obj;
			isSettingData = true;
			view.Name = dto.Name;
			view.Description = dto.Description;
			isSettingData = false;
		}

		public override string Title
		{
			get { return "Запрос"; }
		}
	}
}
