using System;
using System.Collections.Generic;
using Contracts.DTO.Reports2009.Rik83;
using GUI.Core.Documents;

namespace GUI.Core.Views.Reports
{
    /// <summary>The workers' data that the 83-RIK report reads, as the user corrects it.</summary>
    public interface IRik83DataHelperView : IDocumentView
    {
        IList<DtoRik83DataHelper> Data { get; set; }
        event Action SavePressed;
    }
}
