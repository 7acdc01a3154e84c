/*
 * View holding a document and a bitmap icon, with IconChanged raised when the icon changes.
 */
using System;
using System.Drawing;

namespace GUI.Core.Documents
{
    public interface IDocumentView
    {

	    IDocument Document { get; }

	    event Action<IDocumentView> IconChanged;
	    Bitmap Icon { get; set; }
    }
}
